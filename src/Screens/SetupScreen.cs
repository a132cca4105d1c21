/*
 * Lets the player pick two of the TotIcons sprites before play. AnimateIn lays out one icon per
 * sprite id in a centred row and slides the panel in. Update raycasts each left press to toggle
 * icons and keeps at most the two newest. Continue is enabled only with exactly two picks.
 * Pressing it passes both sprite ids to ScoringSystem.SetMostHated, raises ShowHelpScreen, and
 * tweens the panel away before destroying it.
 */
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.TheHateCombinator.Data;
using Holoville.TheHateCombinator.Enums;
using Holoville.TheHateCombinator.EventSYS;
using Holoville.TheHateCombinator.EventSYS.Events;
using Holoville.TheHateCombinator.GridSYS;
using Holoville.TheHateCombinator.ScoringSYS;
using UnityEngine;

namespace Holoville.TheHateCombinator.Screens
{
	using HOTween = Holoville.HOTween.HOTween;
	public class SetupScreen : MonoBehaviour
	{
		#region Inspector
		public GridIcon setupIconPrefab;
		public HOtk2dButton continueButton;
		#endregion

		#region Local
		readonly List<GridIcon> _selectedIcons = new List<GridIcon>();
		static readonly Color _InactiveButtonCol = new Color( 1, 1, 1, 0.4f );
		static readonly Color _ActiveButtonCol = new Color( 1, 1, 1, 1 );
		Tweener _tween;
		Transform _fooTrans; // Used by properties and methods. Never access directly, but always as trans
		#endregion

		#region Public Properties
		/// <summary>
		/// Cached transform for faster access
		/// </summary>
		public Transform trans {
			get { if ( _fooTrans == null ) _fooTrans = transform; return _fooTrans; }
		}
		#endregion

		#region Unity Methods
		void Start()
		{
			continueButton.onClick = ButtonHandler;
			SetContinueButton( false );
		}

		void Update()
		{
			if ( Input.GetMouseButtonDown( 0 ) ) {
				// Find hit
				Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
				// Rays reach 150 units and test only the grid-icon layer; the first returned hit
				// that has an IconHitter is used.
				RaycastHit[] hits = Physics.RaycastAll( ray, 150, LayerMaskType.GridIcons );
				if (hits.Length == 0) return;
				GridIcon icon = null;
				foreach ( RaycastHit rh in hits ) {
					IconHitter hitter = rh.transform.GetComponent<IconHitter>();
					if ( hitter != null ) {
						icon = hitter.icon;
						break;
					}
				}
				// Select or deselect
				if ( icon != null ) {
					int iconIndex = _selectedIcons.IndexOf( icon );
					if ( iconIndex == -1 ) _selectedIcons.Add( icon );
					else _selectedIcons.RemoveAt( iconIndex );
					// An index of -1 means the icon was just added, so it is selected; otherwise
					// it was removed and is deselected.
					icon.Select( iconIndex == -1 );
					// Take care of more than 2 icons
					if ( _selectedIcons.Count > 2 ) {
						_selectedIcons[0].Select( false );
						_selectedIcons.RemoveAt( 0 );
					}
					SetContinueButton( _selectedIcons.Count == 2 );
				}
			}
		}

		void OnDestroy()
		{
			if ( _tween != null ) {
				_tween.Kill();
				_tween = null;
			}
		}
		#endregion

		#region Public Methods
		public void AnimateIn()
		{
			CreateSelectionIcons();
			_tween = HOTween.From( trans, 1, new TweenParms().Prop( "position", new PlugVector3Y( Screen.height ) ).Ease( EaseType.EaseOutQuart ) );
		}
		#endregion

		#region Methods
		// Create the available selection icons
		void CreateSelectionIcons()
		{
			// First time get targeted width of an icon
			GridIcon tmpIcon = ((GameObject) Instantiate( setupIconPrefab.gameObject )).GetComponent<GridIcon>();
			// A throwaway instance exists only to measure the icon width.
			float iconW = tmpIcon.width;

			// Calculate x of first icon according to container size
			// (taking into account total icons and icon size)
			float tmpTotW = Vars.TotIcons * iconW;
			// Centres the row on x = 0: with 12 icons of width 10, the total is 120, so the first
			// x is -60 + 5 = -55 and the last is 55.
			float firstIconX = -tmpTotW * 0.5f + iconW * 0.5f;
			Destroy( tmpIcon.gameObject );

			for ( int i = 0; i < Vars.TotIcons; i++ ) {
				GridIcon icon = ((GameObject) Instantiate( setupIconPrefab.gameObject )).GetComponent<GridIcon>();
				icon.trans.parent = trans;
				Vector3 pos = icon.trans.position;
				pos.x = firstIconX + iconW * i;
				pos.y = 30;
				icon.trans.position = pos;
				// The sprite id equals the loop index, so the icons show ids 0 to TotIcons - 1 in
				// order.
				icon.spriteId = i;
			}
		}

		void SetContinueButton( bool isActive )
		{
			continueButton.isActive = isActive;
			continueButton.sprite.color = isActive ? _ActiveButtonCol : _InactiveButtonCol;
		}

		void Destroy()
		{
			_tween = HOTween.To( trans, 0.5f, new TweenParms().Prop( "position", new PlugVector3Y( Screen.height ) ).Ease( EaseType.EaseInQuad ).OnComplete( () => Destroy(gameObject) ) );
		}
		#endregion

		#region EventMethods
		void ButtonHandler( HOtk2dButtonEvent e )
		{
			// Relies on the button being active only when exactly two icons are selected.
			ScoringSystem.SetMostHated( _selectedIcons[0].spriteId, _selectedIcons[1].spriteId );
			// Show help screen
			EventSystem.OnMainAction( new BasicEvent( EType.ShowHelpScreen ) );
			Destroy();
		}
		#endregion
	}
}
