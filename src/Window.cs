/*
 * Window furniture kept once in a static list that each load prunes of destroyed windows;
 * Open(true) sets visualFloatZero to 1, false to 0.
 */
using System.Collections.Generic;

public class Window : Furniture
{
    public static List<Window> allWindows = new List<Window>();

    public override void LoadObj( SaveData data )
    {
        base.LoadObj( data );
        allWindows.RemoveAll( x => x == null );
        if( !allWindows.Contains( this ))
        {
            allWindows.Add( this );
        }
    }

    public void Open( bool open )
    {
        furnitureData.visualFloatZero = open ? 1f : 0f;
    }
}
