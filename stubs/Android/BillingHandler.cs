// Stand-in for the phone's Java billing handler (com.galbelor.plugins.BillingHandler): billing is not
// rebuilt; every purchase is answered unpaid unless a test sets AnswerPaid.
using System.Collections.Generic;

namespace com.galbelor.plugins {
	public class BillingHandler {
		public static readonly BillingHandler Instance = new BillingHandler();

		// Set only by a test's own call: purchases are then answered paid.
		public static bool AnswerPaid;

		readonly List<string> requests = new List<string>();
		public IReadOnlyList<string> Requests { get { return requests; } }

		static BillingHandler() {
			UnityEngine.Host.OnReset += () => { AnswerPaid = false; Instance.requests.Clear(); };
		}

		public bool requestPurchase(string productId) {
			requests.Add(productId);
			com.unity3d.player.UnityPlayer.UnitySendMessage("BillingFacadeObject",
				AnswerPaid ? "purchaseSucceeded" : "purchaseCancelled", productId);
			return true;
		}
	}
}
