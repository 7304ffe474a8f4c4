/*
 * Checks the purchase rules: the ids given to new data, locks tied to unlock items, affordability
 * against leaves and blossoms, and which purchases count as already bought. Each item type makes
 * its own data subclass. Unlock items change the flat and return no data.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    [Fact]
    public void BuyingAPlantSavesItUnderTheNextId()
    {
        TestScene.Start();

        PlantAndPotData data = (PlantAndPotData) TestScene.Item( 0 ).DoPurchase( "42" );

        // Ids 0–2 belong to the starting furniture, so the first purchase gets 3.
        Assert.Equal( 3, data.id );
        TestScene.Start( true );
        // The seed string "42" is stored as the number 42, and the plant's subtype is saved with
        // it.
        Assert.Equal( 42, SaveLoad.gameState.plantData.Single().plantSeed );
        Assert.Equal( "Starter", SaveLoad.gameState.plantData.Single().subType );
    }

    [Fact]
    public void ItemsAreLockedAffordableAndBoughtByTheRules()
    {
        TestScene.Start();
        ShopItem mushroom = TestScene.Item( 8 );
        ShopItem cactus = TestScene.Item( 3 );

        Assert.False( mushroom.Unlocked() );
        Assert.Equal( "Locked until you buy Unlock Bathroom.", mushroom.LockedString() );
        Assert.True( TestScene.Item( 0 ).Affordable() );
        // The cactus costs more than the starting funds, and 8 leaves with 15 blossoms are enough.
        Assert.False( cactus.Affordable() );
        TestScene.General.leaves = 8;
        TestScene.General.blossoms = 15;
        Assert.True( cactus.Affordable() );

        TestScene.Item( 114 ).DoPurchase();
        Assert.True( mushroom.Unlocked() );
        Assert.True( TestScene.Item( 114 ).AlreadyBought() );
        cactus.DoPurchase();
        // An unlock counts as bought once it is bought, but a plant can be bought again.
        Assert.False( cactus.AlreadyBought() );
    }

    [Fact]
    public void EachPurchaseTypeMakesItsKindOfData()
    {
        TestScene.Start();

        // GetData(true) gives id −1 and uses up no id, because the four purchases after it take
        // ids 3 to 6.
        Assert.Equal( -1, TestScene.Item( 102 ).GetData( true ).id );
        Assert.Equal( 0.5f, ((FurnitureData) TestScene.Item( 207 ).DoPurchase()).visualFloatZero );
        Assert.Equal( 0f, ((FurnitureData) TestScene.Item( 102 ).DoPurchase()).visualFloatZero );
        Assert.Equal( -1, ((TaskFurnitureData) TestScene.Item( 113 ).DoPurchase()).taskIndex );
        ArtFurnitureData art = (ArtFurnitureData) TestScene.Item( 201 ).DoPurchase();
        Assert.Equal( 0.5f, art.visualFloatZero );
        Assert.InRange( art.primaryColor, 0, Constants.standardColorPalleteLength - 1 );
        Assert.IsType<DoodadData>( TestScene.Item( 203 ).DoPurchase() );

        // Doodads draw from the same counter, so the fifth purchase gets 7.
        Assert.Equal( new[] { 3, 4, 5, 6 }, SaveLoad.gameState.furnitureData.Skip( 3 ).Select( x => x.id ));
        Assert.Equal( 7, SaveLoad.gameState.doodadData.Single().id );
    }

    [Fact]
    public void UnlockPurchasesChangeTheFlat()
    {
        TestScene.Start();

        // The bathroom unlock returns no data and moves the view to room 1.
        Assert.Null( TestScene.Item( 114 ).DoPurchase() );
        Assert.Equal( 1, RoomControl.currentRoom.id );

        TestScene.Item( 103 ).DoPurchase();
        Assert.Equal( 0, RoomControl.currentRoom.id );
        Assert.Equal( 1f, Furniture.FindFurniture( 0 ).furnitureData.visualFloatZero );
        // Unlocks are recorded in the order they were bought.
        Assert.Equal( new[] { 114, 103 }, TestScene.General.shopUnlocks );
    }
}
