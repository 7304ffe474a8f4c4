public static class Plant {

	/// <summary>
	/// Spelled as the PlantAndPot subtypes in ShopItems.
	/// </summary>
	public enum PlantType {
		Starter,
		Prairie,
		Forest,
		Cactus,
		Vine,
		Giant,
		Night,
		Fern,
		Mushroom,
		Succulent
	}

	public static string NameFromSubtype (string subtype) {
		return subtype;
	}
}
