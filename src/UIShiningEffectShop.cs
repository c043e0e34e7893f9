/*
 * Shows the shop's shine object only while the special element button reports an active daily
 * gift. It checks once a second while this component is enabled. Stopping the coroutines on
 * disable keeps a second polling loop from starting when it is enabled again.
 */
using UnityEngine;
using IdleCore;
using Sirenix.OdinInspector;

public class UIShiningEffectShop : MonoBehaviour
{
    [SerializeField]
    [Required]
    private GameObject shiningObject;
    [SerializeField]
    [Required]
    private UIShopSpecialElementButtonController uiShopSpecialEmenetButtonControler;

private void OnEnable()
    {
        StartCoroutine(RefreshCor());
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    private System.Collections.IEnumerator RefreshCor()
    {
        while (true)
        {
            shiningObject.SetActive(uiShopSpecialEmenetButtonControler.IsDailyGiftActive());
            yield return new WaitForSeconds(1);
        }
    }
}
