/*
 * Checks the bathroom shower. With the water on and the window shut, the room steams up, the
 * particle systems, sound and curtain are set, and focus raises the volume. Opening the window
 * clears the steam but leaves the shower running, and turning the water off stops it.
 */
using UnityEngine;
using Xunit;

public class ShowerTests
{
    static Shower EnterBathroom( bool waterOn )
    {
        TestScene.Start();
        TestScene.General.shopUnlocks.Add( 114 );
        // The water setting is written to the save before the switch, so the shower loads in that
        // state. Furniture 1 is the shower and furniture 2 is the window.
        SaveLoad.gameState.furnitureData[1].visualBoolZero = waterOn;
        RoomControl.roomController.SwitchToRoom( 1 );
        Scene.Wait( 0.2f );
        return (Shower) Furniture.FindFurniture( 1 );
    }

    [Fact]
    public void RunningWaterSteamsUpTheClosedBathroom()
    {
        Shower tub = EnterBathroom( true );

        Assert.True( Shower.steamyBathroom );
        Assert.Equal( 1f, Weather.currentCondensation );
        Assert.True( tub.showerOnPS.TrueForAll( x => x.isPlaying ));
        Assert.True( tub.roomSteamPS.isPlaying );
        Assert.True( tub.showerAudio.isPlaying );
        // The volume is 0.3 out of focus and rises to 0.5 once the shower is in focus.
        Assert.Equal( 0.3f, tub.showerAudio.volume );
        // The curtain is drawn to its closed position at 0.4 width.
        Assert.Equal( 0.4f, tub.curtain.transform.localScale.x, 3 );
        TestScene.Near( tub.curtainClosedPosition.transform.position, tub.curtain.transform.position );

        FocusController.ChangeViewToFocusOn( tub );
        Scene.Wait( 0.1f );
        Assert.Equal( 0.5f, tub.showerAudio.volume );
    }

    [Fact]
    public void AnOpenWindowClearsTheSteamAndTurningTheWaterOffStopsTheShower()
    {
        Shower tub = EnterBathroom( true );

        ((Window) Furniture.FindFurniture( 2 )).Open( true );
        Scene.Wait( 0.2f );
        Assert.False( Shower.steamyBathroom );
        Assert.False( tub.roomSteamPS.isPlaying );
        // The open window clears the steam while the water keeps running.
        Assert.True( Shower.showerOn );

        tub.furnitureData.visualBoolZero = false;
        Scene.Wait( 0.1f );
        // Clearing visualBoolZero stops the water, the spray and the sound within 0.1 s.
        Assert.False( tub.showerOnPS[0].isPlaying );
        Assert.False( tub.showerAudio.isPlaying );
        Assert.False( Shower.showerOn );
    }

    [Fact]
    public void TheBathroomIsDryWithTheWaterOff()
    {
        EnterBathroom( false );

        Assert.False( Shower.steamyBathroom );
        Assert.Equal( 0f, Weather.currentCondensation );
    }
}
