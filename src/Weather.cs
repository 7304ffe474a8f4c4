public static class Weather {

	/// <summary>
	/// 1 while the bathroom is steamy, else 0.
	/// </summary>
	public static float currentCondensation;
}
