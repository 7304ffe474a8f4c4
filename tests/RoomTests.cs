/*
 * Checks room switching. Room 1 opens once shop unlock 114 is owned. Switching loads the target
 * room's furniture and plants and unloads the rest, the current room is saved, and anything held
 * moves along and is let go. Ids 0–2 are the flat's starting furniture, so the first purchase gets
 * id 3.
 */
using UnityEngine;
using Xunit;

public class RoomTests
{
    [Fact]
    public void SwitchingRoomsLoadsOneRoomAndUnloadsTheOther()
    {
        TestScene.Start();
        TestScene.Buy<PlantAndPot>( 0 );
        Assert.False( RoomControl.RoomUnlocked( 1 ));
        TestScene.General.shopUnlocks.Add( 114 );
        Assert.True( RoomControl.RoomUnlocked( 1 ));

        RoomControl.roomController.SwitchToRoom( 1 );

        // The plant with id 3 and furniture 0 stay behind in room 0, while furniture 1 belongs to
        // room 1.
        Assert.Null( PlantAndPot.Find( 3 ));
        Assert.NotNull( Furniture.FindFurniture( 1 ));
        Assert.Null( Furniture.FindFurniture( 0 ));
        TestScene.Start( true );
        // The current room survives a restart.
        Assert.Equal( 1, RoomControl.currentRoom.id );
        RoomControl.roomController.SwitchToRoom( 0 );
        Assert.NotNull( PlantAndPot.Find( 3 ));
    }

    [Fact]
    public void AHeldPlantMovesToTheNewRoom()
    {
        TestScene.Start();
        Placeable.pickedUpPlaceable = TestScene.Buy<PlantAndPot>( 0 );

        RoomControl.roomController.SwitchToRoom( 1 );

        Assert.Equal( 1, PlantAndPot.Find( 3 ).saveData.roomID );
        // The held plant is saved under room 1 and is no longer held.
        Assert.Null( Placeable.pickedUpPlaceable );
    }

    [Fact]
    public void CarriedFurnitureTakesItsPlantsAlong()
    {
        TestScene.Start();
        TestScene.General.blossoms = 3;
        Furniture.pickedUpFurniture = TestScene.Buy<Furniture>( 102 );
        SaveData plant = TestScene.Item( 0 ).DoPurchase();
        // The plant, id 4, is set on the bookcase, id 3, through its furnitureID entry.
        plant.data["furnitureID"] = "3";
        Inventory.inventory.MoveFromInventory( plant );
        Assert.Single( Furniture.pickedUpFurniture.Placeables() );

        RoomControl.roomController.SwitchToRoom( 1 );

        Furniture bookcase = Furniture.FindFurniture( 3 );
        Assert.Equal( 1, bookcase.saveData.roomID );
        // After the move, the plant still points at the same bookcase object.
        Assert.Same( bookcase, PlantAndPot.Find( 4 ).furniture );
        Assert.Null( Furniture.pickedUpFurniture );
    }
}
