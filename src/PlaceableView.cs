/*
 * Holds the placeable view's canvas; placeableView finds the one instance on first use and caches
 * it, and IsOpen reads whether the canvas is enabled.
 */
using UnityEngine;

public class PlaceableView : MonoBehaviour
{
    static PlaceableView _placeableView;
    public static PlaceableView placeableView{
        get
        {
            if(_placeableView == null)
            {
                _placeableView = FindObjectOfType<PlaceableView>();
            }
            return _placeableView;
        }
    }

    public Canvas canvas;

    public bool IsOpen()
    {
        return canvas.enabled;
    }
}
