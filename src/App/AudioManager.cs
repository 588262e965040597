/*
 * Plays the game's sounds from clips set in the scene. SE plays effects with PlayOneShot, which
 * leaves the source's clip alone, while BGM makes a clip the source's own and restarts it, so a
 * new track replaces the last one. In the example scene both groups share one AudioSource.
 */
using UnityEngine;

namespace App
{
	public class AudioManager : Core.Singleton< AudioManager >
	{
		[System.Serializable]
		public class SE
		{
			[SerializeField]
			private AudioSource	source;
			
			[SerializeField]
			private AudioClip	enemyCountdown;
			
			[SerializeField]
			private AudioClip	enemyStatus;
			
			public void EnemyCountdown()
			{
				source.PlayOneShot( enemyCountdown );
			}
			
			public void EnemyStatus()
			{
				source.PlayOneShot( enemyStatus );
			}
		}
		
		[System.Serializable]
		public class BGM
		{
			[SerializeField]
			private AudioSource	source;
			
			[SerializeField]
			private AudioClip	mapAndArea;
			
			[SerializeField]
			private AudioClip	enemyAdvent;
			
			public void MapAndArea()
			{
				Play( mapAndArea );
			}
			
			public void EnemyAdvent()
			{
				Play( enemyAdvent );
			}
			
			private void Play( AudioClip clip )
			{
				source.clip	= clip;
				source.Play();
			}
		}
		
		public SE	se;
		
		public BGM	bgm;
	}
}
