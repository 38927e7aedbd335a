// Stand-in for the store's billing plug-in: there is no store here, so every purchase answers
// unpaid and nothing is bought. Only a test's own call may set answersPaid; then a paid
// "myremoveads" removes the ads.
using UnityEngine;

public class PurchaseHandler : MonoBehaviour
{
    public bool answersPaid;

    public void Purchase(string productId)
    {
        if (!answersPaid)
        {
            Debug.Log("Purchase " + productId + ": unpaid");
            return;
        }
        Debug.Log("Purchase " + productId + ": paid");
        if (productId == "myremoveads")
        {
            GameConstants.DisableAds();
        }
    }
}
