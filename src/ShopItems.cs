/*
 * Defines the shop catalog and the purchase path. ShopItem holds one entry's prices, text and
 * prerequisites, and checks them against the shared game state in SaveLoad. On purchase it builds
 * the matching SaveData subtype, appends it to the game state's lists and saves. ShopItems is a
 * lazily found scene singleton whose Awake rebuilds the whole catalog in code, and its static
 * lookups search that list. An entry built without a fields dictionary is a one-off unlock whose
 * id is recorded in the shop unlock list, and other entries can list such ids as requirements.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One catalog entry, combining its display text, its prices in leaves and blossoms, the template
/// fields copied into each created object, and the unlock ids it depends on.
/// </summary>
[Serializable]
public class ShopItem
{
    /// <summary>
    /// Unique catalog key: unlock entries store it in the shop unlock list, and requiredItems and
    /// LockedString find entries by it.
    /// </summary>
    public int id;
    /// <summary>
    /// Price in leaves; blossomCost is the price in blossoms, and Affordable requires both to be
    /// met at once.
    /// </summary>
    public int leafCost;
    public int blossomCost;
    public int shopDefaultSeed;
    public string title;
    public string description;
    /// <summary>
    /// Selects the branch in GetData and DoPurchase; subType picks the variant within that type and
    /// is what the ShopItems lookups match against.
    /// </summary>
    public string type;
    public string subType;
    /// <summary>
    /// Copy of the constructor's fields, passed to each new SaveData; it is left null for unlock
    /// entries, and IsUnlock tests exactly that.
    /// </summary>
    Dictionary<string, string> focusableFields;
    public bool comingSoon;
    public bool shopUseRenderTexture;
    /// <summary>
    /// Ids of unlock entries that must be bought first; null means the entry has no requirement.
    /// </summary>
    public List<int> requiredItems;

    /// <summary>
    /// True when every required id is in the saved unlock list, and also when the list is null or
    /// empty. Example: the Mushroom entry requires 114, so it stays locked until the bathroom
    /// unlock is bought.
    /// </summary>
    public bool Unlocked()
    {
        if( requiredItems == null )
        {
            return true;
        }
        foreach( int requiredItem in requiredItems )
        {
            if( !SaveLoad.gameState.generalData.shopUnlocks.Contains( requiredItem ))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Both balances must cover their price. For the Cactus entry (8 leaves, 15 blossoms), 8 leaves
    /// with 15 blossoms passes, but 8 leaves with 14 blossoms fails.
    /// </summary>
    public bool Affordable()
    {
        return SaveLoad.gameState.generalData.leaves >= leafCost && !(SaveLoad.gameState.generalData.blossoms < blossomCost);
    }
    /// <summary>
    /// Only unlock entries can count as bought; every other entry can be bought again, because each
    /// purchase creates a new object.
    /// </summary>
    public bool AlreadyBought()
    {
        return IsUnlock() && SaveLoad.gameState.generalData.shopUnlocks.Contains( id );
    }
    /// <summary>
    /// Entries created without a fields dictionary, here the open-window and bathroom entries, are
    /// treated as one-off unlocks.
    /// </summary>
    public bool IsUnlock()
    {
        return focusableFields == null;
    }
    /// <summary>
    /// Builds a fresh SaveData of the subtype that matches type. A preview uses id -1 and leaves
    /// the id counter alone; otherwise each call takes a new id from GetHighestIDAndBump, so even a
    /// call made only to inspect an item uses up an id.
    /// </summary>
    public SaveData GetData( bool preview = false )
    {
        int useID = preview ? -1 : SaveLoad.gameState.GetHighestIDAndBump();
        switch( type )
        {
            case "PlantAndPot":
                PlantAndPotData data = new PlantAndPotData(
                    "PlantAndPot",
                    subType,
                    useID,
                    id,
                    focusableFields );
                // Unity's integer Range excludes its upper bound, so seeds run from 0 to 99998.
                data.plantSeed = UnityEngine.Random.Range( 0, 99999 );
                return data;

            case "Furniture":
                return new FurnitureData(
                    type,
                    subType,
                    useID,
                    id,
                    focusableFields );

            case "TimeFurniture":
                return new TaskFurnitureData(
                    type,
                    subType,
                    useID,
                    id,
                    focusableFields );

            case "ArtFurniture":
                ArtFurnitureData afData = new ArtFurnitureData(
                    type,
                    subType,
                    useID,
                    id,
                    focusableFields );
                // Art starts with visualFloatZero at the midpoint and a random art seed and
                // colours; colour indexes fall between 0 and the palette length minus one.
                afData.visualFloatZero = 0.5f;
                afData.artSeed = UnityEngine.Random.Range( 0, 99999 );
                afData.primaryColor = UnityEngine.Random.Range( 0, Constants.standardColorPalleteLength );
                afData.secondaryColor = UnityEngine.Random.Range( 0, Constants.standardColorPalleteLength );
                return afData;

            case "Doodad":
                return new DoodadData(
                    type,
                    subType,
                    useID,
                    id,
                    focusableFields );

            // Unlock entries have no object to place, so they return null like an unknown type,
            // but without logging an error.
            case "BathroomUnlock":
            case "RightWindowOpen":
                return null;

            default:
                Debug.LogError( "Didn't know how to get data for an item of this type!" );
                return null;
        }
    }

    /// <summary>
    /// Arguments run id, type, subtype, title, leaf cost, blossom cost, description, render-texture
    /// flag and default seed, then the optional fields, coming-soon flag and required ids.
    /// </summary>
    public ShopItem(
        int _id,
        string _type,
        string _subType,
        string _title,
        int _lCost,
        int _bCost,
        string _description,
        bool _shopUseRenderTexture,
        int _shopDefaultSeed,
        Dictionary<string, string> fields = null,
        bool _comingSoon = false,
        List<int> _requiredItems = null )
    {
        id = _id;
        type = _type;
        subType = _subType;
        title = _title;
        description = _description;
        leafCost = _lCost;
        blossomCost = _bCost;
        comingSoon = _comingSoon;
        shopUseRenderTexture = _shopUseRenderTexture;
        shopDefaultSeed = _shopDefaultSeed;
        requiredItems = _requiredItems;
        // The dictionary is copied so later edits to the caller's dictionary do not reach this
        // entry; a null argument leaves the entry as an unlock.
        if( fields != null )
        {
            focusableFields = new Dictionary<string, string>( fields );
        }
    }

    /// <summary>
    /// Records the unlock for unlock entries, then creates and stores the object for this type and
    /// saves. Nothing here deducts currency or checks Affordable or Unlocked. Returns the new data,
    /// or null for unlock entries and unknown types.
    /// </summary>
    public SaveData DoPurchase( string seedOverride = "" )
    {
        // Runs before the switch, so the unlock is recorded even though the unlock branches below
        // return null.
        if( IsUnlock() )
        {
            SaveLoad.gameState.AddShopUnlock( id );
        }
        switch( type )
        {
            case "PlantAndPot":
                // GetData has already rolled a random seed; it is replaced here by the override or
                // by a new roll.
                PlantAndPotData data = (PlantAndPotData)GetData();
                // The override must be a decimal integer string; int.Parse throws on anything
                // else, after GetData has already taken an id.
                if( seedOverride.Length > 0 )
                {
                    data.plantSeed = int.Parse( seedOverride );
                }
                else
                {
                    data.plantSeed = UnityEngine.Random.Range( 0, 99999 );
                }
                // Growth timing starts at the moment of purchase and uses local time.
                data.growthStageLastCheckTime = System.DateTime.Now;
                SaveLoad.gameState.plantData.Add( data );
                SaveLoad.Save(); 
                return data;
    
            case "Furniture":
            case "TimeFurniture":
                FurnitureData furnitureData = (FurnitureData)GetData();
                // Mirrors start with their slider value at the midpoint; other furniture keeps the
                // value set by GetData.
                if( furnitureData.subType == "Mirror" )
                {
                    furnitureData.visualFloatZero = 0.5f;
                }

                SaveLoad.gameState.furnitureData.Add( furnitureData );
                SaveLoad.Save();
                return furnitureData;

            case "ArtFurniture":
                ArtFurnitureData afData = (ArtFurnitureData)GetData();

                SaveLoad.gameState.furnitureData.Add( afData );

                // GetData already rolled these values; they are rolled again here, before the save
                // stores them.
                afData.visualFloatZero = 0.5f;
                afData.artSeed = UnityEngine.Random.Range( 0, 99999 );
                afData.primaryColor = UnityEngine.Random.Range( 0, Constants.standardColorPalleteLength );
                afData.secondaryColor = UnityEngine.Random.Range( 0, Constants.standardColorPalleteLength );
                SaveLoad.Save();
                return afData;

            case "Doodad":
                DoodadData dData = (DoodadData)GetData();

                SaveLoad.gameState.doodadData.Add( dData );
                SaveLoad.Save();
                return dData;

            case "RightWindowOpen":
                // Switches to room 0 first, then opens the furniture with id 0 as a Window.
                RoomControl.roomController.SwitchToRoom( 0 );
                (Furniture.FindFurniture( 0 ) as Window).Open( true );
                return null;

            case "BathroomUnlock":
                // Moves straight into the bathroom; RoomControl.RoomUnlocked now admits room 1,
                // because id 114 was added at the top of this method.
                RoomControl.roomController.SwitchToRoom( 1 );
                return null;

            default:
                Debug.LogError( "Didn't know how to create an item of this type!" );
                return null;
        }
    }

    /// <summary>
    /// Lists the titles of required entries that have not been bought yet. requiredItems must not
    /// be null, since ToList throws on null, and each id in it must exist in the catalog, or the
    /// title of a null entry is read. Example: Mushroom before the bathroom unlock gives "Locked
    /// until you buy Unlock Bathroom."
    /// </summary>
    public string LockedString()
    {
	    // Works on a copy so that RemoveAll leaves requiredItems itself unchanged.
	    List<int> shopUnlocks = requiredItems.ToList<int>();
	    shopUnlocks.RemoveAll(x => SaveLoad.gameState.generalData.shopUnlocks.Contains(x));

        string returnStr = "Locked until you buy ";
        
        string ids = string.Join( ", ", shopUnlocks.Select( x => ShopItems.shopItems.items.FirstOrDefault( item => item.id == x ).title).ToArray());
        
        return returnStr + ids + ".";
    }
}

public class ShopItems : MonoBehaviour
{
    static ShopItems _shopItems;
    /// <summary>
    /// Rebuilt by Awake, so any list set in the Inspector is replaced.
    /// </summary>
    public List<ShopItem> items;
    /// <summary>
    /// Found with FindObjectOfType on first use and cached; the static lookups below depend on it.
    /// </summary>
    public static ShopItems shopItems{
        get
        {
            if(_shopItems == null)
            {
                _shopItems = FindObjectOfType<ShopItems>();
            }
            return _shopItems;
        }
    }
    /// <summary>
    /// Builds the catalog in code: ids 0 to 9 are plants, 101 to 115 are furniture and the two
    /// unlocks, 200 to 207 are art, doodads and the mirror, and -1 is the to-do list. Ids must stay
    /// unique, because unlocks, requirements and LockedString find entries by id.
    /// </summary>
    void Awake()
    {
        items = new List<ShopItem>();

        // Plant entries take their title from Plant.NameFromSubtype and use a generic plant data
        // template as their fields.
        items.Add( new ShopItem(
            0,
            "PlantAndPot",
            "Starter",
            Plant.NameFromSubtype("Starter"),
            4,
            0,
            "Popular in gardens, the perfect plant for a beginner.\n\nThey like the sun, but can thrive in dim light too.",
            true,
            520,
            PlantAndPotData.NewGenericPlantAndPotData() ));
        items.Add( new ShopItem(
            1,
            "PlantAndPot",
            "Prairie",
            Plant.NameFromSubtype("Prairie"),
            6,
            0,
            "Bursting with flowers! They used to dot the prairies of Illinois.\n\nThey need direct sunlight.",
            true,
            935,
            PlantAndPotData.NewGenericPlantAndPotData() ));
        items.Add( new ShopItem(
            2,
            "PlantAndPot",
            "Forest",
            Plant.NameFromSubtype("Forest"),
            6,
            0,
            "They push themselves up from the undergrowth to unfurl their leaves.\n\nThey're happy in any kind of light.",
            true,
            450,
            PlantAndPotData.NewGenericPlantAndPotData() ));
        items.Add( new ShopItem(
            3,
            "PlantAndPot",
            "Cactus",
            Plant.NameFromSubtype("Cactus"),
            8,
            15,
            "A cactus!? In your home? Seems dangerous.\n\nThey like the sun, but can thrive in dim light too.",
            true,
            0,
            PlantAndPotData.NewGenericPlantAndPotData() ));
        items.Add( new ShopItem(
            4,
            "PlantAndPot",
            "Vine",
            Plant.NameFromSubtype("Vine"),
            8,
            15,
            "This stylish plant is popular in upscale restuarants.\n\nThey're happy in any kind of light.",
            true,
            989,
            PlantAndPotData.NewGenericPlantAndPotData() ));
        items.Add( new ShopItem(
            5,
            "PlantAndPot",
            "Giant",
            Plant.NameFromSubtype("Giant"),
            10,
            50,
            "Over hundreds of years, the art of growing tiny trees was perfected. You're probably going to screw it up.\n\nThey like the sun, but can thrive in dim light too.",
            true,
            139,
            PlantAndPotData.NewGenericPlantAndPotData() ));
        items.Add( new ShopItem(
            6,
            "PlantAndPot",
            "Night",
            Plant.NameFromSubtype("Night"),
            10,
            50,
            "These subterranean flowers are said to glow faintly.\n\nThey need darkness to grow.",
            true,
            0,
            PlantAndPotData.NewGenericPlantAndPotData() ));
        items.Add( new ShopItem(
            7,
            "PlantAndPot",
            "Fern",
            Plant.NameFromSubtype("Fern"),
            10,
            50,
            "They've been around since the time of the dinosaurs!\n\nThey like the sun, but can thrive in dim light too.",
            true,
            11,
            PlantAndPotData.NewGenericPlantAndPotData() ));
        // The last two arguments leave the entry not coming soon and require id 114, so Unlocked
        // stays false until the bathroom unlock is in the unlock list.
        items.Add( new ShopItem(
            8,
            "PlantAndPot",
            "Mushroom",
            Plant.NameFromSubtype("Mushroom"),
            10,
            50,
            "Just a precious little shroomy!\n\nThey don't need to be watered. Put them in a damp place and they'll slowly grow.",
            true,
            795,
            PlantAndPotData.NewGenericPlantAndPotData(),
            false,
            new List<int>{ 114 } ));
        items.Add( new ShopItem(
            9,
            "PlantAndPot",
            "Succulent",
            Plant.NameFromSubtype("Succulent"),
            10,
            50,
            "Their thicc leaves help them retain water.\n\nThey need direct sunlight.",
            true,
            756,
            PlantAndPotData.NewGenericPlantAndPotData(),
            false,
            new List<int>{ 114 } ));

        items.Add( new ShopItem(
            101,
            "Furniture",
            "CardboardBox",
            "Cardboard Box",
            0,
            1,
            "Gonna have to unpack this at some point…\n\nHolds 2 plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        items.Add( new ShopItem(
            102,
            "Furniture",
            "Bookcase",
            "Bookcase",
            0,
            3,
            "A place for books (or plants.)\n\nHolds 3 plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        // Has no fields dictionary, so it is an unlock entry: buying it records 103 and opens the
        // window instead of creating an object.
        items.Add( new ShopItem(
            103,
            "RightWindowOpen",
            "",
            "Open Window",
            0,
            10,
            "Let in the light!\n\nMore light in the apartment / holds 3 plants.",
            false,
            0 ));

        items.Add( new ShopItem(
            104,
            "Furniture",
            "Fridge",
            "Minifridge",
            0,
            20,
            "It's been sitting in storage since college…\n\nHolds 2* plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        items.Add( new ShopItem(
            105,
            "Furniture",
            "SmallShelf",
            "Small Shelf",
            0,
            5,
            "A small wall-mounted shelf.\n\nHolds 1 plant.",
            true,
            0,
            ArtFurnitureData.NewGenericArtFurnitureDataData() ));

        items.Add( new ShopItem(
            106,
            "Furniture",
            "Shelf",
            "Shelf",
            0,
            10,
            "A large wall-mounted shelf.\n\nHolds 3 plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        items.Add( new ShopItem(
            107,
            "Furniture",
            "ComfyChair",
            "Comfy Chair",
            0,
            30,
            "An incredible alley find! Hopefully crabs free.\n\nHolds 4 plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        items.Add( new ShopItem(
            108,
            "Furniture",
            "Sofa",
            "Sofa",
            0,
            100,
            "It's made of that horrible faux leather material that flakes everywhere. Comfy though!\n\nHolds 5 plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        items.Add( new ShopItem(
            109,
            "Furniture",
            "BigTable",
            "Dinner Table",
            0,
            100,
            "One could, in theory, have dinner at this table.\n\nHolds 5 plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        items.Add( new ShopItem(
            110,
            "Furniture",
            "Cubbies",
            "Plant Cubbies",
            0,
            3,
            "Reminds you of kindergarden…\n\nHolds 3 plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        items.Add( new ShopItem(
            111,
            "Furniture",
            "GrowingStation",
            "Plant Rack",
            0,
            400,
            "A must-have for the serious plant grower.\n\nHolds 6 plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        items.Add( new ShopItem(
            112,
            "Furniture",
            "SmallTable",
            "Coffee Table",
            0,
            30,
            "It's kind of a weird height for eating on. So… put some plants on it?\n\nHolds 4 plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        // GetData builds TimeFurniture entries as TaskFurnitureData, and DoPurchase stores them in
        // the furniture list.
        items.Add( new ShopItem(
            113,
            "TimeFurniture",
            "Nursery",
            "Plant Nursery",
            0,
            45,
            "Learn more about your plants! Are they rare? Are they chill?\n\nUse your knowledge to make copies of your plants, or ones your friends send you.",
            true,
            0,
            TaskFurnitureData.NewGenericTimeFurnitureData() ));

        // Id 114 is the requirement used by the bathroom-only entries and by
        // RoomControl.RoomUnlocked for room 1.
        items.Add( new ShopItem(
            114,
            "BathroomUnlock",
            "",
            "Unlock Bathroom",
            0,
            400,
            "A whole new room to grow plants in!\n\nAlso, you can do important cleanliness related tasks there!",
            false,
            0 ) );

        items.Add( new ShopItem(
            115,
            "Furniture",
            "Toilet",
            "Toilet",
            0,
            150,
            "It's been pretty awkward not having one of these around.\n\nHolds 3 plants.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData(),
            false,
            new List<int>{ 114 } ) );

        // Free entry for the to-do list furniture, reachable through ShopItemFromTypeAndSubtype;
        // its description says it should never be seen.
        items.Add( new ShopItem(
            -1,
            "Furniture",
            "Todolist",
            "To Do list",
            0,
            0,
            "If you're seeing this there's a bug.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData() ));

        items.Add( new ShopItem(
            200,
            "ArtFurniture",
            "Poster",
            "Poster",
            0,
            5,
            "You can get them in the museum gift shop for a million dollars, or online for cheap!",
            true,
            52799,
            ArtFurnitureData.NewGenericArtFurnitureDataData() ));


        items.Add( new ShopItem(
            201,
            "ArtFurniture",
            "FramedPicture",
            "Framed Picture",
            0,
            5,
            "Mom always gets you these. They're nice, you gotta admit it.",
            true,
            13462,
            ArtFurnitureData.NewGenericArtFurnitureDataData() ));


        // The trailing true sets comingSoon, and this is the only entry that sets it.
        items.Add( new ShopItem(
            202,
            "Doodad",
            "Fishbowl",
            "Fishbowl",
            0,
            20,
            "Some call fish the plants of the sea",
            true,
            0,
            DoodadData.NewGenericDoodadData(),
            true ));

        items.Add( new ShopItem(
            203,
            "Doodad",
            "Candle",
            "Candle",
            0,
            25,
            "Did you know plants can grow by candlelight? That's a plant fact.",
            true,
            0,
            DoodadData.NewGenericDoodadData() ));

        items.Add( new ShopItem(
            204,
            "Doodad",
            "Lamp",
            "Lamp",
            0,
            50,
            "A bold, bright light to grow plants by.",
            true,
            0,
            DoodadData.NewGenericDoodadData() ));

        items.Add( new ShopItem(
            205,
            "Doodad",
            "WateringCan",
            "Watering Can",
            0,
            125,
            "Having a watering can handy will make watering multiple plants a lot easier.",
            true,
            0,
            DoodadData.NewGenericDoodadData() ));

        items.Add( new ShopItem(
            206,
            "ArtFurniture",
            "LiveLaughLove",
            "Kitschy Poster",
            0,
            25,
            "It's been such a journey ordering this poster from Pottery Barn and then hanging it up and then posting a picture of it on FB.",
            true,
            79731,
            ArtFurnitureData.NewGenericArtFurnitureDataData() ));

        // DoPurchase starts mirrors with visualFloatZero at 0.5; this entry also needs the
        // bathroom unlock.
        items.Add( new ShopItem(
            207,
            "Furniture",
            "Mirror",
            "Bathroom Mirror",
            0,
            100,
            "You probably need to start combing your hair.",
            true,
            0,
            FurnitureData.NewGenericFurnitureDataData(),
            false,
            new List<int>{ 114 } ) );
    }

    /// <summary>
    /// Returns the first entry matching both strings, or null when none does.
    /// </summary>
    public ShopItem ShopItemFromTypeAndSubtype( string type, string subtype )
    {
        return items.Where( item => item.type == type && item.subType == subtype ).FirstOrDefault();
    }

    /// <summary>
    /// Linear search that returns the first title with this subtype. Both unlock entries have an
    /// empty subtype, so an empty string gives "Open Window". A placeholder text is returned when
    /// nothing matches.
    /// </summary>
    public static string NameFromSubtype( string subtype )
    {
        foreach( ShopItem item in shopItems.items )
        {
            if( item.subType == subtype )
            {
                return item.title;
            }
        }
        return "Title not found";
    }
    /// <summary>
    /// Matches the enum member's name against subType, so plant subtypes must be spelled exactly
    /// like the PlantType members; returns null when nothing matches.
    /// </summary>
    public static ShopItem ItemFromPlantType( Plant.PlantType plantType )
    {
        return shopItems.items.FirstOrDefault( x => x.subType == plantType.ToString() );
    }
}
