// Stand-in for what the Unity engine does with no API: loads a scene, sends Awake, OnEnable,
// Start, Update and OnDisable, and steps coroutines, on a frame loop that runs on real time.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List< Transform > roots	= new List< Transform >();

		internal static bool loaded;

		private static readonly Stopwatch clock	= Stopwatch.StartNew();

		/// <summary>
		/// Drops the scene there was, builds the new one, then wakes every active object in it.
		/// </summary>
		public static void Load( System.Action build )
		{
			roots.Clear();
			loaded	= false;
			build();
			loaded	= true;
			roots.ToList().ForEach( a => Enable( a.gameObject ) );
		}

		/// <summary>
		/// Runs frames for that many seconds of real time.
		/// </summary>
		public static void Run( float seconds )
		{
			var last	= clock.Elapsed.TotalSeconds;
			var end		= last + seconds;
			while( clock.Elapsed.TotalSeconds < end )
			{
				System.Threading.Thread.Sleep( 15 );
				var now			= clock.Elapsed.TotalSeconds;
				Time.deltaTime	= (float)( now - last );
				last			= now;
				roots.ToList().ForEach( a => Tick( a.gameObject ) );
			}
		}

		private static void Tick( GameObject go )
		{
			foreach( var mb in go.components.OfType< MonoBehaviour >().ToList() )
			{
				if( !go.activeSelf || !mb.enabled ) continue;
				if( !mb.started )
				{
					mb.started	= true;
					Send( mb, "Start", null );
				}
				Send( mb, "Update", null );
				mb.StepCoroutines();
			}
			if( go.activeSelf ) go.transform.children.ToList().ForEach( a => Tick( a.gameObject ) );
		}

		internal static void Wake( MonoBehaviour mb )
		{
			if( !mb.awoken )
			{
				mb.awoken	= true;
				Send( mb, "Awake", null );
			}
			if( mb.enabled ) Send( mb, "OnEnable", null );
		}

		internal static void Enable( GameObject go )
		{
			if( !go.activeInHierarchy ) return;
			go.components.OfType< MonoBehaviour >().ToList().ForEach( Wake );
			go.transform.children.ToList().ForEach( a => Enable( a.gameObject ) );
		}

		internal static void Disable( GameObject go )
		{
			foreach( var mb in go.components.OfType< MonoBehaviour >().ToList() )
			{
				mb.coroutines.Clear();
				if( mb.enabled ) Send( mb, "OnDisable", null );
			}
			go.transform.children.Where( a => a.gameObject.activeSelf ).ToList().ForEach( a => Disable( a.gameObject ) );
		}

		/// <summary>
		/// Calls the named method, whatever its access, that takes the value (none when null),
		/// converted to its parameter. An exception it throws is logged, as Unity does.
		/// </summary>
		internal static bool Send( object target, string method, object value )
		{
			for( var type = target.GetType(); type != null; type = type.BaseType )
			{
				foreach( var m in type.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					var parameters	= m.GetParameters();
					if( m.Name != method || parameters.Length != ( value == null ? 0 : 1 ) ) continue;
					object[] args	= null;
					if( value != null )
					{
						try { args	= new[] { System.Convert.ChangeType( value, parameters[ 0 ].ParameterType, System.Globalization.CultureInfo.InvariantCulture ) }; }
						catch( System.SystemException ) { continue; }
					}
					try { m.Invoke( target, args ); }
					catch( TargetInvocationException e ) { Debug.LogError( e.InnerException ); }
					return true;
				}
			}
			return false;
		}
	}
}
