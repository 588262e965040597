/*
 * Maps each shop item id to its Android store product id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace App.Data
{
	public class StoreData : ScriptableObject
	{
		[System.Serializable]
		public class Item
		{
			public int		id;
			public string	androidProductId;
		}
		
		public List< Item >	itemList;
	}
}
