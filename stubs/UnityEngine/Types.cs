// Stand-in for the Unity engine (UnityEngine): the small value types, attributes, assets, the
// animator and audio that the game's scripts call. Sounds and logs are printed, not played.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public static readonly Vector3 one	= new Vector3( 1f, 1f, 1f );

		public Vector3( float x, float y, float z )
		{
			this.x	= x;
			this.y	= y;
			this.z	= z;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log( object message )
		{
			System.Console.WriteLine( message );
		}

		public static void LogError( object message )
		{
			System.Console.WriteLine( "ERROR " + message );
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds( float seconds )
		{
			this.seconds	= seconds;
		}
	}

	[System.AttributeUsage( System.AttributeTargets.Field )]
	public class SerializeField : System.Attribute
	{
	}

	[System.AttributeUsage( System.AttributeTargets.Field )]
	public abstract class PropertyAttribute : System.Attribute
	{
	}

	public class GUIContent
	{
		/// <summary>
		/// Keeps neither argument here, while Unity's GUIContent holds them as its text and
		/// tooltip.
		/// </summary>
		public GUIContent( string text, string tooltip )
		{
		}
	}

	public class ScriptableObject : Object
	{
	}

	public class Animator : Behaviour
	{
		public string state	= "";

		/// <summary>
		/// Only records the name in state, while Unity's Animator.Play starts that animation state.
		/// </summary>
		public void Play( string stateName )
		{
			state	= stateName;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Debug.Log( "Sound: " + clip.name );
		}

		public void PlayOneShot( AudioClip oneShot )
		{
			Debug.Log( "Sound: " + oneShot.name );
		}
	}
}
