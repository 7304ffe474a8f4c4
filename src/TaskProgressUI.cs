/// <summary>
/// Progress bar for the focused TaskFurniture: it shows that furniture's task progress and is
/// active only when its task index equals this bar's taskIndex.
/// </summary>
public class TaskProgressUI : ProgressBar 
{
    public int taskIndex;

    protected override float GetProgress () {
        return (FocusController.viewFurniture as TaskFurniture).taskFurnitureData.taskProgress;
    }
    
    protected override object CantBeNull () {
        return FocusController.viewFurniture;
    }
    
    protected override bool GetActive () {
        return (FocusController.viewFurniture as TaskFurniture).taskFurnitureData.taskIndex == taskIndex;
    }
}
