/*
 * Finds the scene's view controller lazily and caches it, and reports whether any listed pop-up
 * canvas is enabled; an empty list counts as none open.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ViewControl : MonoBehaviour
{
    static ViewControl _viewControl;
    public static ViewControl viewControl{
        get
        {
            if(_viewControl == null)
            {
                _viewControl = FindObjectOfType<ViewControl>();
            }
            return _viewControl;
        }
    }

    public List<Canvas> popUps;

    public bool APopUpIsOpen()
    {
        return popUps.Any( x => x.enabled );
    }
}
