// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members that the
// game's scripts and the example call. The example does the engine's part: it builds the scene,
// runs the frames (Awake, Start, Update, OnCollisionEnter through SendMessage), moves the
// Rigidbodies and passes on the player's input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private bool m_bDestroyed;

		// "if( obj )" holds while the object is not destroyed.
		public static implicit operator bool( Object obj )
		{
			return (object)obj != null && obj.m_bDestroyed == false;
		}

		public static void Destroy( Object obj )
		{
			obj.m_bDestroyed = true;
			// Removed at once, whereas Unity destroys at the end of the frame.
			GameObject.sceneObjects.Remove( obj as GameObject );
		}

		// A copy of the prefab, with copies of its components, in the scene at that position.
		public static T Instantiate<T>( T original, Vector3 position, Quaternion rotation ) where T : Object
		{
			// Unlike Unity, the copy gets no Awake here, and it starts active whatever the
			// prefab's state.
			GameObject prefab = original as GameObject;
			GameObject copy = new GameObject( prefab.name );
			copy.tag = prefab.tag;
			copy.transform.localPosition = position;
			foreach( Component component in prefab.m_Components )
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.m_Components.Add( clone );
			}
			return copy as T;
		}
	}

	public class GameObject : Object
	{
		// The scene's objects in the order they were made; a prefab is taken out by the host.
		public static readonly List<GameObject> sceneObjects = new List<GameObject>();

		internal readonly List<Component> m_Components = new List<Component>();

		public string name;
		public string tag;
		public readonly Transform transform = new Transform();
		private bool m_bActive = true;

		public GameObject( string name )
		{
			this.name = name;
			transform.gameObject = this;
			sceneObjects.Add( this );
		}

		public bool activeSelf
		{
			get { return m_bActive; }
		}

		public void SetActive( bool value )
		{
			m_bActive = value;
		}

		public T GetComponent<T>()
		{
			foreach( Component component in m_Components )
			{
				if( component is T found )
				{
					return found;
				}
			}
			return default( T );
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add( component );
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag( string tag )
		{
			return sceneObjects.FindAll( obj => obj.m_bActive && obj.tag == tag ).ToArray();
		}

		// Calls the method of that name, private or public, on each component that has it.
		public void SendMessage( string methodName, object value = null )
		{
			foreach( Component component in m_Components.ToArray() )
			{
				MethodInfo method = component.GetType().GetMethod( methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
				if( method != null )
				{
					method.Invoke( component, method.GetParameters().Length == 0 ? null : new object[] { value } );
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public string name
		{
			get { return gameObject.name; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;

		// Rotation is not modelled: every object faces +z.
		public Vector3 forward
		{
			get { return new Vector3( 0.0f, 0.0f, 1.0f ); }
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2( float x, float y )
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3( float x, float y ) : this( x, y, 0.0f )
		{
		}

		public Vector3( float x, float y, float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *( Vector3 v, float f )
		{
			return new Vector3( v.x * f, v.y * f, v.z * f );
		}

		public static Vector3 operator -( Vector3 v )
		{
			return new Vector3( -v.x, -v.y, -v.z );
		}

		public static Vector3 operator +( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z );
		}

		public static implicit operator Vector2( Vector3 v )
		{
			return new Vector2( v.x, v.y );
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion( float x, float y, float z, float w )
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color( float r, float g, float b ) : this( r, g, b, 1.0f )
		{
		}

		public Color( float r, float g, float b, float a )
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Max( float a, float b )
		{
			return Math.Max( a, b );
		}
	}

	public static class Random
	{
		private static System.Random s_Random = new System.Random();

		public static void InitState( int seed )
		{
			s_Random = new System.Random( seed );
		}

		// max is excluded.
		public static int Range( int min, int max )
		{
			return s_Random.Next( min, max );
		}

		// max is included.
		public static float Range( float min, float max )
		{
			return min + (float)( s_Random.NextDouble() * ( max - min ) );
		}
	}

	public static class Time
	{
		public static float timeScale = 1.0f;

		// A frame lasts 1/60 s.
		public static float deltaTime
		{
			get { return timeScale / 60.0f; }
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public static class Input
	{
		// Both set by the host: the pointer, and the key that is down in this frame.
		public static Vector3 mousePosition;
		public static KeyCode keyDownThisFrame;

		public static bool GetKeyDown( KeyCode key )
		{
			return key == keyDownThisFrame;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main;

		/// <summary>
		/// Returns the position unchanged, while Unity converts it through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint( Vector3 position )
		{
			return position;
		}
	}

	public enum RuntimePlatform
	{
		Android = 11,
	}

	public static class Application
	{
		public static int targetFrameRate;

		// The host listens for Quit.
		public static event Action quitting;

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static void Quit()
		{
			quitting?.Invoke();
		}
	}

	public static class Debug
	{
		public static void Log( object message )
		{
			Console.WriteLine( message );
		}

		public static void LogWarning( object message )
		{
			Console.WriteLine( "Warning: " + message );
		}

		public static void LogError( object message )
		{
			Console.WriteLine( "Error: " + message );
		}
	}

	// Kept in a file whose path the host sets, a "key<TAB>value" line each.
	public static class PlayerPrefs
	{
		private static string s_Path;
		private static Dictionary<string, string> s_Values = new Dictionary<string, string>();

		public static string path
		{
			get { return s_Path; }
			set
			{
				s_Path = value;
				s_Values = new Dictionary<string, string>();
				if( File.Exists( value ) )
				{
					foreach( string line in File.ReadAllLines( value ) )
					{
						string[] pair = line.Split( '\t' );
						s_Values[pair[0]] = pair[1];
					}
				}
			}
		}

		public static void SetString( string key, string value )
		{
			s_Values[key] = value;
			Save();
		}

		public static string GetString( string key )
		{
			string value;
			return s_Values.TryGetValue( key, out value ) ? value : "";
		}

		public static bool HasKey( string key )
		{
			return s_Values.ContainsKey( key );
		}

		public static void DeleteKey( string key )
		{
			s_Values.Remove( key );
			Save();
		}

		private static void Save()
		{
			List<string> lines = new List<string>();
			foreach( KeyValuePair<string, string> pair in s_Values )
			{
				lines.Add( pair.Key + "\t" + pair.Value );
			}
			File.WriteAllLines( s_Path, lines );
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play()
		{
			Debug.Log( name + " Play" );
		}

		public void Pause()
		{
			Debug.Log( name + " Pause" );
		}

		public void Stop()
		{
			Debug.Log( name + " Stop" );
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Material
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject;

		public Collision( GameObject other )
		{
			gameObject = other;
			collider = other.GetComponent<Collider>();
		}
	}
}
