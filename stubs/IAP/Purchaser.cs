// Stand-in for the Unity IAP sample's Purchaser: billing is not rebuilt, so every purchase stays unpaid and grants nothing.
using UnityEngine;

namespace CompleteProject {
	public class Purchaser : MonoBehaviour {
		public void BuyConsumable(string productId) {
			Debug.Log("Purchase of " + productId + " was not paid: no billing");
		}
	}
}
