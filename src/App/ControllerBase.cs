/*
 * A generic base for controllers that only passes its type on to Core.Singleton and adds nothing.
 */
using UnityEngine;

namespace App
{
	public abstract class ControllerBase< T > : Core.Singleton< T >
		where T : MonoBehaviour
	{
	}
}
