// Stand-in for the Unibill billing plug-in: the inventory comes from Resources/UnibillInventory.txt
// (id,name,description,price per line); billing answers unpaid: each purchase fails a frame later unless
// a test replaces Store.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Unibiller
{
	public const string Unpaid = "Billing is not available (unpaid)";
	// Decides a purchase: null for success, else the failure reason. Only tests replace it.
	public static Func<PurchasableItem, string> Store = item => Unpaid;
	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<PurchasableItem, string> onPurchaseFailed;
	public static readonly List<PurchasableItem> Requested = new List<PurchasableItem>();
	static PurchasableItem[] items;

	public static void Initialise()
	{
		var list = new List<PurchasableItem>();
		TextAsset text = Resources.Load("UnibillInventory") as TextAsset;
		foreach (string line in text.text.Split('\n'))
		{
			string[] f = line.Trim().Split(',');
			if (f.Length < 4) continue;
			list.Add(new PurchasableItem(f[0], f[1], string.Join(",", f, 2, f.Length - 3), f[f.Length - 1]));
		}
		items = list.ToArray();
	}

	public static PurchasableItem[] AllPurchasableItems { get { if (items == null) Initialise(); return items; } }

	public static void initiatePurchase(PurchasableItem item, string payload = "")
	{
		Requested.Add(item);
		NextFrame.Later(() =>
		{
			string error = item == null ? "Unknown item" : Store(item);
			if (error != null) { onPurchaseFailed?.Invoke(item, error); return; }
			onPurchaseComplete?.Invoke(item);
		});
	}

	// For tests: unpaid again, nothing bought or asked.
	public static void Reset() { Store = item => Unpaid; Requested.Clear(); items = null; }
}
