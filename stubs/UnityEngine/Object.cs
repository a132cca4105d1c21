// Stand-in for the Unity engine: the base of everything the engine creates, copies and destroys.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>Set once Destroy has been asked for, so a second request is harmless.</summary>
		internal bool going;
		/// <summary>Set at the end of the frame of the destruction; from then on the object equals null.</summary>
		internal bool destroyed;

		#region Equality
		public static bool operator ==( Object a, Object b )
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if ( aNull || bNull ) return aNull && bNull;
			return ReferenceEquals( a, b );
		}

		public static bool operator !=( Object a, Object b ) { return !(a == b); }
		public override bool Equals( object o ) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		#endregion

		#region Instantiate
		public static Object Instantiate( Object original )
		{
			Transform t = ((GameObject)original).transform;
			return Instantiate( original, t.position, t.rotation );
		}

		/// <summary>
		/// Copies the GameObject with its children and components as a new root; serialized fields
		/// that point inside the original's hierarchy are pointed at the copies, and the copy wakes
		/// once it exists whole.
		/// </summary>
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyHierarchy( (GameObject)original, null, map );
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach ( KeyValuePair<Object, Object> pair in map ) {
				if ( pair.Key is Component && !(pair.Key is Transform) ) CopyFields( pair.Key, pair.Value, map );
			}
			copy.WakeIfActive();
			return copy;
		}

		static GameObject CopyHierarchy( GameObject original, Transform parent, Dictionary<Object, Object> map )
		{
			var copy = new GameObject( original.name ) { layer = original.layer };
			copy.activeSelf = original.activeSelf;
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.SetParentLocal( parent );
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach ( Component c in original.components ) {
				if ( c is Transform ) continue;
				Component cc = copy.AddComponentUnawake( c.GetType() );
				map[c] = cc;
			}
			foreach ( Transform child in original.transform.children ) CopyHierarchy( child.gameObject, copy.transform, map );
			return copy;
		}

		static void CopyFields( Object from, Object to, Dictionary<Object, Object> map )
		{
			foreach ( FieldInfo f in from.GetType().GetFields( BindingFlags.Instance | BindingFlags.Public ) ) {
				if ( f.IsDefined( typeof( NonSerializedAttribute ), false ) || typeof( Delegate ).IsAssignableFrom( f.FieldType ) ) continue;
				object v = f.GetValue( from );
				Object inside;
				if ( v is Object o && map.TryGetValue( o, out inside ) ) v = inside;
				f.SetValue( to, v );
			}
		}
		#endregion

		#region Destroy and find
		public static void Destroy( Object obj ) { Destroy( obj, 0 ); }

		/// <summary>Destroys at the end of the frame, or once the delay has passed.</summary>
		public static void Destroy( Object obj, float t )
		{
			if ( obj == null || obj.going ) return;
			Engine.QueueDestroy( obj, t );
		}

		/// <summary>The live instances of the type, and of its subclasses, on objects active in the hierarchy.</summary>
		public static Object[] FindObjectsOfType( Type type )
		{
			var found = new List<Object>();
			foreach ( GameObject go in Engine.gameObjects ) {
				if ( !go.activeInHierarchy ) continue;
				foreach ( Component c in go.components ) if ( type.IsInstanceOfType( c ) ) found.Add( c );
			}
			Array arr = Array.CreateInstance( type, found.Count );
			for ( int i = 0; i < found.Count; i++ ) arr.SetValue( found[i], i );
			return (Object[])arr;
		}
		#endregion
	}
}
