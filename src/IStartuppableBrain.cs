namespace Holoville.TheHateCombinator
{
	/// <summary>
	/// Use it with all brains that implement the Startup function
	/// (basically all brains that are Unity singletons that use DontDestroyOnLoad,
	/// so they're spawned only once).
	/// </summary>
	public interface IStartuppableBrain
	{
		/// <summary>
		/// GameplayBrain implements IStartuppableBrain; its Startup runs after all singletons
		/// exist.
		/// </summary>
		void Startup();
	}
}
