/*
 * Registers two product IDs with the store plugin and names this object as the target for its
 * callbacks. On a successful purchase it unlocks the matching challenge group and turns ads off.
 * PurchaseItem requests a product only after the product list has loaded; otherwise it restarts
 * the store.
 */
using UnityEngine;

public class StoreController : MonoBehaviour
{
	private string[] ids = { "com.zensazo_entertainment.worldcupfootball2014.unlockchallangeclassic", "com.zensazo_entertainment.worldcupfootball2014.unlockchallangemusic" };
	
	bool productsLoaded;
	
	void Awake()
    {
		for(int i=0; i<ids.Length; i++)
		{
			StoreBinding.AddItemID( ids[i] );
		}
		
		StoreBinding.SetAppstoreCallbackHandler( this.gameObject.name );
		
        // start the storekit listener
        StoreBinding.StartStore();
		
		Debug.Log("[SC] Store initialized");
    }

    #region from StoreKit.StoreKitManager
	void LoadedProducts()
	{
		Debug.Log("[SC] LoadedProducts");
		
		productsLoaded = true;
	}
	
	void TransactionSuccessful( string id ) 
	{
		Debug.Log("[SC] TransactionSuccessful = " + id);
		
		// Index 0 maps to challenge group 1 and index 1 to group 2. Any successful purchase, even
		// one with an unknown ID, saves the no-ads flag and removes the banner.
		if(id.Equals(ids[0]))
		{
			Global.UnlockedChallenge( 1 );
			SaveNoAds();
		}
		else if(id.Equals(ids[1]))
		{
			Global.UnlockedChallenge( 2 );
			SaveNoAds();
		}
		else
		{
			SaveNoAds();	
		}
		
		AdsHandler.RemoveBannerFromView();
	}
	
	void SaveNoAds()
	{
		PlayerPrefs.SetString( "NoAds", "true" );
		Global.noAds = true;
		Debug.Log( "#### NO ADS SAVED: string[ true ], bool[ " + Global.noAds + " ]");
		PlayerPrefs.Save();
	}
	
	void TransactionCancelled( string id ) 
	{
		
	}
	
	void RequestedItemNotFound( string id )
	{
		
	}
	
	void LoadingProducts()
	{
		
	}
	
	void UserCantMakePayments()
	{
		
	}
	#endregion
	
	#region Public methods
	public void PurchaseItem(int num)
	{
		if(productsLoaded) 
		{
			Debug.Log("[SC] Purchase item = " + ids[num]);
			StoreBinding.RequestItem (ids[num]);
		}
		else 
		{
			StoreBinding.StartStore();
		}
	}
	#endregion
}
