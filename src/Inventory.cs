/*
 * Moves objects between a room and the inventory. Storing sets the data's room to -1, clears any
 * picked-up reference to the object and destroys it. Taking out sets the data to the current room
 * and loads it again through GameState.Load.
 */
using UnityEngine;

public class Inventory : MonoBehaviour
{
    static Inventory _inventory;
    public static Inventory inventory{
        get
        {
            if(_inventory == null)
            {
                _inventory = FindObjectOfType<Inventory>();
            }
            return _inventory;
        }
    }

    /// <summary>
    /// Data kept in the inventory stands in this room, which is never loaded.
    /// </summary>
    public int roomID = -1;

    public void AddToInventory( Focusable focusable )
    {
        focusable.saveData.roomID = roomID;
        if( Placeable.pickedUpPlaceable == focusable )
        {
            Placeable.pickedUpPlaceable = null;
        }
        if( Furniture.pickedUpFurniture == focusable )
        {
            Furniture.pickedUpFurniture = null;
        }
        Destroy( focusable.gameObject );
    }

    public void MoveFromInventory( SaveData data )
    {
        data.roomID = RoomControl.currentRoom.id;
        SaveLoad.gameState.Load( data );
    }
}
