// Stand-in for the Unity engine: a scene object holding a Transform and its components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public int layer { get; set; }
		public Transform transform { get; private set; }
		internal bool activeSelf;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>A new object is live and active in the scene, with its Transform.</summary>
		public GameObject( string name )
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add( transform );
			Engine.gameObjects.Add( this );
		}

		public T AddComponent<T>() where T : Component
		{
			Component c = AddComponentUnawake( typeof( T ) );
			WakeIfActive();
			return (T)c;
		}

		internal Component AddComponentUnawake( Type type )
		{
			var c = (Component)Activator.CreateInstance( type, true );
			c.gameObject = this;
			components.Add( c );
			if ( c is MonoBehaviour mb ) Engine.behaviours.Add( mb );
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach ( Component c in components ) if ( !c.destroyed && c is T found ) return found;
			return null;
		}

		/// <summary>Components that become active in the hierarchy for the first time wake.</summary>
		public void SetActive( bool value )
		{
			activeSelf = value;
			WakeIfActive();
		}

		internal void WakeIfActive()
		{
			if ( Engine.building || !activeInHierarchy ) return;
			foreach ( Component c in components.ToArray() ) if ( c is MonoBehaviour mb ) mb.Wake();
			foreach ( Transform child in transform.children.ToArray() ) child.gameObject.WakeIfActive();
		}
	}
}
