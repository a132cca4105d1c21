/*
 * Builds and runs a grid of icon GameObjects through static state: CreateGrid instantiates a
 * rows-by-columns array of icons with arrow buttons around its edges, and ClearGrid tears
 * everything down by destroying one container object. ManageInput raycasts for the icon under the
 * mouse. On hover it highlights that icon, or its whole row or column when a destroy mode armed by
 * PrepareToDestroyRow/Column is active, and on a press it destroys the matching group, row or
 * column. After any destruction RefillGrid drops the surviving icons into the holes and spawns new
 * random ones from above, while arrow clicks instead rotate a row or column by one cell, wrapping
 * the outgoing icon to the other end. Each destroy or slide sets Vars.gameState to
 * GameplayAnimation, animates through the shared _dropTween sequence, whose completion restores
 * Gameplay, and reports through EventSystem.OnGridAction.
 */
using UnityEngine;

using System.Collections.Generic;

using Holoville.TheHateCombinator.Data;

using Holoville.TheHateCombinator.Enums;

using Holoville.TheHateCombinator.EventSYS;

using Holoville.TheHateCombinator.EventSYS.Events;

using Holoville.HOTween;

using Holoville.HOTween.Plugins;

using Holoville.HOTween.Plugins.Core;

using Holoville.HOTween.Core;



namespace Holoville.TheHateCombinator.GridSYS
{
	using HOTween = Holoville.HOTween.HOTween;

	public static class GridSystem
	{
		/// <summary>
		/// Opaque white with zero alpha; fade tweens move an icon sprite's color to or from this
		/// value to hide or reveal it.
		/// </summary>
		private static readonly Color _AlphaCol = new Color( 1, 1, 1, 0 );

		/// <summary>
		/// Parent of every icon and arrow button created here, including icons spawned by refills
		/// and slides, so destroying it in ClearGrid removes the whole grid at once.
		/// </summary>
		private static Transform _gridContainer;
		/// <summary>
		/// Indexed [row, column]: GetLength(0) is the row count and GetLength(1) the column count.
		/// Every cell holds an icon, except briefly inside the destroy methods before RefillGrid
		/// fills the holes.
		/// </summary>
		private static GridIcon[,] _gridIcons;
		/// <summary>
		/// Gap between neighbouring icons; one cell step is icon size plus this gap, used for
		/// layout and for every slide and drop distance.
		/// </summary>
		private static float _iconsDistance;
		private static float _arrowButtonsDistance;
		private static float _iconW, _iconH;
		private static GridIcon _prefabIcon;
		private static ArrowButton _prefabArrowButton;
		/// <summary>
		/// Centres of the top-left and bottom-right cells; new icons are placed relative to these,
		/// and the slide methods use them as the far-end positions for wrapped icons.
		/// </summary>
		private static Vector2 _topLeftIconPos;
		private static Vector2 _bottomRightIconPos;
		private static readonly List<GridIcon> _selectedIcons = new List<GridIcon>();	// Is list since there could be more than one icon selected (if 3 or more equal icons are adjacent)
		/// <summary>
		/// Destroy-row and destroy-column modes; the Prepare methods keep at most one true, and a
		/// destroy, an arrow click or ClearGrid resets both.
		/// </summary>
		private static bool _isReadyToDestroyRow, _isReadyToDestroyColumn;
		/// <summary>
		/// Shared by RefillGrid and the slide methods, each of which assigns a new Sequence here;
		/// ClearGrid kills the current one.
		/// </summary>
		private static Sequence _dropTween;



		// ____________________________________________ PUBLIC METHODS

