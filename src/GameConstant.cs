/// <summary>
/// The game's shared state: which wheel areas of the parking spot have had a wheel, whether the
/// car is parked, whether the level is won, and the 1-based level that the game scene opens.
/// </summary>
public static class GameConstant {
	
	public static bool wl1, wl2, wl3, wl4;
	public static bool _isParking;
	public static bool winner;
	public static int levelNo=1;
}
