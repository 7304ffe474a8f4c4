/*
 * Base for furniture. It keeps its data typed as FurnitureData, and a static list holds the
 * loaded, enabled pieces that FindFurniture searches by data id. A piece joins the list when
 * loaded while active and enabled, or when enabled after loading. It leaves when disabled, and the
 * Contains checks keep each piece in it at most once.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Furniture : Focusable
{
    public FurnitureData furnitureData;
    public GameObject visualParent;
    public static Furniture pickedUpFurniture;

    /// <summary>
    /// The loaded furniture that is enabled.
    /// </summary>
    protected static List<Furniture> allFurniture = new List<Furniture>();

    public static List<Furniture> AllFurniture()
    {
        return allFurniture;
    }

    public static Furniture FindFurniture( int id )
    {
        // Null when no loaded, enabled furniture has this data id.
        return allFurniture.FirstOrDefault( x => x.furnitureData.id == id );
    }

    public List<Placeable> Placeables()
    {
        return FindObjectsOfType<Placeable>().Where( x => x.saveData != null && x.furniture == this ).ToList();
    }

    public override void LoadObj( SaveData data )
    {
        base.LoadObj( data );
        furnitureData = data as FurnitureData;
        // A piece loaded while inactive is not added here; OnEnable adds it later.
        if( isActiveAndEnabled && !allFurniture.Contains( this ))
        {
            allFurniture.Add( this );
        }
    }

    protected virtual void Awake()
    {
    }

    protected virtual void OnEnable()
    {
        if( furnitureData != null && !allFurniture.Contains( this ))
        {
            allFurniture.Add( this );
        }
    }

    protected virtual void OnDisable()
    {
        allFurniture.Remove( this );
    }

    /// <summary>
    /// The defaults report no UI for the visual float and bool; subclasses override them to give a
    /// name and sound.
    /// </summary>
    public virtual bool UseVisualFloatZeroUI( out string name, out AudioClip clip )
    {
        name = "";
        clip = null;
        return false;
    }

    public virtual bool UseVisualBoolZeroUI( out string name, out List<AudioClip> clips )
    {
        name = "";
        clips = null;
        return false;
    }
}
