// Stand-in for the app store's billing plug-in: no store is reached and nothing is ever paid. Like the plug-in, it
// answers the object that asked through that object's handlers, sent as messages: a purchase is cancelled, and a
// restore finds nothing to restore.
using UnityEngine;

public static class Billing
{
    public static void Purchase(string productId, GameObject listener)
    {
        Debug.Log("Billing: " + productId + " not paid");
        listener.SendMessage("PurchaseCanceled", productId);
    }

    public static void Restore(GameObject listener) => Debug.Log("Billing: nothing to restore");
}
