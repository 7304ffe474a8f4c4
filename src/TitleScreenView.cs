/*
 * Finds the scene's title screen view lazily and caches it; the title screen counts as open while
 * its canvas is enabled.
 */
using UnityEngine;

public class TitleScreenView : MonoBehaviour
{
    static TitleScreenView _titleScreenView;
    public static TitleScreenView titleScreenView{
        get
        {
            if(_titleScreenView == null)
            {
                _titleScreenView = FindObjectOfType<TitleScreenView>();
            }
            return _titleScreenView;
        }
    }

    public Canvas canvas;

    public bool IsOpen()
    {
        return canvas.enabled;
    }
}
