/*
 * Sets a transform's local scale from three floats in one call.
 */
using UnityEngine;

namespace Core.Extend
{
	public static class TransformExtension
	{
		public static void SetLocalScale( this Transform trans, float x, float y, float z )
		{
			trans.localScale	= new Vector3( x, y, z );
		}
	}
}
