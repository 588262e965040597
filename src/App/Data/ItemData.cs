/*
 * Holds the shop's goods in three lists, each entry with a cost and a count; type None marks plain
 * goods, and the other types mark a summon.
 */
using System.Collections.Generic;
using UnityEngine;

namespace App.Data
{
	public class ItemData : ScriptableObject
	{
		public enum Kind
		{
			Can,
			Fish,
			Item
		}
		
		public enum Type
		{
			None,
			EnemySummon,
			EnemySummonGroup,
			CatSummon
		}
		
		[System.Serializable]
		public class Item
		{
			public int	id;
			public Kind	kind;
			public Type	type;
			public int	cost;
			public int	num;
		}
		
		public List< Item >	canList;
		public List< Item >	fishList;
		public List< Item >	itemList;
	}
}
