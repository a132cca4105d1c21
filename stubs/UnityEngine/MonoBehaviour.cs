// Stand-in for the Unity engine: a script, whose Awake, Start, Update and OnDestroy the engine
// finds by name, private ones included, and runs.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool awake, started;

		public void StartCoroutine( IEnumerator routine ) { Engine.StartCoroutine( this, routine ); }

		internal void Wake()
		{
			if ( awake || destroyed ) return;
			awake = true;
			Call( "Awake" );
		}

		internal void Call( string method )
		{
			for ( Type t = GetType(); t != typeof( MonoBehaviour ); t = t.BaseType ) {
				MethodInfo m = t.GetMethod( method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null );
				if ( m != null ) {
					m.Invoke( this, BindingFlags.DoNotWrapExceptions, null, null, null );
					return;
				}
			}
		}
	}
}
