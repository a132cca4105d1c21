// Stand-in for HOtk2dButton: a 2D Toolkit sprite button, on a GameObject that also holds a
// tk2dSprite and a BoxCollider. A press on it selects it; its release clicks it when still over it,
// and deselects it elsewhere.
using UnityEngine;

public class HOtk2dButton : MonoBehaviour
{
	public delegate void Handler( HOtk2dButtonEvent e );

	public bool isActive = true;
	public Handler onClick;
	public Handler onSelect;
	public Handler onDeselect;

	bool _pressed;
	Transform _fooTrans;
	tk2dSprite _fooSprite;

	public Transform trans {
		get { if ( _fooTrans == null ) _fooTrans = transform; return _fooTrans; }
	}

	public tk2dSprite sprite {
		get { if ( _fooSprite == null ) _fooSprite = GetComponent<tk2dSprite>(); return _fooSprite; }
	}

	void Update()
	{
		if ( !isActive ) {
			_pressed = false;
			return;
		}
		if ( Input.GetMouseButtonDown( 0 ) && IsUnderMouse() ) {
			_pressed = true;
			Send( onSelect, HOtk2dButtonEventType.Select );
		} else if ( _pressed && Input.GetMouseButtonUp( 0 ) ) {
			_pressed = false;
			if ( IsUnderMouse() ) Send( onClick, HOtk2dButtonEventType.Click );
			else Send( onDeselect, HOtk2dButtonEventType.Deselect );
		}
	}

	bool IsUnderMouse()
	{
		foreach ( RaycastHit hit in Physics.RaycastAll( Camera.main.ScreenPointToRay( Input.mousePosition ), float.PositiveInfinity, -1 ) ) {
			if ( hit.transform == trans ) return true;
		}
		return false;
	}

	void Send( Handler handler, HOtk2dButtonEventType type )
	{
		if ( handler != null ) handler( new HOtk2dButtonEvent( type, this ) );
	}
}
