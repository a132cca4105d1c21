// The destruction particles' placeholder: it ends itself after half a second, the way the engine's
// particle effect destroys itself when done.
using UnityEngine;

public class Particles : MonoBehaviour
{
	void Start() { Destroy( gameObject, 0.5f ); }
}
