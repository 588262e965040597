/*
 * A list of texts looked up by key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace App.Data
{
	public class TextData : ScriptableObject
	{
		[System.Serializable]
		public class Text
		{
			public string key;
			public string text;
		}
		
		public List< Text >	list;
		
		public string GetText( string key )
		{
			// The first entry with the key wins; for a missing key, Find gives null and reading
			// text throws NullReferenceException.
			return list.Find( a => a.key == key ).text;
		}
	}
}
