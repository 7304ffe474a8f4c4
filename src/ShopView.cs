/*
 * Finds the scene's shop view lazily and caches it; the shop counts as open while its canvas is
 * enabled.
 */
using UnityEngine;

public class ShopView : MonoBehaviour
{
    static ShopView _shopView;
    public static ShopView shopView{
        get
        {
            if(_shopView == null)
            {
                _shopView = FindObjectOfType<ShopView>();
            }
            return _shopView;
        }
    }

    public Canvas canvas;

    public bool IsOpen()
    {
        return canvas.enabled;
    }
}