		public static void CreateGrid( Vector2 center, int iconsXRow, int iconsXColumn, float iconsDistance, float arrowButtonsDistance, GridIcon prefabIcon, ArrowButton prefabArrowButton )
		{
			// Any previous grid is destroyed first, so calling this again replaces the grid rather
			// than stacking a second one.
			ClearGrid();

			// Set variables
			GameObject contGO = new GameObject( "GRID" );
			_gridContainer = contGO.transform;
			_prefabIcon = prefabIcon;
			_prefabArrowButton = prefabArrowButton;
			_iconsDistance = iconsDistance;
			_arrowButtonsDistance = arrowButtonsDistance;
			// Set sizes for this grid
			_iconW = prefabIcon.width;
			_iconH = prefabIcon.height;
			// The total size spans every icon plus the gaps between them, with no gap after the
			// last. E.g. icon width 1, gap 0.2 and 5 icons per row give 1.2*5 - 0.2 = 5.8.
			float gridW = (_iconW + _iconsDistance) * iconsXRow - _iconsDistance;
			float gridH = (_iconH + _iconsDistance) * iconsXColumn - _iconsDistance;
			// Set coords for first and last icons
			Vector2 topLeft = new Vector2( center.x - gridW * 0.5f + _iconW * 0.5f, center.y + gridH * 0.5f - _iconH * 0.5f );
			// Stored as cell centres: with that 5.8 width, top-left x is center.x - 2.9 + 0.5 =
			// center.x - 2.4, and bottom-right x comes out at center.x + 2.4.
			_topLeftIconPos = topLeft;
			_bottomRightIconPos = new Vector2( topLeft.x + gridW - _iconW, topLeft.y - gridH + _iconH );
			// Set icons
			_gridIcons = new GridIcon[iconsXColumn, iconsXRow];
			ArrowButton arrowButton;
			// i walks columns (iconsXRow of them) and j walks rows, so cells are stored as [j, i];
			// x grows with the column and y falls with the row.
			for ( int i = 0; i < iconsXRow; i++ ) {
				for ( int j = 0; j < iconsXColumn; j++ ) {
					// Icon
					GridIcon icon = (Object.Instantiate( _prefabIcon.gameObject ) as GameObject).GetComponent<GridIcon>();
					icon.trans.parent = _gridContainer;				
					icon.spriteId = GetRandomSpriteId();					
					icon.SetGridIndex( j, i ); 
					float posX = topLeft.x + (_iconW + _iconsDistance) * i;
					float posY = topLeft.y - (_iconH + _iconsDistance) * j;
					icon.trans.position = new Vector3( posX, posY, 0 );				
					_gridIcons[j, i] = icon;
					// Arrow buttons
					if ( j == 0 || j == iconsXColumn - 1 ) {
						// Vertical
						arrowButton = (Object.Instantiate( _prefabArrowButton.gameObject ) as GameObject).GetComponent<ArrowButton>();
						arrowButton.trans.parent = _gridContainer;
						// Only the bottom row's button is rotated and set to Down; the top row's
						// button keeps the prefab's rotation and direction.
						if ( j != 0 ) {
							arrowButton.trans.rotation = Quaternion.Euler( new Vector3( 0, 0, 180 ) );
							arrowButton.direction = Direction.Down;							
						}
						// Placed half an icon plus _arrowButtonsDistance beyond the top edge of
						// row 0, or beyond the bottom edge of the last row.
						arrowButton.trans.position = new Vector3( posX, j == 0 ? topLeft.y + _iconH * 0.5f + _arrowButtonsDistance : topLeft.y - gridH + _iconH * 0.5f - _arrowButtonsDistance );
						// rowIndex and columnIndex tell ArrowHandler which column (vertical
						// buttons) or row (horizontal buttons) to slide.
						arrowButton.button.onClick = ArrowHandler;
						arrowButton.rowIndex = j;
						arrowButton.columnIndex = i;
					}
					// Corner cells pass both tests and so get both a vertical and a horizontal
					// button.
					if ( i == 0 || i == iconsXRow - 1 ) {
						// Horizontal
						arrowButton = (Object.Instantiate( _prefabArrowButton.gameObject ) as GameObject).GetComponent<ArrowButton>();
						arrowButton.trans.parent = _gridContainer;
						if ( i == 0 ) {
							arrowButton.trans.rotation = Quaternion.Euler( new Vector3( 0, 0, 90 ) );							
							arrowButton.direction = Direction.Left;
						}
						else {
							arrowButton.trans.rotation = Quaternion.Euler( new Vector3( 0, 0, -90 ) );
							arrowButton.direction = Direction.Right;
						}
						// Placed half an icon plus _arrowButtonsDistance left of the first column
						// or right of the last one, level with this row.
						arrowButton.trans.position = new Vector3( i == 0 ? topLeft.x - _iconW * 0.5f - _arrowButtonsDistance : topLeft.x + gridW - _iconW * 0.5f + _arrowButtonsDistance, posY );
						arrowButton.button.onClick = ArrowHandler;
						arrowButton.rowIndex = j;
						arrowButton.columnIndex = i;
					}
				}
			}
		}

