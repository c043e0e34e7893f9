// Stand-in for Unity IAP (UnityEngine.Purchasing): the kinds of store products.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }
}
