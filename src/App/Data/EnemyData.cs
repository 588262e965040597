/*
 * The table of enemies by id, level and name, which EnemySummonList searches by Id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace App.Data
{
	public class EnemyData : ScriptableObject
	{
		[System.Serializable]
		public class Enemy
		{
			public int		Id;
			public int		Level;
			public string	Name;
		}
		
		public List< Enemy >	EnemyList;
	}
}
