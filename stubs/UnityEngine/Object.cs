// Stand-in for the Unity engine (UnityEngine): objects, components and the scene tree, with only
// the members that the game's scripts and the start call. Not the engine; see Engine.cs for the
// frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies the object with its children and components; references inside the copy point
		/// into the copy.
		/// </summary>
		public static T Instantiate< T >( T original ) where T : Object
		{
			var map		= new Dictionary< Object, Object >();
			var copy	= Copy( ( original as Component )?.gameObject ?? original as GameObject, map );
			copy.name	+= "(Clone)";
			foreach( var c in map.Values )
			{
				for( var t = c.GetType(); t != typeof( Object ); t = t.BaseType )
				{
					foreach( var f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					{
						if( f.GetValue( c ) is Object o && map.TryGetValue( o, out var mapped ) )
						{
							f.SetValue( c, mapped );
						}
					}
				}
			}
			Engine.Enable( copy );
			return (T)map[ original ];
		}

		private static GameObject Copy( GameObject original, Dictionary< Object, Object > map )
		{
			var copy	= new GameObject( original.name );
			copy.activeSelf				= original.activeSelf;
			copy.transform.localScale	= original.transform.localScale;
			map[ original ]				= copy;
			map[ original.transform ]	= copy.transform;
			foreach( var c in original.components )
			{
				if( c is Transform ) continue;
				var clone			= (Component)c.MemberwiseClone();
				clone.gameObject	= copy;
				if( clone is MonoBehaviour mb )
				{
					mb.awoken		= mb.started = false;
					mb.coroutines	= new List< IEnumerator >();
				}
				copy.components.Add( clone );
				map[ c ]	= clone;
			}
			foreach( var child in original.transform.children )
			{
				Copy( child.gameObject, map ).transform.parent	= copy.transform;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent< T >() { return gameObject.GetComponent< T >(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so turning it off or on sends no OnDisable or OnEnable, unlike
		/// Unity, where setting enabled does.
		/// </summary>
		public bool enabled	= true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal List< IEnumerator > coroutines	= new List< IEnumerator >();

		public void StartCoroutine( IEnumerator routine )
		{
			if( Step( routine ) ) coroutines.Add( routine );
		}

		public void StopAllCoroutines()
		{
			coroutines.Clear();
		}

		internal void StepCoroutines()
		{
			foreach( var routine in coroutines.ToArray() )
			{
				if( coroutines.Contains( routine ) && !Step( routine ) ) coroutines.Remove( routine );
			}
		}

		private static bool Step( IEnumerator routine )
		{
			if( routine.Current is WaitForSeconds wait && ( wait.seconds -= Time.deltaTime ) > 0f ) return true;
			return routine.MoveNext();
		}
	}

	public class Transform : Component
	{
		public Vector3 localScale	= Vector3.one;

		internal readonly List< Transform > children	= new List< Transform >();

		private Transform _parent;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				( _parent == null ? Engine.roots : _parent.children ).Remove( this );
				_parent	= value;
				( value == null ? Engine.roots : value.children ).Add( this );
			}
		}
	}

	public class GameObject : Object
	{
		public bool activeSelf { get; internal set; }	= true;

		public readonly Transform transform;

		internal readonly List< Component > components	= new List< Component >();

		public GameObject( string name )
		{
			this.name	= name;
			transform	= AddComponent< Transform >();
			Engine.roots.Add( transform );
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
		}

		public void SetActive( bool value )
		{
			var before	= activeInHierarchy;
			activeSelf	= value;
			if( Engine.loaded && before != activeInHierarchy )
			{
				if( value ) Engine.Enable( this ); else Engine.Disable( this );
			}
		}

		public T AddComponent< T >() where T : Component
		{
			var component			= (T)System.Activator.CreateInstance( typeof( T ), true );
			component.gameObject	= this;
			components.Add( component );
			if( component is MonoBehaviour mb && Engine.loaded && activeInHierarchy ) Engine.Wake( mb );
			return component;
		}

		public T GetComponent< T >()
		{
			return (T)(object)GetComponent( typeof( T ) );
		}

		public Component GetComponent( System.Type type )
		{
			return components.Find( type.IsInstanceOfType );
		}

		public void SendMessage( string methodName, object value )
		{
			var received	= false;
			foreach( var c in components.ToArray() )
			{
				received	|= Engine.Send( c, methodName, value );
			}
			if( !received ) Debug.LogError( "SendMessage " + methodName + " has no receiver!" );
		}

		/// <summary>
		/// Only walks a path from the roots, where a number picks a child by index, and finds
		/// inactive objects too; Unity's Find returns only active objects and, for a name without a
		/// slash, searches the whole scene.
		/// </summary>
		public static GameObject Find( string path )
		{
			var list	= Engine.roots;
			Transform found	= null;
			foreach( var part in path.Split( '/' ) )
			{
				found	= int.TryParse( part, out var index ) && index < list.Count ? list[ index ] : list.Find( a => a.gameObject.name == part );
				if( found == null ) return null;
				list	= found.children;
			}
			return found?.gameObject;
		}
	}
}
