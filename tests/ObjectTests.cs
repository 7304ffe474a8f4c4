/*
 * Checks single components in a bare or started scene: a spinning object, the snapshot camera's
 * light swap, the sprite picked for a shop item and the turn of wall art. Each test builds only
 * what it needs, advances simulated time with Scene.Wait where the component acts each frame, then
 * reads the transform, texture or sprite back.
 */
using UnityEngine;
using Xunit;

public class ObjectTests
{
    [Fact]
    public void RotateSlowlyTurnsAtItsRate()
    {
        // Only the engine scene is cleared, because the spinner needs no save, shop or focus
        // state.
        EngineHost.ClearScene();
        RotateSlowly rotate = new GameObject( "Fan" ).AddComponent<RotateSlowly>();

        Scene.Wait( 1f );

        // After one second of simulated time the z angle is expected to be π, compared to three
        // decimal places.
        Assert.Equal( Mathf.PI, rotate.transform.localEulerAngles.z, 3 );
    }

    [Fact]
    public void SnapshotSwapsTheRoomLightForItsOwnDuringTheRender()
    {
        TestScene.Start();
        GameObject obj = new GameObject( "SnapshotCamera" );
        // The object stays inactive until the camera, its texture and the light are attached, so
        // the snapshot component starts with all of them in place.
        obj.SetActive( false );
        obj.AddComponent<Camera>().targetTexture = new RenderTexture( 64, 32, 0 );
        SnapshotCamera snapshot = obj.AddComponent<SnapshotCamera>();
        snapshot.lite = obj.AddComponent<Light>();
        obj.SetActive( true );

        RenderTexture texture = snapshot.TakeSnapShot();

        // A depth of 16 differs from the camera texture's depth of 0, so the returned texture is a
        // new one that only takes the 64×32 size.
        Assert.Equal( new[] { 64, 32, 16 }, new[] { texture.width, texture.height, texture.depth } );
        Assert.Null( snapshot.cam.targetTexture );
        Assert.True( RoomLight.roomLight.lite.enabled );
        Assert.False( snapshot.lite.enabled );
        // With an explicit size, the width follows the first argument, 10.
        Assert.Equal( 10, snapshot.TakeSnapShot( 10, 20 ).width );
    }

    [Fact]
    public void SpriteHelperPicksUnlocksByTypeAndFurnitureBySubtype()
    {
        TestScene.Start();
        SpriteHelper helper = SpriteHelper.spriteHelper;
        helper.bathroomSprite = new Sprite();
        helper.windowOpenSprite = new Sprite();
        helper.bookcaseSprite = new Sprite();
        helper.plantAndPotSprite = new Sprite();

        Assert.Same( helper.bathroomSprite, helper.SpriteForShopItem( TestScene.Item( 114 )));
        Assert.Same( helper.windowOpenSprite, helper.SpriteForShopItem( TestScene.Item( 103 )));
        Assert.Same( helper.bookcaseSprite, helper.SpriteForShopItem( TestScene.Item( 102 )));
        Assert.Same( helper.plantAndPotSprite, helper.SpriteForShopItem( TestScene.Item( 9 )));
        // Item 200, the wall art bought in the next test, gets no sprite.
        Assert.Null( helper.SpriteForShopItem( TestScene.Item( 200 )));
    }

    [Fact]
    public void WallArtTurnsWithItsFloatSetting()
    {
        TestScene.Start();
        TestScene.General.blossoms = 5;
        RotateableWallFurniture poster = TestScene.Buy<RotateableWallFurniture>( 200 );

        Scene.Wait( 0.1f );
        // With visualFloatZero at 0 the art sits at 0°, and setting it to 1 turns it to 30° after
        // the next update.
        Assert.Equal( 0f, poster.visualParent.transform.localEulerAngles.z, 3 );

        poster.furnitureData.visualFloatZero = 1f;
        Scene.Wait( 0.1f );
        Assert.Equal( 30f, poster.visualParent.transform.localEulerAngles.z, 3 );
    }
}
