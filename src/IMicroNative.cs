/// <summary>
/// Native bridge contract: alarm reset with a URL, backgrounding notice, and caching JSON packs.
/// </summary>
public interface IMicroNative
{
	void ClearAlarmAndInit(string microUrl);
	void OnApplicationGoBackgroundFocus();
	void CachePackForUpload(string json, bool sendToServer);
}
