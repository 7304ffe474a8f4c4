/*
 * Drives the bathroom tub. The curtain follows the furniture's float value, and the water
 * particles and sound follow its bool value. A shared static check decides whether the bathroom is
 * steamy: it finds the tub and the bathroom windows through shared furniture lists and caches them
 * in statics. The check runs at the end of every FocusableUpdate and whenever RoomControl enters
 * room 1, and its flags drive the steam effect and the condensation.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Shower : Furniture
{
    public GameObject curtain;
    public GameObject curtainClosedPosition;
    Vector3 curtainDefaultPos;
    Vector3 curtainDefaultScale;
    public float curtainScaleFactor;
    public AudioClip openCurtainAudio;
    public List<AudioClip> turnOnShowerAudio;
    public Cloth curtainCloth;
    public List<ParticleSystem> showerOnPS;
    public ParticleSystem roomSteamPS;
    public static bool steamyBathroom;
    public static bool showerOn;
    public AudioSource showerAudio;
    static List<Window> bathroomWindows;
    static Shower theShower;
    /// <summary>
    /// Outside room 1 it clears showerOn and returns, leaving steamyBathroom at its last value. In
    /// room 1 the bathroom is steamy only when the tub's bool value is on and no bathroom window
    /// has a float value above zero.
    /// </summary>
    public static void CheckSteamyBathroom()
    {
        showerOn = false;
        if( SaveLoad.gameState.generalData.roomID != 1 )
        {
            return;
        }
        if( theShower == null )
        {
            // The tub is found by subType "Tub" and cached; the as-cast yields null if that
            // furniture is not a Shower.
            theShower = Furniture.AllFurniture().Where( x => x.furnitureData.subType == "Tub" ).FirstOrDefault() as Shower;
        }
        if( theShower == null || theShower.furnitureData.visualBoolZero == false )
        {
            steamyBathroom = false;
            return;
        }

        showerOn = true;
        
        // The window list is queried again while fewer than two are cached, so windows that load
        // later still get picked up.
        if( bathroomWindows == null || bathroomWindows.Count() < 2 )
        {
            bathroomWindows = Window.allWindows.Where( x => x.furnitureData.roomID == 1 ).ToList();
        }
        foreach( Window w in bathroomWindows )
        {
            if( w.furnitureData.visualFloatZero > 0 )
            {
                steamyBathroom = false;
                return;
            }
        }
        steamyBathroom = true;
    }

    // we need to do a few things differently since
    // the shower doesn't ever disable
    public override void LoadObj( SaveData data )
    {
        base.LoadObj( data );
        if( !allFurniture.Contains( this ))
        {
            allFurniture.Add( this );
        }
    }

    /// <summary>
    /// Registers this instance as the cached tub and stores the curtain's starting position and
    /// scale, which FocusableUpdate uses for a float value of 1.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        theShower = this;
        curtainDefaultPos = curtain.transform.position;
        curtainDefaultScale = curtain.transform.localScale;
    }

    /// <summary>
    /// The cloth simulation runs only while the tub is enabled.
    /// </summary>
    protected override void OnDisable()
    {
        curtainCloth.enabled = false;

        base.OnDisable();
    }
    protected override void OnEnable()
    {
        base.OnEnable();

        curtainCloth.enabled = true;
    }

    public override bool UseVisualFloatZeroUI( out string name, out AudioClip clip )
    {
        name = "Open Curtain";
        clip = openCurtainAudio;
        return true;
    }

    public override void FocusableUpdate()
    {

        // With curtainScaleFactor 0.6, a value of 0 shrinks the curtain to 0.4 of its default
        // width and moves it fully to the closed position; a value of 1 gives the default width
        // and position.
        curtain.transform.localScale = new Vector3( curtainDefaultScale.x * (1f - curtainScaleFactor + curtainScaleFactor * furnitureData.visualFloatZero), curtainDefaultScale.y, curtainDefaultScale.z );
        curtain.transform.position = Vector3.Lerp( curtainDefaultPos, curtainClosedPosition.transform.position, 1f-furnitureData.visualFloatZero );

        if( furnitureData.visualBoolZero )
        {
            // The first particle system stands for the whole group, so the list must not be empty
            // and its members are started and stopped together.
            if( !showerOnPS[0].isPlaying )
            {
                foreach( ParticleSystem ps in showerOnPS )
                {
                        ps.Play();
                }
                showerAudio.Play();
            }

            // Uses the flag from the previous check, because CheckSteamyBathroom runs at the end
            // of this update, so steam follows a change one frame later.
            if( roomSteamPS.isPlaying != steamyBathroom )
            {
                if( steamyBathroom )
                {
                    roomSteamPS.Play();
                }
                else
                {
                    roomSteamPS.Stop();
                }
            }
        }
        else
        {
            if( showerOnPS[0].isPlaying )
            {
                foreach( ParticleSystem ps in showerOnPS )
                {
                        ps.Stop();
                }
                showerAudio.Pause();
            }

            if( roomSteamPS.isPlaying )
            {
                roomSteamPS.Stop();
            }
        }

        // Volume is 0.5 when the view focuses on the tub or on an item sitting on it, and 0.3
        // otherwise.
        showerAudio.volume = FocusController.viewFurniture == this ? 0.5f : (FocusController.viewPlaceable != null && FocusController.viewPlaceable.furniture == this ? 0.5f : 0.3f );

        CheckSteamyBathroom();
        base.FocusableUpdate();
    }

    public override bool UseVisualBoolZeroUI( out string name, out List<AudioClip> clips )
    {
        name = "Water on";
        clips = turnOnShowerAudio;
        return true;
    }

}
