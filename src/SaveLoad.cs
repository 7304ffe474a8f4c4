using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

public class SaveLoad : MonoBehaviour
{
    public static GameState gameState;

    // Fields of [Serializable] types, with type names wherever a list holds a subclass.
    static JsonSerializerSettings jsonSettings = new JsonSerializerSettings
    {
        ContractResolver = new DefaultContractResolver { IgnoreSerializableAttribute = false },
        TypeNameHandling = TypeNameHandling.Auto
    };

    static string SavePath()
    {
        return Path.Combine( Application.persistentDataPath, "save.json" );
    }

    /// <summary>
    /// A WebGL build keeps files in the browser's storage until the page syncs them.
    /// </summary>
    public static void Save()
    {
        File.WriteAllText( SavePath(), JsonConvert.SerializeObject( gameState, jsonSettings ));
        RunJS.runJS.SyncFS();
    }

    void Start()
    {
        if( File.Exists( SavePath() ))
        {
            gameState = JsonConvert.DeserializeObject<GameState>( File.ReadAllText( SavePath() ), jsonSettings );
        }
        else
        {
            gameState = NewGame();
        }
        RoomControl.roomController.LoadARoom( gameState.generalData.roomID, false );
    }

    /// <summary>
    /// The scene's fixed furniture takes ids 0 to 2, so the first item bought gets id 3.
    /// </summary>
    static GameState NewGame()
    {
        GameState state = new GameState();
        state.generalData.leaves = ShopItems.shopItems.ShopItemFromTypeAndSubtype( "PlantAndPot", "Starter" ).leafCost;
        foreach( Tutorial tutorial in Tutorial.AllTutorials() )
        {
            state.tutorialData.Add( new TutorialData( "Tutorial", tutorial.objId, new Dictionary<string, string> {
                { "currentSegment", "0" },
                { "currentSegmentActive", "False" }
            } ));
        }
        state.furnitureData.Add( FixedFurniture( "Window", 0, 0 ));
        state.furnitureData.Add( FixedFurniture( "Tub", 1, 1 ));
        state.furnitureData.Add( FixedFurniture( "Window", 2, 1 ));
        state.highestID = 2;
        return state;
    }

    static FurnitureData FixedFurniture( string subType, int id, int roomID )
    {
        FurnitureData data = new FurnitureData( "Furniture", subType, id, -1, FurnitureData.NewGenericFurnitureDataData() );
        data.roomID = roomID;
        return data;
    }
}