		public static void ClearGrid()
		{
			// Stops the running sequence before the objects it animates are destroyed below.
			if ( _dropTween != null ) {
				_dropTween.Kill();
				_dropTween = null;
			}
			if ( _gridContainer != null ) {
				GameObject.Destroy( _gridContainer.gameObject );
				_gridContainer = null;
			}
			// The list only referenced children of the destroyed container, so it is emptied
			// rather than deselected.
			_selectedIcons.Clear();
			_gridIcons = null;
			_isReadyToDestroyColumn = _isReadyToDestroyRow = false;
		}

		public static void ManageInput( Vector2 mouseCoords, MouseState mouseState )
		{
			// Resolved once per call; null when the pointer is over no icon.
			GridIcon moIcon = GetMouseOverIcon( mouseCoords );
			switch ( mouseState ) {
				// Hover highlights the row or column under the pointer in a destroy mode,
				// otherwise just that icon, and clears all highlights when the pointer is off the
				// grid.
				case MouseState.Normal:
					if ( moIcon != null ) {
						if ( _isReadyToDestroyRow ) SelectIconRow( moIcon.rowIndex );
						else if ( _isReadyToDestroyColumn ) SelectIconColumn( moIcon.columnIndex );
						else SelectIcon( moIcon, true );
					} else DeselectAllIcons();
					break;
				// A press acts on the icon under the pointer; a press off the grid does nothing,
				// and other mouse states are ignored.
				case MouseState.JustDown:
					if ( moIcon != null ) {
						if ( _isReadyToDestroyRow ) DestroyRow( moIcon.rowIndex );
						else if ( _isReadyToDestroyColumn ) DestroyColumn( moIcon.columnIndex );
						else DestroySameAdjacents( moIcon );
					}
					break;
			}
		}

		/// <summary>
		/// Arming row mode disarms column mode, so at most one mode is active.
		/// </summary>
		public static void PrepareToDestroyRow()
		{
			_isReadyToDestroyColumn = false;
			_isReadyToDestroyRow = true;
		}

		public static void PrepareToDestroyColumn()
		{
			_isReadyToDestroyRow = false;
			_isReadyToDestroyColumn = true;
		}

		public static void CancelDestroyRowColumn()
		{
			_isReadyToDestroyColumn = _isReadyToDestroyRow = false;
		}


		// ____________________________________________ PRIVATE METHODS

		private static void SelectIcon( GridIcon icon, bool deselectOthers = false )
		{
			// DeselectAllIcons leaves this icon highlighted but drops it from the list, so the
			// check below re-adds it; without deselectOthers the check keeps repeated hovers from
			// adding duplicates.
			if ( deselectOthers ) DeselectAllIcons( icon );
			if ( _selectedIcons.IndexOf( icon ) == -1 ) {
				_selectedIcons.Add( icon );
				icon.Select( true );
			}
		}

		private static void SelectIconRow( int rowIndex )
		{
			DeselectAllIcons();
			// The second dimension is the column count; rowIndex must be a valid row.
			int maxColumnIndex = _gridIcons.GetLength(1);
			for ( int i = 0; i < maxColumnIndex; i++ ) {				
				GridIcon icon = _gridIcons[rowIndex, i];
				_selectedIcons.Add( icon );
				icon.Select( true );
			}
		}

