/*
 * Base for objects the player can focus on. Subclasses override the status, the status button
 * position and the per-frame update, which Update skips until data is loaded.
 */
using UnityEngine;

public class Focusable : Saveable
{
    public enum status
    {
        none,
        notification
    }

    public virtual status GetStatus( out string text, out bool noShow )
    {
        text = "";
        noShow = false;
        return status.none;
    }

    public virtual Vector3 StatusButtonPosition()
    {
        return transform.position;
    }

    public virtual void FocusableUpdate()
    {
    }

    // Nothing is updated before its data is loaded.
    void Update()
    {
        if( saveData != null )
        {
            FocusableUpdate();
        }
    }
}
