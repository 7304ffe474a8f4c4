/*
 * Scene singleton, found lazily and cached, that exposes the room's main light for other code to
 * toggle.
 */
using UnityEngine;

public class RoomLight : MonoBehaviour
{
    static RoomLight _roomLight;
    public static RoomLight roomLight{
        get
        {
            if(_roomLight == null)
            {
                _roomLight = FindObjectOfType<RoomLight>();
            }
            return _roomLight;
        }
    }

    public Light lite;
}
