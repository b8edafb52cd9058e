using UnityEngine;

public class StoreEventLinstener : MonoBehaviour {
	public AudioClip[] coinClips;

	void OnEnable() {
		Unibiller.onPurchaseComplete += OnPurchaseComplete;
		Unibiller.onPurchaseFailed += OnPurchaseFailed;
	}

	void OnDisable() {
		Unibiller.onPurchaseComplete -= OnPurchaseComplete;
		Unibiller.onPurchaseFailed -= OnPurchaseFailed;
	}

	void OnPurchaseComplete(PurchasableItem item) {
		UIStoreDirector.mInstance.purchaseStaus = UIStoreDirector.PurchaseStaus.Successful;
	}

	void OnPurchaseFailed(PurchasableItem item, string error) {
		UIStoreDirector.mInstance.purchaseError = error;
		UIStoreDirector.mInstance.purchaseStaus = UIStoreDirector.PurchaseStaus.Failed;
	}
}
