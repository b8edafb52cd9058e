/*
 * Copies the store's shared purchase status into this object's label every frame. A Successful or
 * Failed status goes back to Nil once it has been shown for over 6 seconds.
 */
using UnityEngine;
using MiniJSON;

public class PuchaseStausLabel : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {

        if (UIStoreDirector.mInstance.purchaseStaus == UIStoreDirector.PurchaseStaus.Failed ||
            UIStoreDirector.mInstance.purchaseStaus == UIStoreDirector.PurchaseStaus.Successful)
        {
            // fTime counts across both end states and is zeroed only on timeout. This check runs
            // before the switch, so the label goes blank on the same frame the status is reset.
            fTime += Time.deltaTime;
            if (fTime > 6f)
            {
                UIStoreDirector.mInstance.purchaseStaus = UIStoreDirector.PurchaseStaus.Nil;
                fTime = 0f;
                gameObject.GetComponent<UILabel>().color = Color.white;
            }
        }

	    switch(UIStoreDirector.mInstance.purchaseStaus)
        {
            case UIStoreDirector.PurchaseStaus.Processing:
                gameObject.GetComponent<UILabel>().text = "Purchase processing...";
                break;

            case UIStoreDirector.PurchaseStaus.Successful:
                gameObject.GetComponent<UILabel>().text = "Purchase successful!";
                break;

            case UIStoreDirector.PurchaseStaus.Failed:
                gameObject.GetComponent<UILabel>().text = "Purchase failed : " + UIStoreDirector.mInstance.purchaseError;
                // The red color stays until the timeout above restores white.
                gameObject.GetComponent<UILabel>().color = Color.red;
                break;

            case UIStoreDirector.PurchaseStaus.Nil:
                gameObject.GetComponent<UILabel>().text = string.Empty;
                break;
        }
	}

    private float fTime;
}
