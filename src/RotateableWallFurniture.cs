/*
 * Tilts wall furniture within a range centred on zero, driven by its rotation slider value: with a
 * 60 degree range, 0 gives -30, 0.5 gives 0 and 1 gives 30.
 */
using UnityEngine;

public class RotateableWallFurniture : Furniture
{
    public float rotationRange = 60f;

    public override void FocusableUpdate()
    {
        base.FocusableUpdate();
        visualParent.transform.localEulerAngles = new Vector3( 0, 0, (rotationRange * -0.5f) + (rotationRange * furnitureData.visualFloatZero ) );
    }


    public override bool UseVisualFloatZeroUI( out string name, out AudioClip clip )
    {
        clip = null;
        name = "Rotation";
        return true;
    }
}
