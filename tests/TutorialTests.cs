/*
 * Checks tutorial progress and the conditions it tests. The first segment starts once the title
 * screen is closed, and confirming it or pressing space moves on to the next segment. Progress is
 * kept across TestScene.Start(true), and Skip jumps past the last segment. Check asks the first
 * segment about one condition and reports the type and expected value when it fails, so each test
 * can step the game and list which conditions hold.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    static TutorialSegment Segment()
    {
        return Scene.tutorial.segments[0];
    }

    static void Check( TutorialSegment.checkTypes type, bool expected )
    {
        Assert.True( expected == Segment().CheckType( type ), type + " should be " + expected );
    }

    [Fact]
    public void TutorialProgressIsSavedSkippedAndConfirmed()
    {
        TestScene.Start();
        Assert.False( Scene.tutorial.tutorialData.currentSegmentActive );

        TitleScreenView.titleScreenView.canvas.enabled = false;
        Scene.Wait( 0.2f );
        // Closing the title screen canvas makes segment 0 active within 0.2 s.
        Assert.True( Scene.tutorial.tutorialData.currentSegmentActive );
        Assert.Single( TutorialControl.activeTutorials );
        Segment().Confirmed();
        Scene.Wait( 0.1f );
        Assert.Equal( 1, Scene.tutorial.tutorialData.currentSegment );

        TestScene.Start( true );
        // The segment number is read back from the save.
        Assert.Equal( 1, Scene.tutorial.tutorialData.currentSegment );
        Scene.tutorial.Skip();
        TestScene.Start( true );
        // After Skip and a restart, the tutorial is at segment 4 with no active tutorial.
        Assert.Equal( 4, Scene.tutorial.tutorialData.currentSegment );
        Assert.Empty( TutorialControl.activeTutorials );
    }

    [Fact]
    public void TheSpaceBarEndsItsSegment()
    {
        TestScene.Start();
        TitleScreenView.titleScreenView.canvas.enabled = false;
        // Segment 3 is the one the space bar ends.
        Scene.tutorial.tutorialData.currentSegment = 3;
        Scene.Wait( 0.2f );

        EngineHost.PressKey( KeyCode.Space );
        Scene.Wait( 0.1f );

        Assert.Equal( 4, Scene.tutorial.tutorialData.currentSegment );
    }

    [Fact]
    public void ViewAndWaitChecksFollowTheScreen()
    {
        TestScene.Start();
        Segment().waitDuration = 1f;
        Check( TutorialSegment.checkTypes.titleScreenClosed, false );
        Check( TutorialSegment.checkTypes.waited, false );
        // None of these hold at the start, because the title screen is open and no time has
        // passed.
        Check( TutorialSegment.checkTypes.none, false );

        ShopView.shopView.canvas.enabled = true;
        ChangeRoomView.crView.canvas.enabled = true;
        // Both canvases are opened and the wait runs past the 1 s waitDuration.
        Scene.Wait( 1.1f );
        Check( TutorialSegment.checkTypes.shopOpen, true );
        // Either open canvas counts as a pop-up, while the plant view stays closed.
        Check( TutorialSegment.checkTypes.popUpOpen, true );
        Check( TutorialSegment.checkTypes.changeRoomViewOpen, true );
        Check( TutorialSegment.checkTypes.plantViewOpen, false );
        Check( TutorialSegment.checkTypes.waited, true );
        // A leaf prize is available at the start, and moving its next time an hour ahead makes
        // none available.
        Check( TutorialSegment.checkTypes.leafPrizeAvailable, true );

        TestScene.General.nextLeafPrizeTime = System.DateTime.Now.AddHours( 1 );
        Check( TutorialSegment.checkTypes.noLeafPrizeAvailable, true );
    }

    [Fact]
    public void PlantChecksFollowTheFirstPlant()
    {
        TestScene.Start();
        Check( TutorialSegment.checkTypes.boughtPlant, false );
        // Without a plant, neither check holds.
        Check( TutorialSegment.checkTypes.firstPlantNeedsWatering, false );

        PlantAndPot plant = TestScene.Buy<PlantAndPot>( 0 );
        Check( TutorialSegment.checkTypes.boughtPlant, true );
        // A new plant needs water and is not yet on furniture.
        Check( TutorialSegment.checkTypes.firstPlantNeedsWatering, true );
        Check( TutorialSegment.checkTypes.firstPlantPlaced, false );
        Check( TutorialSegment.checkTypes.noPickedUpPlant, true );

        Placeable.pickedUpPlaceable = plant;
        FocusController.ChangeViewToFocusOn( plant );
        // pickedUpPlant follows pickedUpPlaceable, and plantViewOpen follows focus on a plant.
        Check( TutorialSegment.checkTypes.pickedUpPlant, true );
        Check( TutorialSegment.checkTypes.plantViewOpen, true );

        ((PlantAndPotData) plant.saveData).water = 1f;
        plant.saveData.data["furnitureID"] = "0";
        // A water level of 1 counts as watered, and a furnitureID entry counts as placed.
        Check( TutorialSegment.checkTypes.firstPlantWatered, true );
        Check( TutorialSegment.checkTypes.firstPlantPlaced, true );
    }

    [Fact]
    public void FurnitureAndQuestChecksFollowTheFlat()
    {
        TestScene.Start();
        TestScene.General.blossoms = 45;
        Check( TutorialSegment.checkTypes.hasTodoList, false );
        // Neither check holds before the list and the nursery exist.
        Check( TutorialSegment.checkTypes.nurseryStudying, false );

        FocusController.ChangeViewToFocusOn( TestScene.Buy<TodoList>( -1 ));
        Check( TutorialSegment.checkTypes.hasTodoList, true );
        Check( TutorialSegment.checkTypes.focusedOnTodo, true );
        Nursery nursery = TestScene.Buy<Nursery>( 113 );
        FocusController.ChangeViewToFocusOn( nursery );
        // The task is set after focusing, and nurseryStudying reads it straight away.
        nursery.taskFurnitureData.taskIndex = 0;
        Check( TutorialSegment.checkTypes.hasNursery, true );
        Check( TutorialSegment.checkTypes.focusedOnNursery, true );
        Check( TutorialSegment.checkTypes.nurseryStudying, true );
        Nursery.hasShownPlantCard = true;
        // plantStudiedAndViewed follows the hasShownPlantCard flag.
        Check( TutorialSegment.checkTypes.plantStudiedAndViewed, true );

        TestScene.General.questsComplete.Add( 0 );
        TestScene.General.shopUnlocks.Add( 114 );
        Check( TutorialSegment.checkTypes.completedQuestOne, true );
        Check( TutorialSegment.checkTypes.roomUnlocked, true );
        ShopView.shopView.canvas.enabled = true;
        // With the shop canvas open, these checks read false even though their conditions still
        // hold.
        Check( TutorialSegment.checkTypes.completedQuestOne, false );
        Check( TutorialSegment.checkTypes.roomUnlocked, false );
        Check( TutorialSegment.checkTypes.hasNursery, false );
    }
}
