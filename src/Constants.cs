/// <summary>
/// Shared constants; the standard color palette has eight entries.
/// </summary>
public static class Constants {

	public const int standardColorPalleteLength = 8;
}
