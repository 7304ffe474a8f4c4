/*
 * Wraps browser-side functions for the WebGL build. Each public method forwards to a native
 * function imported from __Internal, which Unity links to JavaScript plugin code. The calls cover
 * syncing the file system, setting the clipboard and listening for clipboard clicks, and
 * downloading a file. The component is a scene singleton that is found lazily.
 */
using UnityEngine;
using TMPro;
using System.Runtime.InteropServices;

public class RunJS : MonoBehaviour
{
    [DllImport("__Internal")]
    private static extern void SyncFSPlease();

    [DllImport("__Internal")]
    private static extern void UpdatePlantDaddyClipboard(string str);

    [DllImport("__Internal")]
    private static extern void ImageDownloader(string str, string fn, string contentType, string extension);

    [DllImport("__Internal")]
    private static extern void AddClipboardClickListener();

    static RunJS _runJS;
    public static RunJS runJS{
        get
        {
            if(_runJS == null)
            {
                _runJS = FindObjectOfType<RunJS>();
            }
            return _runJS;
        }
    }
    public void SyncFS()
    {
        SyncFSPlease();
    }

    public void AddClickListener()
    {
        AddClipboardClickListener();
    }
    public void SetExternalClipboard( string val )
    {
        UpdatePlantDaddyClipboard( val );
    }

    public void FileDownload( string content, string filename, string contentType, string extension )
    {
        ImageDownloader( content, filename, contentType, extension );
    }
}
