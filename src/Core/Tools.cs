/*
 * Small helpers that copy a prefab under a parent, run an action after a wait inside a coroutine,
 * and draw a random int from one shared generator.
 */
using System.Collections;
using UnityEngine;

namespace Core
{
	public static class Tools
	{
		public static GameObject CreateObject( GameObject prefab, GameObject parent )
		{
			var go	= Object.Instantiate( prefab );
			go.transform.parent	= parent.transform;
			return go;
		}
		
		public static class Coroutine
		{
			public static IEnumerator Delay( float seconds, System.Action action )
			{
				yield return new WaitForSeconds( seconds );
				// The action runs only if the coroutine is still being stepped after the wait;
				// stopping it earlier skips the action.
				action();
			}
		}
		
		public static class Random
		{
			private static readonly System.Random random	= new System.Random();
			
			/// <summary>
			/// 0 to max - 1.
			/// </summary>
			public static int Int( int max )
			{
				// A max of 0 gives 0, and a negative max throws ArgumentOutOfRangeException.
				return random.Next( max );
			}
		}
	}
}
