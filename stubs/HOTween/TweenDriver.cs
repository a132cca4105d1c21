// Stand-in for HOTween: the hidden object whose Update moves every running tween; a level load
// destroys it with the scene, and the next tween makes a new one.
using UnityEngine;

namespace Holoville.HOTween.Core
{
	internal class TweenDriver : MonoBehaviour
	{
		void Update() { HOTween.Update( Time.deltaTime ); }
		void OnDestroy() { HOTween.Clear(); }
	}
}