		private static void SelectIconColumn( int columnIndex )
		{
			DeselectAllIcons();
			int maxRowIndex = _gridIcons.GetLength(0);
			for ( int i = 0; i < maxRowIndex; i++ ) {				
				GridIcon icon = _gridIcons[i, columnIndex];
				_selectedIcons.Add( icon );
				icon.Select( true );
			}
		}

		/// <summary>
		/// Empties the selection list; exceptIcon, if given, keeps its highlight but is still
		/// removed from the list.
		/// </summary>
		private static void DeselectAllIcons( GridIcon exceptIcon = null )
		{
			if ( _selectedIcons.Count == 0 ) return;
			int count = _selectedIcons.Count - 1;
			// Walks backwards so RemoveAt does not shift entries still to be visited.
			for ( int i = count; i > -1; i-- ) {
				GridIcon icon = _selectedIcons[i];
				if ( exceptIcon == null || icon != exceptIcon ) icon.Select( false ); 
				_selectedIcons.RemoveAt( i );
			}
		}

		private static GridIcon GetMouseOverIcon( Vector2 mouseCoords )
		{
			// Reads Input.mousePosition through the main camera directly; the ray reaches 150
			// units and only hits colliders on the GridIcons layer.
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			RaycastHit[] rhits = Physics.RaycastAll( ray, 150, LayerMaskType.GridIcons );
			if ( rhits.Length == 0 ) return null;
			// Now check what was hit
			GridIcon icon = null;
			// Takes the first hit carrying an IconHitter in the order RaycastAll returns them,
			// which Unity does not sort by distance; hits without one are skipped.
			foreach ( RaycastHit rhit in rhits ) {			
				IconHitter hitter = rhit.transform.GetComponent<IconHitter>();
				if ( hitter != null ) {
					icon = hitter.icon;
					break;
				}
			}
			return icon;
		}

		private static void DestroyRow( int rowIndex )
		{
			// While the state is GameplayAnimation, ArrowHandler ignores arrow clicks until the
			// refill sequence completes.
			Vars.gameState = GameState.GameplayAnimation;
			// Destroy mode is one-shot: it is disarmed as soon as it is used.
			CancelDestroyRowColumn();
			List<int> spriteIds = new List<int>();
			int maxColumnIndex = _gridIcons.GetLength(1);
			for ( int i = 0; i < maxColumnIndex; i++ ) {				
				GridIcon icon = _gridIcons[rowIndex, i];
				if ( icon != null ) {
					spriteIds.Add( icon.spriteId );
					icon.Destroy( true );
				}
				// These nulls are how RefillGrid finds the holes; clearing a row leaves exactly
				// one hole in every column.
				_gridIcons[rowIndex, i] = null;
			}
			// The array is refilled synchronously, before listeners get the event; only the
			// animation runs later.
			RefillGrid();
			// Listeners receive one sprite id per destroyed icon, in column order.
			EventSystem.OnGridAction( new GridEvent( EType.GridRowDestroyed, spriteIds ) );
		}

		private static void DestroyColumn( int columnIndex )
		{
			// Clearing a whole column leaves nothing above the holes, so RefillGrid moves no icons
			// and spawns a full column of new ones.
			Vars.gameState = GameState.GameplayAnimation;
			CancelDestroyRowColumn();
			List<int> spriteIds = new List<int>();
			int maxRowIndex = _gridIcons.GetLength(0);
			for ( int i = 0; i < maxRowIndex; i++ ) {				
				GridIcon icon = _gridIcons[i, columnIndex];
				if ( icon != null ) {
					spriteIds.Add( icon.spriteId );
					icon.Destroy( true );
				}
				_gridIcons[i, columnIndex] = null;
			}
			RefillGrid();
			EventSystem.OnGridAction( new GridEvent( EType.GridColumnDestroyed, spriteIds ) );
		}

