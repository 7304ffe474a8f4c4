using UnityEngine;

public class Placeable : Focusable
{
    public static Placeable pickedUpPlaceable;

    /// <summary>
    /// The furniture it sits on, found from its data, or null.
    /// </summary>
    public Furniture furniture
    {
        get
        {
            return Furniture.FindFurniture( int.Parse( saveData.data["furnitureID"] ));
        }
    }
}
