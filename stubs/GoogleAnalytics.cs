// Stand-in for the Google Analytics plug-in: prints each screen logged instead of sending it.
public class GoogleAnalytics
{
	public static readonly GoogleAnalytics instance	= new GoogleAnalytics();

	public void LogScreen( string title )
	{
		UnityEngine.Debug.Log( "Analytics: " + title );
	}
}