		private static void DestroySameAdjacents( GridIcon icon )
		{
			Vars.gameState = GameState.GameplayAnimation;
			// Destroy this icon
			List<GridIcon> list = new List<GridIcon>();
			// The clicked icon is always in the list, so even an icon with no matching neighbour
			// is destroyed on its own.
			list.Add( icon );
			AddSameAdjacents( list, icon );
			if ( list.Count == 0 ) return;
			// Dispatch destroyed ids
			List<int> spriteIds = new List<int>();
			// Ids are collected before Destroy is called on the icons.
			foreach ( GridIcon ico in list ) {
				spriteIds.Add( ico.spriteId );
			}
			// Destroy icons
			foreach ( GridIcon ico in list ) {
				// Cells are cleared by each icon's own indices, which must match its place in
				// _gridIcons.
				_gridIcons[ico.rowIndex, ico.columnIndex] = null;
				ico.Destroy( true );
			}
			RefillGrid();
			EventSystem.OnGridAction( new GridEvent( EType.GridAdjacentIconsDestroyed, spriteIds ) );
		}

		/// <summary>
		/// Recursive 4-way flood fill: a neighbour is added and then explored from only if it
		/// shares the spriteId and is not yet in the list. The list doubles as the visited set, so
		/// each icon is added once. Neighbours are read without null checks, so the grid must be
		/// full. E.g. equal icons at (0,0), (1,0), (1,1), clicked at (0,0): Down adds (1,0), then
		/// Right of it adds (1,1).
		/// </summary>
		private static void AddSameAdjacents( List<GridIcon> addToList, GridIcon icon )
		{
			// Up
			if ( icon.rowIndex > 0 ) {
				GridIcon iconOther = _gridIcons[icon.rowIndex-1, icon.columnIndex];
				if ( iconOther.spriteId == icon.spriteId && addToList.IndexOf(iconOther) == -1 ) {
					addToList.Add( iconOther );
					AddSameAdjacents( addToList, iconOther );
				}
			}
			// Down
			if ( icon.rowIndex < _gridIcons.GetLength(0) - 1 ) {
				GridIcon iconOther = _gridIcons[icon.rowIndex + 1, icon.columnIndex];
				if ( iconOther.spriteId == icon.spriteId && addToList.IndexOf(iconOther) == -1 ) {
					addToList.Add( iconOther );
					AddSameAdjacents( addToList, iconOther );	// Recursive
				}
			}
			// Left
			if ( icon.columnIndex > 0 ) {
				GridIcon iconOther = _gridIcons[icon.rowIndex, icon.columnIndex-1];
				if ( iconOther.spriteId == icon.spriteId && addToList.IndexOf(iconOther) == -1 ) {
					addToList.Add( iconOther );
					AddSameAdjacents( addToList, iconOther );	// Recursive
				}
			}
			// Right
			if ( icon.columnIndex < _gridIcons.GetLength(1) - 1 ) {
				GridIcon iconOther = _gridIcons[icon.rowIndex, icon.columnIndex+1];
				if ( iconOther.spriteId == icon.spriteId && addToList.IndexOf(iconOther) == -1 ) {
					addToList.Add( iconOther );
					AddSameAdjacents( addToList, iconOther );	// Recursive
				}
			}
		}

