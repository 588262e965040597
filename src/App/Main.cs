/*
 * Switches screens by turning roots on and off: GameStartEvent leaves the title for the map,
 * OpenMapEvent leaves the shop for the map, and Start adds one to the saved boot count.
 */
using UnityEngine;
using App.Archive;

namespace App
{
	public class Main : Core.Singleton< Main >
	{
		public bool pause;
		
		[SerializeField]
		private GameObject	title;
		
		[SerializeField]
		private GameObject	map;
		
		[SerializeField]
		private GameObject	shop;
		
		private void Start()
		{
			Setting.BootCount++;
		}
		
		public void GameStartEvent()
		{
			title.SetActive( false );
			map.SetActive( true );
		}
		
		public void OpenMapEvent()
		{
			shop.SetActive( false );
			map.SetActive( true );
		}
	}
}
