// Stand-in for the Unity engine: random numbers. RANDOM_SEED, when set, seeds them so that a run
// can be repeated.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random _rnd = int.TryParse( Environment.GetEnvironmentVariable( "RANDOM_SEED" ), out int seed )
			? new System.Random( seed ) : new System.Random();

		/// <summary>An int from min up to max, max excluded.</summary>
		public static int Range( int min, int max ) { return _rnd.Next( min, max ); }
	}
}