		/// <summary>
		/// Compacts each column with holes downwards and spawns new icons for the emptied top
		/// cells, all animated in one sequence. _gridIcons is updated immediately; only the motion
		/// is deferred.
		/// </summary>
		private static void RefillGrid()
		{
			// Find column indexes that need to be refilled
			List<int> columnsToRefill = new List<int>();	// Put only once each column, even if more columns in the same row have empty spaces
			int maxRowIndex = _gridIcons.GetLength(0);
			// Scans bottom-up and right-to-left, listing columns in the order their first hole is
			// found; the IndexOf check keeps each column once.
			for ( int i = maxRowIndex-1; i > -1; i-- ) {
				int maxColumnIndex = _gridIcons.GetLength(1);
				for ( int j = maxColumnIndex-1; j > -1; j-- ) {
					if ( columnsToRefill.IndexOf(j) != -1 ) continue;
					if ( _gridIcons[i,j] == null ) columnsToRefill.Add( j );
				}
			}
			// Check that we need to refill the grid
			if ( columnsToRefill.Count == 0 ) return;
			
			// The completion callback restores Gameplay only if the state is still
			// GameplayAnimation, so a state set elsewhere during the animation is kept.
			_dropTween = new Sequence( new SequenceParms().OnComplete
			(
			    delegate(){
					if ( Vars.gameState == GameState.GameplayAnimation ) Vars.gameState = GameState.Gameplay;
				}
			));

			for ( int k = columnsToRefill.Count-1; k > -1; k-- ) {
				// Counts the holes seen so far below the current row; each icon above them falls
				// by exactly that many cells.
				int emptySpacesCountForThisColumn = 0;
				// Go down from last to first row
				for ( int i = maxRowIndex-1; i > -1; i-- ) {
					int j = columnsToRefill[k];
					GridIcon icon = _gridIcons[i,j];
					// E.g. a five-row column with holes at rows 1 and 3: row 4 stays, row 3 counts
					// 1, row 2 moves to 3, row 1 counts 2, row 0 moves to 2, leaving rows 0 and 1
					// for new icons.
					if ( icon == null ) {
						// Emptyspaces
						emptySpacesCountForThisColumn++;
					} else {
						// Valid GridIcon
						if ( emptySpacesCountForThisColumn > 0 ) {
							// Need to move
							_gridIcons[icon.rowIndex, j] = null;
							// The old cell is cleared before the new one is written; rowIndex is
							// set directly and columnIndex does not change. The relative tween
							// below moves the transform down by that many cell heights.
							icon.rowIndex = i + emptySpacesCountForThisColumn;
							_gridIcons[icon.rowIndex, j] = icon;
							// Tween slide down
							_dropTween.Insert( 0, HOTween.To( icon.trans, 0.4f, new TweenParms()
							                                  .Prop( "position", new PlugVector3Y(-(_iconH + _iconsDistance) * emptySpacesCountForThisColumn, true) )
							                                  .Ease(EaseType.EaseInQuad)
							                                  )
							              );
						}
					}
					// Create new Icons
					if ( i == 0 ) {
						// Runs once per column, after row 0 is processed; f counts down from the
						// lowest emptied cell to row 0, and new icons are placed directly at their
						// final cells.
						for ( int f = emptySpacesCountForThisColumn-1; f > -1; f-- ) {
							GridIcon newIcon = (Object.Instantiate( _prefabIcon.gameObject ) as GameObject).GetComponent<GridIcon>();
							newIcon.trans.parent = _gridContainer;					
							newIcon.spriteId = GetRandomSpriteId();
							newIcon.rowIndex = f;
							newIcon.columnIndex = j;
							_gridIcons[newIcon.rowIndex, newIcon.columnIndex] = newIcon;
							float newPosX = _topLeftIconPos.x + (_iconW + _iconsDistance) * j;
							float newPosY = _topLeftIconPos.y - (_iconH + _iconsDistance) * f;
							// The From tweens start each new icon one cell above the top row and
							// transparent. The delay 0.1*(count - f) makes the lowest one start
							// first: with two holes, row 1 starts at 0.1s and row 0 at 0.2s.
							newIcon.trans.position = new Vector3( newPosX, newPosY, 0 );
							// Tween slide down
							_dropTween.Insert( 0.1f*(emptySpacesCountForThisColumn-f), HOTween.From( newIcon.trans, 0.4f, new TweenParms()
							                                                                              .Prop( "position", new PlugVector3Y(_topLeftIconPos.y + _iconH + _iconsDistance) )
							                                                                              .Ease(EaseType.EaseInQuad)
							                                                                              )
							              );
							// Tween fade
							_dropTween.Insert( 0.1f*(emptySpacesCountForThisColumn-f), HOTween.From( newIcon.imgSprite, 0.4f, new TweenParms()
							                                            .Prop( "color", new PlugColor(_AlphaCol) )
							                                            .Ease(EaseType.EaseInQuad)
							                                            )
							              );
						}
					}
				}
			}
			_dropTween.Play();
		}

