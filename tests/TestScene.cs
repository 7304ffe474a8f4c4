using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps static state, as Unity games do.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Starts the example's scene as a new process would, in a save folder of its own.
/// </summary>
static class TestScene
{
    public static string folder;

    public static void Start( bool keepSave = false )
    {
        EngineHost.ClearScene();
        // A new process starts with no tutorials cached and nothing in focus.
        typeof( Tutorial ).GetField( "allTutorials", BindingFlags.NonPublic | BindingFlags.Static ).SetValue( null, null );
        FocusController.viewFocus = FocusController.viewFurniture = null;
        FocusController.viewPlaceable = null;
        if( !keepSave )
        {
            folder = Directory.CreateTempSubdirectory( "plantgame" ).FullName;
            Directory.SetCurrentDirectory( folder );
        }
        Scene.Build( folder );
        Scene.Wait( Scene.frameLength );
    }


    public static GeneralData General => SaveLoad.gameState.generalData;

    public static ShopItem Item( int id )
    {
        return ShopItems.shopItems.items.First( x => x.id == id );
    }

    /// <summary>
    /// Buys the item and moves it from the inventory into the room.
    /// </summary>
    public static T Buy<T>( int id ) where T : Saveable
    {
        SaveData data = Item( id ).DoPurchase();
        Inventory.inventory.MoveFromInventory( data );
        return Object.FindObjectsOfType<T>().First( x => x.objId == data.id );
    }

    public static void Near( Vector3 expected, Vector3 actual )
    {
        Assert.True( Vector3.Distance( expected, actual ) < 1e-3f, "expected " + expected + ", got " + actual );
    }
}
