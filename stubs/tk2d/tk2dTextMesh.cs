// Stand-in for 2D Toolkit's text mesh: the text that was set shows once it is committed.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;

	/// <summary>The text on screen: the one set at the last Commit, null before any.</summary>
	public string shownText { get; private set; }

	public void Commit() { shownText = text; }
}
