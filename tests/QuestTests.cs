using System.Linq;
using UnityEngine;
using Xunit;

public class QuestTests
{
    static TodoList NewTodoList()
    {
        TestScene.Start();
        return TestScene.Buy<TodoList>( -1 );
    }

    static string[] Lines( System.Collections.Generic.List<QuestText> lines )
    {
        return lines.Select( x => x.txt.text ).ToArray();
    }

    [Fact]
    public void ACompleteQuestIsClaimedForItsRewardAndReplaced()
    {
        TodoList todoList = NewTodoList();
        Assert.Equal( new[] { "• Buy a plant", "• Water a plant", "• Buy some furniture" }, Lines( todoList.questVisuals ));
        TestScene.General.questsComplete.Add( 0 );
        // Completion alone only sets the notification status; the reward waits for focus.
        Assert.Equal( Focusable.status.notification, todoList.GetStatus( out string text, out bool noShow ));

        FocusController.ChangeViewToFocusOn( todoList );
        Scene.Wait( 2.5f );

        // Quest 0 pays 5 blossoms, taking the count from 0 to 5.
        Assert.Equal( 5, TestScene.General.blossoms );
        // The claimed line is first wrapped in <s> tags. A second later it is replaced by the next
        // quest, with its alpha back at 1.
        Assert.Equal( "<s>• Buy a plant</s>", todoList.questVisuals[0].txt.text );
        Scene.Wait( 1f );
        Assert.Equal( "• Put a plant on furniture", todoList.questVisuals[0].txt.text );
        Assert.Equal( 1f, todoList.questVisuals[0].txt.alpha );
        Assert.Equal( Focusable.status.none, todoList.GetStatus( out text, out noShow ));
        TestScene.Start( true );
        Assert.Equal( 5, TestScene.General.blossoms );
        // After reloading the save, blossoms stay at 5 and quest 0 is listed as claimed.
        Assert.Equal( new[] { 0 }, TestScene.General.questsClaimed );
    }

    [Fact]
    public void QuestsWaitForFocusAndStayCrossedOutWithNoneToReplaceThem()
    {
        TodoList todoList = NewTodoList();
        TestScene.General.questsComplete.Add( 1 );
        TestScene.General.questsClaimed.AddRange( new[] { 3, 4 } );

        Scene.Wait( 2f );
        // Two seconds without focus pay nothing.
        Assert.Equal( 0, TestScene.General.blossoms );

        FocusController.ChangeViewToFocusOn( todoList );
        Scene.Wait( 4f );
        // Quest 1 pays 10 blossoms.
        Assert.Equal( 10, TestScene.General.blossoms );
        Assert.Equal( "<s>• Water a plant</s>", todoList.questVisuals[1].txt.text );
        // With quests 3 and 4 already claimed, no quest is available, so the second line stays
        // struck through.
        Assert.Null( QuestControl.questControl.GetNextAvailableQuest() );
    }

    [Fact]
    public void StoryLinesMoveOnWhenAStoryQuestIsComplete()
    {
        TodoList todoList = NewTodoList();
        Assert.Equal( new[] { "• Move into the flat", "• Grow a plant", "• only drink <u>socially</u>" }, Lines( todoList.storyQuestVisuals ));

        TestScene.General.questsComplete.Add( 100 );
        // Quest 100 is a story quest. Its line drops, Grow a plant moves up, a new line takes
        // second place and the last line stays.
        Scene.Wait( 4.5f );

        Assert.Equal( new[] { "• Grow a plant", "• Fill the flat with plants", "• only drink <u>socially</u>" }, Lines( todoList.storyQuestVisuals ));
    }

    [Fact]
    public void TaskProgressShowsTheViewedNurserysTask()
    {
        TestScene.Start();
        // 45 blossoms pay for the nursery, item 113.
        TestScene.General.blossoms = 45;
        Nursery nursery = TestScene.Buy<Nursery>( 113 );
        TaskProgressUI study = new GameObject( "StudyProgress" ).AddComponent<TaskProgressUI>();
        study.bar = new GameObject( "Bar" );
        study.fill = study.bar.transform;
        Nursery.hasShownPlantCard = false;

        nursery.taskFurnitureData.taskIndex = 0;
        Scene.Wait( 5f );
        // With no nursery in view, the fill is at full width.
        Assert.Equal( 1f, study.fill.localScale.x );

        FocusController.ChangeViewToFocusOn( nursery );
        Scene.Wait( 0.1f );
        // Focusing on the nursery makes the bar show its task 0 part done, at about 0.51.
        Assert.Equal( 0.51f, study.fill.localScale.x, 2 );
        study.taskIndex = 1;
        Scene.Wait( 0.1f );
        // A bar set to a different task index hides itself.
        Assert.False( study.bar.activeSelf );

        Assert.False( Nursery.hasShownPlantCard );
        Scene.Wait( 5f );
        // The plant card flag is set only after more study time has passed.
        Assert.True( Nursery.hasShownPlantCard );
    }
}
