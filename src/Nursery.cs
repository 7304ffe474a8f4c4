public class Nursery : TaskFurniture
{
    public static bool hasShownPlantCard;

    /// <summary>
    /// The plant card shows once the study, task 0, is done while the nursery is in view.
    /// </summary>
    public override void FocusableUpdate()
    {
        base.FocusableUpdate();
        if( taskFurnitureData.taskIndex == 0 && taskFurnitureData.taskProgress >= 1f && FocusController.viewFurniture == this )
        {
            hasShownPlantCard = true;
        }
    }
}
