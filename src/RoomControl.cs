/*
 * Switches the active room. It enables the chosen room, disables the rest, tells the save state
 * which rooms to load or unload, records the room id and saves. Anything the player is holding is
 * parked in the inventory and restored into the new room, and items resting on held furniture are
 * reloaded from their data. Room 1 is gated by a shop unlock and recomputes bathroom steam when it
 * is entered.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoomControl : MonoBehaviour
{
    static RoomControl _roomControl;
    /// <summary>
    /// Found with FindObjectOfType on first use and cached afterward; it stays null if the scene
    /// has none.
    /// </summary>
    public static RoomControl roomController{
        get
        {
            if(_roomControl == null)
            {
                _roomControl = FindObjectOfType<RoomControl>();
            }
            return _roomControl;
        }
    }

    public static Room currentRoom;
    public List<Room> rooms;

    /// <summary>
    /// Every room id except 1 counts as unlocked; room 1 needs shop unlock 114, which is the
    /// bathroom unlock entry in the shop catalog.
    /// </summary>
    public static bool RoomUnlocked( int id )
    {
        bool unlockedThisShit = true;
        switch( id )
        {
            // bathroom
            case 1:
                unlockedThisShit = SaveLoad.gameState.generalData.shopUnlocks.Contains( 114 );
            break;
        }
        return unlockedThisShit;
    }
    public void SwitchToRoom( int id )
    {
        // Reloads only when the saved room differs, but always clears the focus view.
        if( SaveLoad.gameState.generalData.roomID != id )
        {
            LoadARoom( id );
        }

        FocusController.ChangeViewToFocusOn( null );
    }
    public void LoadARoom( int toRoomID, bool save = true )
    {
        Debug.Log( "switching to room " + toRoomID );

        // save placeable
        SaveData toInventory = null;
        // A held item goes into the inventory before the rooms change and is pulled back out
        // afterward, so it lands in the new room.
        if( Placeable.pickedUpPlaceable != null )
        {
            toInventory = Placeable.pickedUpPlaceable.saveData;
            Inventory.inventory.AddToInventory( Placeable.pickedUpPlaceable );
        }
        
        List<SaveData> toContainer = new List<SaveData>();

        // save furniture
        if( Furniture.pickedUpFurniture != null )
        {
            // Items resting on held furniture are destroyed here and recreated from their data
            // once the new room is loaded.
            foreach( Placeable p in Furniture.pickedUpFurniture.Placeables() )
            {
                toContainer.Add( p.saveData );
                DestroyImmediate( p.gameObject );
            }

            toInventory = Furniture.pickedUpFurniture.saveData;
            Inventory.inventory.AddToInventory( Furniture.pickedUpFurniture );
        }

        // switch all the room stuff off
        foreach( Room r in rooms )
        {
            if( r.id == toRoomID )
            {
                Debug.Log( "loading room " + r.id );
                currentRoom = r;
                // Screen point (0, pixelHeight) is the upper-left corner in Unity's screen space,
                // so this stores the room camera's top-left corner in world space.
                FocusController.focusController.roomCamTopLeft = r.roomCamera.ScreenToWorldPoint( new Vector3( 0, r.roomCamera.pixelHeight, 0 ));
                r.EnableAll();
                SaveLoad.gameState.LoadRoom( r.id );
            }
            else
            {
                Debug.Log( "unloading room " + r.id );
                r.DisableAll();
                SaveLoad.gameState.UnloadRoom( r.id );
            }
        }
        // If no room matches toRoomID, currentRoom keeps its previous value and that room's id is
        // the one saved.
        SaveLoad.gameState.generalData.roomID = RoomControl.currentRoom.id;

        if( toInventory != null )
        {
            Inventory.inventory.MoveFromInventory( toInventory );
        }
        foreach( SaveData d in toContainer )
        {
            // Each item's room id is rewritten so it loads into the room just entered.
            d.roomID = toRoomID;
            SaveLoad.gameState.Load( d );
        }
        if( save )
        {
            SaveLoad.Save();
        }

        // Entering the bathroom recomputes steam and sets condensation to 1 or 0 to match it.
        if( toRoomID == 1 )
        {
            Shower.CheckSteamyBathroom();
            Weather.currentCondensation = Shower.steamyBathroom ? 1 : 0;
        }
    }
}
