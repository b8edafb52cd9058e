/*
 * Turns Unibiller purchase results into game state while the component is enabled. A completed
 * purchase sets the store director's status to Successful, grants a theme, potions or coins by
 * item id, and plays a random coin clip. A failure stores the error text, then sets the status to
 * Failed.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoreEventLinstener : MonoBehaviour {
	public AudioClip[] coinClips;

	// What each pack of Resources/UnibillInventory.txt gives: coins, or sprint potions for the potion packs.
	private static readonly Dictionary<string, int> packAmounts = new Dictionary<string, int> {
		{"com.game.coins1", 1000}, {"com.game.coins2", 2200}, {"com.game.coins3", 3500}, {"com.game.coins4", 6000},
		{"com.game.coins5", 13000}, {"com.game.coins6", 28000}, {"com.game.coins7", 75000}, {"com.game.coins8", 160000},
		{"com.game.potionpack.big", 10}, {"com.game.potionpack.small", 3}
	};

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
		// Only the Christmas pack is matched by exact id, and the potionpack prefix test runs
		// before the coin fallback. Every other id must therefore be a key of packAmounts; for
		// example, coins3 adds 3500 coins.
		if (item.Id == "com.game.christmaspack") GrowthManagerKit.UnlockTheme(CRThemeType.ThemeChristmas);
		else if (item.Id.StartsWith("com.game.potionpack")) GrowthManagerKit.AddSprintPotions(packAmounts[item.Id]);
		else GrowthManagerKit.AddCoins(packAmounts[item.Id]);
		audio.PlayOneShot(coinClips[Random.Range(0, coinClips.Length)]);
	}

	void OnPurchaseFailed(PurchasableItem item, string error) {
		UIStoreDirector.mInstance.purchaseError = error;
		UIStoreDirector.mInstance.purchaseStaus = UIStoreDirector.PurchaseStaus.Failed;
	}
}
