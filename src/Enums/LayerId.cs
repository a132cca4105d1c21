namespace Holoville.TheHateCombinator.Enums
{
	/// <summary>
	/// The layer ids that must have the same ids used in the Physics manager
	/// </summary>
	public static class LayerId
	{
		/// <summary>
		/// This must match the layer index set in the editor, since LayerMaskType shifts by it.
		/// </summary>
		public const int GridIcons = 10;
	}
}