		/// <summary>
		/// Rotates one row by a cell with wrap-around: every icon slides one step, the icon leaving
		/// the edge fades out and is destroyed, and a new icon with the same spriteId slides and
		/// fades in at the opposite end. E.g. leftwards [A,B,C,D] becomes [B,C,D,A'], with A' a new
		/// copy of A.
		/// </summary>
		private static void SlideRow( int rowIndex, bool leftwards )
		{
			Vars.gameState = GameState.GameplayAnimation;
			// One cell step, made negative for leftwards.
			float moveAmount = _iconW + _iconsDistance;
			if ( leftwards ) moveAmount = -moveAmount;
			// Slide existing
			int maxColumnIndex = _gridIcons.GetLength(1);
			GridIcon iconTo = null;
			_dropTween = new Sequence( new SequenceParms().OnComplete
			(
			    delegate {
					if ( Vars.gameState == GameState.GameplayAnimation ) Vars.gameState = GameState.Gameplay;
				}
			));
			for ( int i = 0; i < maxColumnIndex; i++ ) {
				GridIcon icon = _gridIcons[rowIndex, i];
				// Tween slide
				_dropTween.Insert( 0, HOTween.To( icon.trans, 0.3f, new TweenParms()
				                                       .Prop( "position", new PlugVector3X(moveAmount, true) ) ) );
				// Slide extra icon
				if ( leftwards && i == 0 || !leftwards && i == maxColumnIndex - 1 ) {
					// Hide
					_dropTween.Insert(0, HOTween.To(icon.imgSprite, 0.3f, new TweenParms()
					                                 .Prop("color", new PlugColor(_AlphaCol))
					                                 .Ease(EaseType.EaseOutQuart)
					                                 .OnComplete( delegate() { icon.Destroy( false ); } ) ) );
					// Re-generate
					iconTo = (Object.Instantiate( _prefabIcon.gameObject ) as GameObject).GetComponent<GridIcon>();
					iconTo.trans.parent = _gridContainer;
					iconTo.spriteId = icon.spriteId;
					// The new icon sits at the opposite end cell, and its From tween starts it one
					// step further out, so it slides in alongside the rest.
					iconTo.trans.position = new Vector3( leftwards ? _bottomRightIconPos.x : _topLeftIconPos.x, icon.trans.position.y );
					_dropTween.Insert( 0, HOTween.From( iconTo.trans, 0.3f, new TweenParms().Prop( "position", new PlugVector3X(-moveAmount, true) ) ) );
					// Tween fade
					_dropTween.Insert( 0, HOTween.From( iconTo.imgSprite, 0.3f, new TweenParms()
					                                            .Prop( "color", new PlugColor(_AlphaCol) )
					                                            .Ease(EaseType.EaseInQuart)
					                                            )
					              );
				}
			}
			// The array update below runs synchronously after Play; the tweens only move
			// transforms.
			_dropTween.Play();
			// Update grid icons positions
			if ( leftwards ) {
				// Each entry is pulled from its neighbour against the slide direction, the new
				// icon fills the vacated end cell, and SetGridIndex gives every icon its new
				// indices. Rightwards runs from the back, so no entry is overwritten before it is
				// read.
				for ( int i = 0; i < maxColumnIndex; i++ ) {
					_gridIcons[rowIndex, i] = (i == maxColumnIndex-1 ? iconTo : _gridIcons[rowIndex, i+1]);
					_gridIcons[rowIndex, i].SetGridIndex( rowIndex, i );
				}
			} else {
				for ( int i = maxColumnIndex-1; i > -1; i-- ) {
					_gridIcons[rowIndex, i] = (i == 0 ? iconTo : _gridIcons[rowIndex, i-1]);
					_gridIcons[rowIndex, i].SetGridIndex( rowIndex, i );
				}
			}

			// Slides destroy nothing, so no sprite ids are sent.
			EventSystem.OnGridAction( new GridEvent( EType.GridRowSlide, null ) );
		}

