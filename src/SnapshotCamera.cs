/*
 * Renders its camera into a new texture on demand, lighting the shot with its own light instead of
 * the room light. The default size comes from the camera's assigned texture, and subclasses can
 * move the camera before the render.
 */
using UnityEngine;

public class SnapshotCamera : MonoBehaviour
{
    public Camera cam;
    protected RenderTexture baseTexture;
    public Light lite;
    
    void Awake()
    {
        cam = GetComponent<Camera>();
        // Copies the assigned target texture's descriptor, so the camera needs one set when Awake
        // runs.
        baseTexture = new RenderTexture( cam.targetTexture );
    }

    public RenderTexture TakeSnapShot()
    {
        return TakeSnapShot( baseTexture.width, baseTexture.height );
    }

    public RenderTexture TakeSnapShot( int width, int height )
    {
        // Uses a 16-bit depth buffer; the texture is not kept here, so the caller holds the only
        // reference to it.
        RenderTexture returnTexture = new RenderTexture( width, height, 16 );
        cam.targetTexture = returnTexture;
        if( lite != null )
        {
            lite.enabled = true;
        }
        RoomLight.roomLight.lite.enabled = false;
        PositionTarget();
        cam.Render();
        // Clearing the target keeps later renders of this camera out of the returned texture.
        cam.targetTexture = null;
        RoomLight.roomLight.lite.enabled = true;
        if( lite != null )
        {
            lite.enabled = false;
        }
        return returnTexture;
    }

    protected virtual void PositionTarget(){}
}
