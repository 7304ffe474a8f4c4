/*
 * Tracks what the player is focused on and opens the view that goes with it. ChangeViewToFocusOn
 * stores the target in three static fields: one as a Focusable, and two as casts that stay null
 * when the type does not match. It then enables the furniture or placeable canvas to suit.
 */
using UnityEngine;

public class FocusController : MonoBehaviour
{
    static FocusController _focusController;
    public static FocusController focusController{
        get
        {
            if(_focusController == null)
            {
                _focusController = FindObjectOfType<FocusController>();
            }
            return _focusController;
        }
    }

    public Vector3 roomCamTopLeft;

    public static Focusable viewFocus;
    public static Furniture viewFurniture;
    public static Placeable viewPlaceable;

    /// <summary>
    /// Null goes back to the room; furniture opens the furniture view, a placeable the placeable view.
    /// </summary>
    public static void ChangeViewToFocusOn( Focusable focusable )
    {
        viewFocus = focusable;
        viewFurniture = focusable as Furniture;
        viewPlaceable = focusable as Placeable;
        // revealTime resets only when the furniture view was closed, so moving from one piece of
        // furniture to another keeps the earlier time.
        if( viewFurniture != null && !FurnitureView.furnitureView.IsOpen() )
        {
            FurnitureView.furnitureView.revealTime = Time.time;
        }
        FurnitureView.furnitureView.canvas.enabled = viewFurniture != null;
        PlaceableView.placeableView.canvas.enabled = viewPlaceable != null;
    }
}
