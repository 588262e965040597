namespace App
{
	public static class TimeManager
	{
		public static readonly System.TimeSpan	seconds	= System.TimeSpan.FromSeconds( 1 );
		
		public static System.DateTime now	{ get { return System.DateTime.Now; } }
		
		/// <summary>
		/// Now in epoch seconds, the unit that Archive keeps.
		/// </summary>
		public static double nowTime	{ get { return System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0; } }
	}
}
