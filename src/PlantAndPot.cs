using System.Linq;
using UnityEngine;

public class PlantAndPot : Placeable
{
    /// <summary>
    /// Among the loaded plants; null when none has this id.
    /// </summary>
    public static PlantAndPot Find( int id )
    {
        return FindObjectsOfType<PlantAndPot>().FirstOrDefault( x => x.saveData != null && x.saveData.id == id );
    }

    public bool NeedsWatering()
    {
        return (saveData as PlantAndPotData).water <= 0f;
    }
}
