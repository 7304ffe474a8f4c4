/*
 * Holds a room's id, its camera and its object list, and switches every listed object active or
 * inactive together.
 */
using System.Collections.Generic;
using UnityEngine;

public class Room : MonoBehaviour
{
    public int id;
    public Camera roomCamera;
    public List<GameObject> objects;

    public void EnableAll()
    {
        foreach( GameObject obj in objects )
        {
            obj.SetActive( true );
        }
    }

    public void DisableAll()
    {
        foreach( GameObject obj in objects )
        {
            obj.SetActive( false );
        }
    }
}
