/*
 * Maps shop items and furniture type and subtype strings to the sprites assigned in the inspector,
 * reached through a static accessor.
 */
using UnityEngine;

public class SpriteHelper : MonoBehaviour {

    private static SpriteHelper _spriteHelper;
    /// <summary>
    /// Looks the instance up in the scene on first use and caches it; it searches again whenever
    /// the cached value is null.
    /// </summary>
    public static SpriteHelper spriteHelper { get { if (_spriteHelper == null) { _spriteHelper = FindObjectOfType<SpriteHelper>(); } return _spriteHelper; } }

    public Sprite plantAndPotSprite;
    public Sprite bookcaseSprite;
    public Sprite shelfSprite;
    public Sprite bigTableSprite;
    public Sprite windowOpenSprite;
    public Sprite cardboardBoxSprite;
    public Sprite growingStationSprite;
    public Sprite bathroomSprite;

    public Sprite SpriteForShopItem (ShopItem shopItem) {
        switch (shopItem.type) {
            // These two shop types have their own sprites; every other type falls through to the
            // type and subtype lookup.
            case "BathroomUnlock": 
                return bathroomSprite;
            case "RightWindowOpen":
            	return windowOpenSprite;
            default:
                return SpriteForType(shopItem.type, shopItem.subType);
        }
    }

    public Sprite SpriteForType(string type, string subType) {
        // PlantAndPot ignores the subtype, and ArtFurniture and Furniture share one subtype table;
        // any unmatched type or subtype gives null.
        switch (type) {
            case "PlantAndPot": return plantAndPotSprite;
            case "ArtFurniture":
            case "Furniture":
                switch (subType) {
                    case "Bookcase": return bookcaseSprite;
                    case "Shelf": return shelfSprite;
                    case "BigTable": return bigTableSprite;
                    case "CardboardBox": return cardboardBoxSprite;
                    case "GrowingStation": return growingStationSprite;
                    default: return null;
                }
            default: return null;
        }
    }

}
