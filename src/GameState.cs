using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class GameState
{
    public GeneralData generalData = new GeneralData();
    public List<PlantAndPotData> plantData = new List<PlantAndPotData>();
    public List<FurnitureData> furnitureData = new List<FurnitureData>();
    public List<DoodadData> doodadData = new List<DoodadData>();
    public List<TutorialData> tutorialData = new List<TutorialData>();
    public int highestID;

    // Objects that Load copied from prefabs, so that UnloadRoom can remove them again.
    static List<Saveable> prefabCopies = new List<Saveable>();

    public int GetHighestIDAndBump()
    {
        highestID++;
        return highestID;
    }

    public void AddShopUnlock( int id )
    {
        if( !generalData.shopUnlocks.Contains( id ))
        {
            generalData.shopUnlocks.Add( id );
        }
    }

    IEnumerable<SaveData> AllData()
    {
        return furnitureData.Cast<SaveData>().Concat( plantData ).Concat( doodadData ).Concat( tutorialData );
    }

    /// <summary>
    /// Tutorials and the scene's own furniture take the data into the object that has its id; anything
    /// else is loaded into a new copy of the prefab named by its subtype.
    /// </summary>
    public Saveable Load( SaveData data )
    {
        if( data is TutorialData )
        {
            return Tutorial.Load( data );
        }
        Saveable obj = Object.FindObjectsOfType<Focusable>().FirstOrDefault( x => x.objId == data.id );
        if( obj == null )
        {
            obj = Object.Instantiate( Resources.Load<GameObject>( data.subType )).GetComponent<Saveable>();
            prefabCopies.Add( obj );
        }
        obj.LoadObj( data );
        return obj;
    }

    public void LoadRoom( int id )
    {
        foreach( SaveData data in AllData().ToList() )
        {
            if( data.roomID == id || data.SaveIfNotInRoom() )
            {
                Load( data );
            }
        }
    }

    public void UnloadRoom( int id )
    {
        prefabCopies.RemoveAll( x => x == null );
        foreach( Saveable obj in prefabCopies.Where( x => x.saveData.roomID == id && !x.saveData.SaveIfNotInRoom() ).ToList() )
        {
            prefabCopies.Remove( obj );
            Object.Destroy( obj.gameObject );
        }
    }
}
