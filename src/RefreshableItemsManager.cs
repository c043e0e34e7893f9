/// <summary>
/// Contract for registering and unregistering UIRefreshableItem instances with a manager.
/// </summary>
public interface RefreshableItemsManager
{
	void RegisterRefreshableItem(UIRefreshableItem item);
	void UnregisterRefreshableItem(UIRefreshableItem item);
}
