/*
 * Builds the scene the game expects and plays the part of its player. Build creates every manager,
 * view canvas, quest list, room, scene furniture and tutorial segment under a disabled root and
 * wires their fields. It then activates the root and registers a blank prefab per shop subtype.
 * Command turns a typed line into the call that input or a button would make and advances time.
 * State returns a one-line summary of the save data, loaded items, tutorial step and quest lines.
 * Build must run first, because Command and State read the views and tutorial it sets.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene that Unity would load, and passes the player's commands on.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Seconds of game time per simulated frame; Wait divides by this, so waiting 1 second runs 10
    /// frames.
    /// </summary>
    public const float frameLength = 0.1f;

    /// <summary>
    /// Set by Build, then read by the skip and confirm commands and by State.
    /// </summary>
    public static Tutorial tutorial;
    /// <summary>
    /// Maps the name typed after show or hide to its canvas; an unknown name throws
    /// KeyNotFoundException, which Program reports.
    /// </summary>
    static Dictionary<string, Canvas> views;

    public static void Build( string saveFolder )
    {
        // Points the save path at the chosen folder before any component can read it.
        Application.persistentDataPath = saveFolder;
        GameObject root = new GameObject( "Scene" );
        // Nothing awakes before the scene's fields are set, as when Unity loads a scene.
        root.SetActive( false );

        // Each manager sits on its own child object, so the static getters that call
        // FindObjectOfType can find it.
        Add<SaveLoad>( root, "SaveLoad" );
        Add<RunJS>( root, "RunJS" );
        Add<ShopItems>( root, "ShopItems" );
        Add<Inventory>( root, "Inventory" );
        Add<FocusController>( root, "FocusController" );
        Add<SpriteHelper>( root, "SpriteHelper" );
        Add<Camera>( root, "Main Camera" );
        RoomLight roomLight = Add<RoomLight>( root, "RoomLight" );
        // Gives RoomLight's lite field a Light on the same object.
        roomLight.lite = roomLight.gameObject.AddComponent<Light>();

        // Each entry creates a view and a canvas, assigns the canvas to the view's field and
        // stores that same canvas under the name, because an assignment expression yields the
        // assigned value.
        views = new Dictionary<string, Canvas> {
            { "title", ( Add<TitleScreenView>( root, "TitleScreenView" ).canvas = Add<Canvas>( root, "TitleCanvas" )) },
            { "shop", ( Add<ShopView>( root, "ShopView" ).canvas = Add<Canvas>( root, "ShopCanvas" )) },
            { "changeroom", ( Add<ChangeRoomView>( root, "ChangeRoomView" ).canvas = Add<Canvas>( root, "ChangeRoomCanvas" )) },
            { "placeable", ( Add<PlaceableView>( root, "PlaceableView" ).canvas = Add<Canvas>( root, "PlaceableCanvas" )) },
            { "furniture", ( Add<FurnitureView>( root, "FurnitureView" ).canvas = Add<Canvas>( root, "FurnitureCanvas" )) }
        };
        // Only the title canvas starts enabled; the others open through show or through focusing.
        foreach( string view in new[] { "shop", "changeroom", "placeable", "furniture" } )
        {
            views[view].enabled = false;
        }
        // The shop and change-room canvases are the pop-ups handed to ViewControl.
        Add<ViewControl>( root, "ViewControl" ).popUps = new List<Canvas> { views["shop"], views["changeroom"] };
        Add<StatusButtonControl>( root, "StatusButtonControl" ).canvas = Add<Canvas>( root, "StatusCanvas" );

        QuestControl questControl = Add<QuestControl>( root, "QuestControl" );
        // QuestControl fills its three active slots from this list in order, so a save with no
        // active quests starts with ids 0, 1 and 2.
        questControl.quests = new List<Quest> {
            new Quest { id = 0, reward = 5, description = "Buy a plant" },
            new Quest { id = 1, reward = 10, description = "Water a plant" },
            new Quest { id = 2, reward = 10, description = "Buy some furniture" },
            new Quest { id = 3, reward = 20, description = "Put a plant on furniture" },
            new Quest { id = 4, reward = 40, description = "Unlock the bathroom" }
        };
        // Story quests carry no reward; Quest.GetStoryQuest shows the first or second one not yet
        // complete.
        questControl.storyQuests = new List<Quest> {
            new Quest { id = 100, description = "Move into the flat" },
            new Quest { id = 101, description = "Grow a plant" },
            new Quest { id = 102, description = "Fill the flat with plants" }
        };

        RoomControl roomControl = Add<RoomControl>( root, "RoomControl" );
        // The rooms list holds the main room with id 0 and the bathroom with id 1, in that order.
        Room mainRoom = NewRoom( root, 0 );
        Room bathroom = NewRoom( root, 1 );
        roomControl.rooms = new List<Room> { mainRoom, bathroom };
        // Scene furniture gets fixed object ids 0, 1 and 2; GameState.Load gives saved data with a
        // matching id to the existing object instead of copying a prefab.
        mainRoom.objects.Add( NewFurniture<Window>( root, "RightWindow", 0 ).gameObject );
        bathroom.objects.Add( NewTub( root ).gameObject );
        bathroom.objects.Add( NewFurniture<Window>( root, "BathroomWindow", 2 ).gameObject );

        TutorialControl tutorialControl = Add<TutorialControl>( root, "TutorialControl" );
        // The tutorial is a child of the controller's object.
        tutorial = Add<Tutorial>( tutorialControl.gameObject, "Tutorial" );
        tutorial.skipTutorialButton = new GameObject( "SkipButton" );
        tutorial.skipTutorialButton.transform.SetParent( tutorial.transform );
        // Four segments are added in this order, each with a start check and an end check; the
        // first starts when the title screen closes, has no end check and is set to close by
        // confirmation.
        NewSegment( TutorialSegment.checkTypes.titleScreenClosed, TutorialSegment.checkTypes.none ).closeWithConfirmation = true;
        NewSegment( TutorialSegment.checkTypes.always, TutorialSegment.checkTypes.shopOpen );
        NewSegment( TutorialSegment.checkTypes.shopOpen, TutorialSegment.checkTypes.boughtPlant );
        NewSegment( TutorialSegment.checkTypes.always, TutorialSegment.checkTypes.spacebar );

        // Activating the root wakes every component at once, with all fields already set.
        root.SetActive( true );
        // Runs after activation because it reads the shop catalogue through ShopItems.shopItems.
        BuildPrefabs();
    }

    /// <summary>
    /// Creates a child object with the given name under parent and returns a new component of type
    /// T on it.
    /// </summary>
    static T Add<T>( GameObject parent, string name ) where T : Component, new()
    {
        GameObject obj = new GameObject( name );
        obj.transform.SetParent( parent.transform );
        return obj.AddComponent<T>();
    }

    static Room NewRoom( GameObject root, int id )
    {
        // NewRoom(root, 1) makes an object named Room1 with id 1, its own camera and an empty
        // object list.
        Room room = Add<Room>( root, "Room" + id );
        room.id = id;
        room.roomCamera = Add<Camera>( room.gameObject, "RoomCamera" );
        room.objects = new List<GameObject>();
        return room;
    }

    static T NewFurniture<T>( GameObject parent, string name, int id ) where T : Furniture, new()
    {
        T furniture = Add<T>( parent, name );
        furniture.objId = id;
        // The furniture's own object also serves as its visual parent.
        furniture.visualParent = furniture.gameObject;
        return furniture;
    }

    static Shower NewTub( GameObject root )
    {
        // The bath gets object id 1, a curtain with cloth and a closed-curtain marker one unit
        // along local x. It also gets audio and three particle systems: water, splash and steam.
        Shower tub = NewFurniture<Shower>( root, "Tub", 1 );
        tub.curtain = new GameObject( "Curtain" );
        tub.curtain.transform.SetParent( tub.transform );
        tub.curtainCloth = tub.curtain.AddComponent<Cloth>();
        tub.curtainClosedPosition = new GameObject( "CurtainClosed" );
        tub.curtainClosedPosition.transform.SetParent( tub.transform );
        tub.curtainClosedPosition.transform.localPosition = new Vector3( 1f, 0f, 0f );
        tub.curtainScaleFactor = 0.6f;
        tub.openCurtainAudio = new AudioClip();
        tub.turnOnShowerAudio = new List<AudioClip> { new AudioClip() };
        tub.showerOnPS = new List<ParticleSystem> { Add<ParticleSystem>( tub.gameObject, "Water" ), Add<ParticleSystem>( tub.gameObject, "Splash" ) };
        tub.roomSteamPS = Add<ParticleSystem>( tub.gameObject, "Steam" );
        tub.showerAudio = tub.gameObject.AddComponent<AudioSource>();
        return tub;
    }

    static TutorialSegment NewSegment( TutorialSegment.checkTypes start, TutorialSegment.checkTypes end )
    {
        TutorialSegment segment = Add<TutorialSegment>( tutorial.gameObject, "Segment" );
        // Each segment gets its own canvas.
        segment.gameObject.AddComponent<Canvas>();
        segment.checkStartType = start;
        segment.checkEndType = end;
        return segment;
    }

    /// <summary>
    /// A blank placeholder for every subtype in the shop's catalogue, with the component of its type.
    /// </summary>
    static void BuildPrefabs()
    {
        // One prize-animation prefab, shared by the to-do list prefab below.
        GameObject prize = EngineHost.NewPrefab( "PrizeCollectAnimation" );
        prize.AddComponent<PrizeCollectAnimation>();
        // Catalogue items with an empty subtype get no prefab; each other subtype names its own
        // prefab.
        foreach( ShopItem item in ShopItems.shopItems.items.Where( x => x.subType != "" ))
        {
            GameObject prefab = EngineHost.NewPrefab( item.subType );
            switch( item.type )
            {
                case "PlantAndPot": prefab.AddComponent<PlantAndPot>(); break;
                case "TimeFurniture": prefab.AddComponent<Nursery>(); break;
                // Wall art draws into a child named Visual rather than its own object.
                case "ArtFurniture": prefab.AddComponent<RotateableWallFurniture>().visualParent = Child( prefab, "Visual" ); break;
                case "Doodad": prefab.AddComponent<Placeable>(); break;
                default:
                    if( item.subType == "Todolist" )
                    {
                        TodoListPrefab( prefab, prize );
                    }
                    else
                    {
                        prefab.AddComponent<Furniture>();
                    }
                    break;
            }
        }
    }

    static void TodoListPrefab( GameObject prefab, GameObject prize )
    {
        TodoList todoList = prefab.AddComponent<TodoList>();
        todoList.blossomPrizeAnimationPrefab = prize;
        todoList.storyQuestParent = Child( prefab, "StoryQuests" );
        // Three lines for regular quests, matching QuestControl.maxActiveQuests, and three more
        // under the StoryQuests child.
        todoList.questVisuals = Enumerable.Range( 0, 3 ).Select( i => QuestLine( prefab ) ).ToList();
        todoList.storyQuestVisuals = Enumerable.Range( 0, 3 ).Select( i => QuestLine( todoList.storyQuestParent ) ).ToList();
        // The scribble sound lives on its own child with its own AudioSource and one clip.
        todoList.scribbleAudio = Child( prefab, "Scribble" ).AddComponent<RandomAudioClip>();
        todoList.scribbleAudio.audioSource = todoList.scribbleAudio.gameObject.AddComponent<AudioSource>();
        todoList.scribbleAudio.clips = new List<AudioClip> { new AudioClip() };
    }

    static QuestText QuestLine( GameObject parent )
    {
        QuestText line = Child( parent, "QuestLine" ).AddComponent<QuestText>();
        // The text component sits on the same object as its QuestText.
        line.txt = line.gameObject.AddComponent<TMP_Text>();
        return line;
    }

    static GameObject Child( GameObject parent, string name )
    {
        GameObject child = new GameObject( name );
        child.transform.SetParent( parent.transform );
        return child;
    }

    /// <summary>
    /// One typed command, as the player's keyboard, mouse or a scene button would give it.
    /// </summary>
    public static string Command( string line )
    {
        // Only the first two words count and extra words are ignored; an empty line gives an empty
        // verb, which falls to the help text.
        string[] words = line.Split( ' ', System.StringSplitOptions.RemoveEmptyEntries );
        string verb = words.Length > 0 ? words[0] : "";
        string arg = words.Length > 1 ? words[1] : "";
        switch( verb )
        {
            case "wait":
                // Parsed in the invariant culture, so 0.5 means half a second in any locale; wait
                // returns the state without the extra frame the other commands take.
                Wait( float.Parse( arg, System.Globalization.CultureInfo.InvariantCulture ));
                return State();
            case "key":
                // Any key name other than space presses KeyCode.None.
                EngineHost.PressKey( arg == "space" ? KeyCode.Space : KeyCode.None );
                break;
            case "room":
                // int.Parse throws FormatException on a non-number, which Program reports; a
                // locked room returns a message and runs no frame.
                if( !RoomControl.RoomUnlocked( int.Parse( arg )))
                {
                    return "room " + arg + " is locked";
                }
                RoomControl.roomController.SwitchToRoom( int.Parse( arg ));
                break;
            case "buy":
                // First throws InvalidOperationException when no item has the id.
                ShopItem item = ShopItems.shopItems.items.First( x => x.id == int.Parse( arg ));
                // A locked item reports why it is locked; an unaffordable, owned or coming-soon
                // item says it can't be bought. Neither case pays anything.
                if( !item.Unlocked() || !item.Affordable() || item.AlreadyBought() || item.comingSoon )
                {
                    return item.Unlocked() ? item.title + " can't be bought" : item.LockedString();
                }
                // Payment comes first, passed as negative amounts of leaves and blossoms.
                StatusButtonControl.AddMoneyThenSave( -item.leafCost, -item.blossomCost, 0f );
                SaveData data = item.DoPurchase();
                // Data from the purchase is placed in the current room through the inventory.
                if( data != null )
                {
                    Inventory.inventory.MoveFromInventory( data );
                }
                break;
            case "focus":
                // Without an id the focus goes back to the room. Otherwise the loaded Focusable
                // with that object id gets the focus, and First throws when none matches.
                FocusController.ChangeViewToFocusOn( arg == "" ? null : Object.FindObjectsOfType<Focusable>().First( x => x.saveData != null && x.objId == int.Parse( arg )));
                break;
            case "show":
            case "hide":
                // Toggles a canvas directly, as a button would.
                views[arg].enabled = verb == "show";
                break;
            case "skip":
                tutorial.Skip();
                break;
            case "confirm":
                // Confirms whichever segment the saved tutorial data marks as current.
                tutorial.segments[tutorial.tutorialData.currentSegment].Confirmed();
                break;
            default:
                return "commands: wait S, key space, room N, buy ID, focus [ID], show VIEW, hide VIEW, skip, confirm, quit";
        }
        // One frame lets the game react before the state is read.
        EngineHost.Frame( frameLength );
        return State();
    }

    public static void Wait( float seconds )
    {
        // The frame count is seconds divided by frameLength and rounded: 1 second gives 10 frames,
        // and zero or a negative time gives none.
        for( int i = 0; i < System.Math.Round( seconds / frameLength ); i++ )
        {
            EngineHost.Frame( frameLength );
        }
    }

    public static string State()
    {
        GeneralData general = SaveLoad.gameState.generalData;
        // Only Focusables with loaded data count, listed by object id as id:subtype.
        IEnumerable<string> items = Object.FindObjectsOfType<Focusable>().Where( x => x.saveData != null ).OrderBy( x => x.objId ).Select( x => x.objId + ":" + x.saveData.subType );
        // No quest lines are shown until a to-do list exists.
        IEnumerable<string> quests = TodoList.todoList == null ? new string[0] : TodoList.todoList.questVisuals.Select( x => x.txt.text );
        // Unlocks are shop ids joined by commas; the tutorial part adds active while the current
        // segment runs.
        return "room " + general.roomID + " | leaves " + general.leaves + " | blossoms " + general.blossoms
            + " | unlocks " + string.Join( ",", general.shopUnlocks ) + " | items " + string.Join( " ", items )
            + " | tutorial " + tutorial.tutorialData.currentSegment + ( tutorial.tutorialData.currentSegmentActive ? " active" : "" )
            + " | quests " + string.Join( "; ", quests );
    }
}
