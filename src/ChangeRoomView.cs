/*
 * Holds the change-room canvas; crView finds the one instance on first use and caches it, and
 * IsOpen reads the canvas's enabled flag.
 */
using UnityEngine;

public class ChangeRoomView : MonoBehaviour
{
    static ChangeRoomView _crView;
    public static ChangeRoomView crView{
        get
        {
            if(_crView == null)
            {
                _crView = FindObjectOfType<ChangeRoomView>();
            }
            return _crView;
        }
    }

    public Canvas canvas;

    public bool IsOpen()
    {
        return canvas.enabled;
    }
}
