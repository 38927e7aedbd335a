// Stand-in for the store's billing plug-in: there is no store here, so every purchase answers
// unpaid and nothing is bought. Only a test's own call to AnswerPaidInTest makes it answer paid;
// then a paid "myremoveads" removes the ads. No scene or setting can switch it.
using UnityEngine;

public class PurchaseHandler : MonoBehaviour
{
    bool answersPaid;

    public void AnswerPaidInTest()
    {
        answersPaid = true;
    }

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
