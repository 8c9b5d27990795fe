/// <summary>
/// Ad placements, ad service ids and store keys. The ids are placeholders to be filled in for a
/// release build.
/// </summary>
public static class KeyStore
{
	public const string appID = "YOUR_APP_ID";

	public const string placementNameBanner = "banner";
	public const string placementNameFullscreenEntry = "fullscreen_entry";
	public const string placementNameFullscreenMenu = "fullscreen_menu";
	public const string placementNameFullscreenPreScore = "fullscreen_prescore";
	public const string placementNameFullscreenPostScore = "fullscreen_postscore";
	public const string placementNameFullscreenExit = "fullscreen_exit";

	public const string zoneIDBanner = "YOUR_BANNER_ZONE_ID";
	public const string zoneIDFullscreenEntry = "YOUR_ENTRY_ZONE_ID";
	public const string zoneIDFullscreenMenu = "YOUR_MENU_ZONE_ID";
	public const string zoneIDFullscreenPreScore = "YOUR_PRESCORE_ZONE_ID";
	public const string zoneIDFullscreenPostScore = "YOUR_POSTSCORE_ZONE_ID";
	public const string zoneIDFullscreenExit = "YOUR_EXIT_ZONE_ID";

	public const string GoogleUrl = "market://details?id=YOUR_PACKAGE_NAME";
	public const string sku = "YOUR_PRODUCT_SKU";
}
