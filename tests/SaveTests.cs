/*
 * Checks that saving and reloading keeps the subclass type of each furniture data and the id
 * counter, and that the RunJS calls show up as files in the test folder.
 */
using System.IO;
using System.Linq;
using Xunit;

public class SaveTests
{
    [Fact]
    public void ASaveIsReadBackWithItsSubclassesIntact()
    {
        TestScene.Start();
        TestScene.General.blossoms = 50;
        TestScene.Buy<Nursery>( 113 ).taskFurnitureData.taskIndex = 0;
        TestScene.Buy<RotateableWallFurniture>( 200 );
        SaveLoad.Save();

        TestScene.Start( true );

        // Entries 3 and 4 come back as their subclasses, not as the base furniture data.
        Assert.IsType<TaskFurnitureData>( SaveLoad.gameState.furnitureData[3] );
        Assert.IsType<ArtFurnitureData>( SaveLoad.gameState.furnitureData[4] );
        Assert.Equal( 0, ((Nursery) Furniture.FindFurniture( 3 )).taskFurnitureData.taskIndex );
        // The highest id in use is 4, so the next id given out is 5.
        Assert.Equal( 5, SaveLoad.gameState.GetHighestIDAndBump() );
        Assert.Equal( "Tutorial", SaveLoad.gameState.tutorialData.Single().type );
    }

    [Fact]
    public void RunJSReachesThePage()
    {
        TestScene.Start();

        RunJS.runJS.SetExternalClipboard( "seed 42" );
        RunJS.runJS.FileDownload( "plant", Path.Combine( TestScene.folder, "card" ), "text/plain", ".txt" );
        RunJS.runJS.AddClickListener();

        // Clipboard text lands in clipboard.txt, and a download is written at its path with the
        // extension appended.
        Assert.Equal( "seed 42", File.ReadAllText( Path.Combine( TestScene.folder, "clipboard.txt" )));
        Assert.Equal( "plant", File.ReadAllText( Path.Combine( TestScene.folder, "card.txt" )));
    }
}
