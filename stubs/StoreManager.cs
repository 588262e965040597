// Stand-in for the store's billing plug-in: prints what was asked and answers unpaid. Only a
// test's own code may set paid.
using UnityEngine;

public class StoreManager : Core.Singleton< StoreManager >
{
	public bool paid;

	public void Check( System.Action< bool > result )
	{
		Debug.Log( "Store: check" );
		result( paid );
	}

	public void Purchase( string productId, System.Action< bool > result )
	{
		Debug.Log( "Store: purchase " + productId + ( paid ? " paid" : " unpaid" ) );
		result( paid );
	}
}
