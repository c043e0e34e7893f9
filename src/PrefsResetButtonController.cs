/*
 * Button click handler that calls DebugMethods.RemovePrefs.
 */
using UnityEngine;


public class PrefsResetButtonController : MonoBehaviour
{
	public void OnClick()
	{
		DebugMethods.RemovePrefs();
	}
}
