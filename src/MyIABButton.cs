/*
 * Runs the ad-removal purchase through a chain of OpenIAB events. BuyRemoveADS plays a click and
 * initializes billing. A billing-supported event triggers an inventory query, and a successful
 * query starts the purchase. A successful purchase sends ActiveRemoveAds to the object named
 * RemoveAdsController. Handlers are attached in OnEnable and detached in OnDisable, so the chain
 * only advances while this component is enabled. Every failure event is only logged.
 */
using UnityEngine;
using OnePF;

public class MyIABButton : MonoBehaviour
{
	public AudioSource clickSound;
	
	void OnEnable()
	{
		// Each subscription here is mirrored by a removal in OnDisable. Without it, the static
		// events would keep calling into a disabled or destroyed component.
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	public void BuyRemoveADS ()
	{
		clickSound.Play ();
		InitializeIAB();
	}
	void InitializeIAB()
	{
		Options options = new Options();
		// Inventory is not checked during init. It is queried explicitly once
		// billingSupportedEvent fires.
		options.checkInventory = false;
		
		options.prefferedStoreNames = new [] {OpenIAB_Android.STORE_GOOGLE};
		options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		
		options.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, 
		                      "YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		// Maps the internal name removead, which purchaseProduct uses below, to the store's
		// product id.
		OpenIAB.mapSku("removead", OpenIAB_Android.STORE_GOOGLE, "com.alrevan.shootyskyrider.removeads");
		OpenIAB.init(options);
	}
	
	private void billingSupportedEvent()
	{
		Debug.Log("billingSupportedEvent");
		OpenIAB.queryInventory();
	}
	
	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	
	private void queryInventorySucceededEvent(Inventory inventory)
	{
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		// The inventory contents are not inspected, so any successful query moves straight on to
		// the purchase.
		OpenIAB.purchaseProduct("removead");
	}
	
	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
	}
	
	private void purchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		// Saving the purchase and removing ads is handled by ActiveRemoveAds, as defined in
		// MyRemoveAdsController.
		GameObject.Find("RemoveAdsController").SendMessage("ActiveRemoveAds");
	}
	
	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
	}
	
	private void consumePurchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}
	
	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
}
