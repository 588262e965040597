/*
 * Plays a short pop on a sprite, stepping its scale to 1.1, 1.2, 1.3 and 1.4 every 0.05 seconds
 * before snapping back to 1; Stop halts it and resets the scale.
 */
using System.Collections;
using UnityEngine;
using Core.Extend;

namespace App
{
	public class ItemUpAnime : MonoBehaviour
	{
		[SerializeField]
		private Transform	sprite;
		
		public void Play()
		{
			StartCoroutine( _Play() );
		}
		
		private IEnumerator _Play()
		{
			// Resetting first means a new Play starts from normal size.
			SetLocalScale( sprite, 1f );
			
			for( var i = 0; i < 4; i++ )
			{
				var scale	= 1f + ( 0.1f * ( i + 1 ) );
				
				SetLocalScale( sprite, scale );
				
				yield return new WaitForSeconds( 0.05f );
			}
			
			SetLocalScale( sprite, 1f );
		}
		
		private void SetLocalScale( Transform trans, float scale )
		{
			trans.SetLocalScale( scale, scale, scale );
		}
		
		public void Stop()
		{
			StopAllCoroutines();
			SetLocalScale( sprite, 1f );
		}
	}
}
