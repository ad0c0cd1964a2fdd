using UnityEngine;

/// <summary>
/// Sits on the GameObject named BillingFacadeObject, which the billing plug-in answers with
/// UnitySendMessage; lives through scene loads.
/// </summary>
public class BillingFacadeObject : MonoBehaviour {
	
	public enum Estado {IDLE, PROCESSANDO, SUCESSO, FALHA, CANCELADO};
	
	public static Estado status = Estado.IDLE;
	// The product of the last paid purchase.
	public static string purchaseID;
	public static string id;
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	
	public void purchaseSucceeded(string productId){
		purchaseID = productId;
		status = Estado.SUCESSO;
	}
	
	public void purchaseFailed(string productId){
		status = Estado.FALHA;
	}
	
	public void purchaseCancelled(string productId){
		status = Estado.CANCELADO;
	}
}
