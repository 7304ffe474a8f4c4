/*
 * Holds the furniture view's canvas and the time it last opened. furnitureView finds the one
 * instance on first use and caches it, and IsOpen is the canvas's enabled flag, which
 * FocusController sets.
 */
using UnityEngine;

public class FurnitureView : MonoBehaviour
{
    static FurnitureView _furnitureView;
    public static FurnitureView furnitureView{
        get
        {
            if(_furnitureView == null)
            {
                _furnitureView = FindObjectOfType<FurnitureView>();
            }
            return _furnitureView;
        }
    }

    public Canvas canvas;

    /// <summary>
    /// Time.time when the view last opened.
    /// </summary>
    public float revealTime;

    public bool IsOpen()
    {
        return canvas.enabled;
    }
}