		/// <summary>
		/// Column counterpart of SlideRow. Upwards is positive y, so the top icon at row 0 leaves
		/// and its copy enters at the bottom row; downwards does the reverse.
		/// </summary>
		private static void SlideColumn(  int columnIndex, bool upwards  )
		{
			Vars.gameState = GameState.GameplayAnimation;
			float moveAmount = _iconH + _iconsDistance;
			if ( !upwards ) moveAmount = -moveAmount;
			// Slide existing
			int maxRowIndex = _gridIcons.GetLength( 0 );
			GridIcon iconTo = null;
			_dropTween = new Sequence(new SequenceParms().OnComplete(
			    delegate
				{
					if ( Vars.gameState == GameState.GameplayAnimation ) Vars.gameState = GameState.Gameplay;
				}
			));
			for ( int i = 0; i < maxRowIndex; i++ ) {
				GridIcon icon = _gridIcons[i, columnIndex];
				// Tween slide
				_dropTween.Insert( 0, HOTween.To( icon.trans, 0.3f, new TweenParms()
				                                  .Prop( "position", new PlugVector3Y(moveAmount, true) ) ) );
				// Slide extra icon
				if ( upwards && i == 0 || !upwards && i == maxRowIndex - 1 ) {
					// Hide
					_dropTween.Insert(0, HOTween.To(icon.imgSprite, 0.3f, new TweenParms()
					                                 .Prop("color", new PlugColor(_AlphaCol))
					                                 .Ease(EaseType.EaseOutQuart)
					                                 .OnComplete( delegate() { icon.Destroy( false ); } ) ) );
					// Re-generate
					iconTo = (Object.Instantiate( _prefabIcon.gameObject ) as GameObject).GetComponent<GridIcon>();
					iconTo.trans.parent = _gridContainer;
					iconTo.spriteId = icon.spriteId;
					iconTo.trans.position = new Vector3( icon.trans.position.x, upwards ? _bottomRightIconPos.y : _topLeftIconPos.y );
					_dropTween.Insert( 0, HOTween.From( iconTo.trans, 0.3f, new TweenParms().Prop( "position", new PlugVector3Y(-moveAmount, true) ) ) );
					// Tween fade
					_dropTween.Insert( 0, HOTween.From( iconTo.imgSprite, 0.3f, new TweenParms()
					                                            .Prop( "color", new PlugColor(_AlphaCol) )
					                                            .Ease(EaseType.EaseInQuart)
					                                            )
					              );
				}
			}
			_dropTween.Play();
			// Update grid icons positions
			if ( upwards ) {
				for ( int i = 0; i < maxRowIndex; i++ ) {
					// Upwards pulls each entry from the row below, and the new icon fills the last
					// row.
					_gridIcons[i, columnIndex] = (i == maxRowIndex-1 ? iconTo : _gridIcons[i+1, columnIndex]);
					_gridIcons[i, columnIndex].SetGridIndex( i, columnIndex );
				}
			} else {
				for ( int i = maxRowIndex-1; i > -1; i-- ) {
					_gridIcons[i, columnIndex] = (i == 0 ? iconTo : _gridIcons[i-1, columnIndex]);
					_gridIcons[i, columnIndex].SetGridIndex( i, columnIndex );
				}
			}

			EventSystem.OnGridAction( new GridEvent( EType.GridColumnSlide, null ) );
		}

		private static int GetRandomSpriteId()
		{
			// Unity's integer Random.Range excludes the maximum, so ids run from 0 to
			// Vars.TotIcons - 1.
			return Random.Range( 0, Vars.TotIcons );
		}

		private static void ArrowHandler( HOtk2dButtonEvent e )
		{
			// Arrow clicks are ignored outside Gameplay, including while any grid animation is
			// running.
			if ( Vars.gameState != GameState.Gameplay ) return;
			// A slide disarms any pending row or column destroy.
			CancelDestroyRowColumn();
			ArrowButton arrow = e.target.GetComponent<ArrowButton>();
			// Up and Down slide a column, upwards only for Up. Any other direction slides a row,
			// leftwards only for Left.
			if ( arrow.direction == Direction.Up || arrow.direction == Direction.Down ) SlideColumn( arrow.columnIndex, arrow.direction == Direction.Up );
			else SlideRow( arrow.rowIndex, arrow.direction == Direction.Left );
		}
	}

}
