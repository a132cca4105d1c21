// Stand-in for the Unity engine's player loop: the start registers its scenes here and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
		}

		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static int? pendingLevel;
		/// <summary>While a scene is built nothing wakes; the whole scene wakes once it exists.</summary>
		internal static bool building;
		static readonly Dictionary<int, Action> _scenes = new Dictionary<int, Action>();
		static readonly List<KeyValuePair<Object, float>> _destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Routine> _routines = new List<Routine>();
		static float _time;

		/// <summary>Registers the code that builds a scene, under its index in the build order.</summary>
		public static void RegisterScene( int index, Action build ) { _scenes[index] = build; }

		/// <summary>Destroys every scene object at once and builds the scene registered under the index.</summary>
		public static void LoadScene( int index )
		{
			foreach ( GameObject go in gameObjects.ToArray() ) {
				if ( go.transform.parent == null ) DestroyNow( go );
			}
			Application.loadedLevel = index;
			building = true;
			_scenes[index]();
			building = false;
			foreach ( GameObject go in gameObjects.ToArray() ) {
				if ( go.transform.parent == null ) go.WakeIfActive();
			}
		}

		/// <summary>
		/// One frame: pending Starts, then Updates in creation order, then coroutines, then the
		/// destroys that are due and a pending level load.
		/// </summary>
		public static void Step( float deltaTime )
		{
			Time.deltaTime = deltaTime;
			_time += deltaTime;
			for ( MonoBehaviour next = NextToStart(); next != null; next = NextToStart() ) {
				next.started = true;
				next.Call( "Start" );
			}
			foreach ( MonoBehaviour mb in behaviours.ToArray() ) {
				if ( mb.started && !mb.going && mb.gameObject.activeInHierarchy ) mb.Call( "Update" );
			}
			foreach ( Routine r in _routines.ToArray() ) {
				if ( r.owner.going ) _routines.Remove( r );
				else if ( r.resumeAt <= _time ) Resume( r );
			}
			for ( int i = 0; i < _destroys.Count; i++ ) {
				if ( _destroys[i].Value > _time ) continue;
				Object obj = _destroys[i].Key;
				_destroys.RemoveAt( i-- );
				DestroyNow( obj );
			}
			if ( pendingLevel.HasValue ) {
				int level = pendingLevel.Value;
				pendingLevel = null;
				LoadScene( level );
			}
		}

		static MonoBehaviour NextToStart()
		{
			foreach ( MonoBehaviour mb in behaviours ) {
				if ( mb.awake && !mb.started && !mb.going && mb.gameObject.activeInHierarchy ) return mb;
			}
			return null;
		}

		internal static void StartCoroutine( MonoBehaviour owner, IEnumerator steps )
		{
			var r = new Routine { owner = owner, steps = steps };
			_routines.Add( r );
			Resume( r );
		}

		static void Resume( Routine r )
		{
			if ( !r.steps.MoveNext() ) {
				_routines.Remove( r );
				return;
			}
			var wait = r.steps.Current as WaitForSeconds;
			r.resumeAt = _time + (wait != null ? wait.seconds : 0.0001f);
		}

		internal static void QueueDestroy( Object obj, float delay )
		{
			_destroys.Add( new KeyValuePair<Object, float>( obj, _time + delay ) );
		}

		/// <summary>A GameObject goes with its children; OnDestroy runs once for each component that woke.</summary>
		static void DestroyNow( Object obj )
		{
			if ( obj.going ) return;
			obj.going = true;
			if ( obj is GameObject go ) {
				foreach ( Transform child in go.transform.children.ToArray() ) DestroyNow( child.gameObject );
				foreach ( Component c in go.components.ToArray() ) DestroyNow( c );
				go.transform.SetParentLocal( null );
				gameObjects.Remove( go );
			} else if ( obj is Component c ) {
				if ( c is MonoBehaviour mb ) {
					if ( mb.awake ) mb.Call( "OnDestroy" );
					behaviours.Remove( mb );
				}
				c.gameObject.components.Remove( c );
			}
			obj.destroyed = true;
		}
	}
}
