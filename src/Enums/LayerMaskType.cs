namespace Holoville.TheHateCombinator.Enums
{
	/// <summary>
	/// Constants for the layerMask values
	/// </summary>
	public static class LayerMaskType
	{
		/// <summary>
		/// This is bit 10 of the mask, so 1 &lt;&lt; 10 = 1024, and it follows LayerId.GridIcons.
		/// </summary>
		public static int GridIcons = 1 << LayerId.GridIcons;
	}
}
