/*
 * Furniture that reads its record as task data and, on each focus update, moves a running task's
 * progress toward 1.
 */
using UnityEngine;

public class TaskFurniture : Furniture
{
    public TaskFurnitureData taskFurnitureData;
    public float taskDuration = 10f;

    public override void LoadObj( SaveData data )
    {
        base.LoadObj( data );
        taskFurnitureData = data as TaskFurnitureData;
    }

    /// <summary>
    /// A running task's progress reaches 1 after taskDuration seconds.
    /// </summary>
    public override void FocusableUpdate()
    {
        base.FocusableUpdate();
        if( taskFurnitureData.taskIndex >= 0 )
        {
            // With taskDuration 10, a 0.5 s frame adds 0.05, so twenty such frames finish the
            // task.
            taskFurnitureData.taskProgress = Mathf.Min( 1f, taskFurnitureData.taskProgress + Time.deltaTime / taskDuration );
        }
    }
}
