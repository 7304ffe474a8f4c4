/*
 * Spins the object about its local z axis at rate degrees per second, about 3.14 by default.
 */
using UnityEngine;

public class RotateSlowly : MonoBehaviour
{
    public float rate = Mathf.PI;
    void Update()
    {
        transform.localEulerAngles = new Vector3( 0f, 0f, transform.localEulerAngles.z + rate * Time.deltaTime );
    }
}
