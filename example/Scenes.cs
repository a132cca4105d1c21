// The two engine scenes, built in code with blank placeholder art and every inspector value that
// the editor would hold. World units are screen pixels; (0, 0) is the screen's centre.
using System.Collections.Generic;
using Holoville.TheHateCombinator.Brains;
using Holoville.TheHateCombinator.Enums;
using Holoville.TheHateCombinator.GridSYS;
using Holoville.TheHateCombinator.ScoringSYS;
using Holoville.TheHateCombinator.Screens;
using Holoville.TheHateCombinator.SoundSys;
using UnityEngine;

public static class Scenes
{
	/// <summary>The sprite id of every placeholder that is not one of the 12 icons.</summary>
	const int UiSprite = 12;

	/// <summary>Scene 0: the title.</summary>
	public static void BuildTitle()
	{
		// Fields are filled after AddComponent, which is only safe because Engine.building holds
		// back every wake until LoadScene has built the whole scene.
		IntroBrain intro = Obj( "IntroBrain", null, 0, 0 ).AddComponent<IntroBrain>();
		intro.txtVersion = Text( "Version", null, 0, -200 );
		tk2dTextMesh loading = Text( "Loading", null, 0, 0 );
		// The text is committed here so the placeholder shows "Loading..." from the first frame
		// and appears in the screen listing.
		loading.text = "Loading...";
		loading.Commit();
		intro.loadingGO = loading.gameObject;
	}

	/// <summary>Scene 1: the game, with its prefabs under one inactive holder.</summary>
	public static void BuildGame()
	{
		GameObject prefabs = Obj( "Prefabs", null, 0, 0 );
		// The inactive holder leaves everything under it inactive in the hierarchy, so no template
		// behaviour wakes, starts or updates. Being a root, the holder also goes with the scene on
		// the next load.
		prefabs.SetActive( false );
		// The same icon template serves both as the brain's cachedIcon and as the setup screen's
		// setupIconPrefab.
		GridIcon icon = IconPrefab( prefabs );

		GameplayBrain brain = Obj( "GameplayBrain", null, 0, 0 ).AddComponent<GameplayBrain>();
		brain.cachedIcon = icon;
		brain.arrowButton = ArrowPrefab( prefabs );
		brain.setupScreenPrefab = SetupScreenPrefab( prefabs, icon );
		brain.helpScreenPrefab = HelpScreenPrefab( prefabs );
		GameObject particles = Sprite( "Particles", prefabs, 0, 0 ).gameObject;
		// On the inactive template, Particles' Start never runs, so the template itself is never
		// destroyed after its half second.
		particles.AddComponent<Particles>();
		brain.destructionParticles = particles;

		ScoringSystem scoring = Obj( "ScoringSystem", null, 0, 0 ).AddComponent<ScoringSystem>();
		scoring.endScreenPrefab = EndScreenPrefab( prefabs );
		scoring.deathIconPrefab = DeathIconPrefab( prefabs );
		// The heads-up row sits at y = 290. The two most-hated icons are 70 units apart, left of
		// the moves, score and best texts.
		scoring.mostHatedIcon0 = Sprite( "MostHated0", null, -440, 290 );
		scoring.mostHatedIcon1 = Sprite( "MostHated1", null, -370, 290 );
		scoring.movesTM = Text( "Moves", null, -200, 290 );
		scoring.currentScoreTM = Text( "Score", null, 0, 290 );
		scoring.prevScoreTM = Text( "Best", null, 250, 290 );

		SoundSystem sound = Obj( "SoundSystem", null, 0, 0 ).AddComponent<SoundSystem>();
		// Each clip is named after its field, and the AudioSource stub prints that name when the
		// clip plays.
		sound.gameStartSound = new AudioClip( "gameStartSound" );
		sound.gameEndSound = new AudioClip( "gameEndSound" );
		sound.destroyIconSound = new AudioClip( "destroyIconSound" );
		sound.slideIconsSound = new AudioClip( "slideIconsSound" );

		// The three game buttons sit on one bottom row at y = -250, spaced 150 units apart.
		GameButton( "WipeColumn", ButtonType.DestroyColumn, -150 );
		GameButton( "WipeRow", ButtonType.DestroyRow, 0 );
		GameButton( "Pause", ButtonType.Pause, 150 );
	}

	static GridIcon IconPrefab( GameObject prefabs )
	{
		GridIcon icon = Obj( "GridIcon", prefabs, 0, 0 ).AddComponent<GridIcon>();
		// The icon sprite takes id 0, inside the icon range, rather than the UiSprite default.
		icon.imgSprite = Sprite( "Icon", icon.gameObject, 0, 0, 0 );
		icon.imgSprite.gameObject.layer = LayerId.GridIcons;
		// The hitter goes on the same object as the sprite and its box collider, which is the
		// transform that rays report.
		icon.hitter = icon.imgSprite.gameObject.AddComponent<IconHitter>();
		icon.hitter.sprite = icon.imgSprite;
		// The box is 64 by 64 with zero depth, a flat target for the camera's rays along +z.
		icon.imgSprite.gameObject.AddComponent<BoxCollider>().size = new Vector3( 64, 64, 0 );
		icon.selectionSprite = Sprite( "Selection", icon.gameObject, 0, 0 );
		return icon;
	}

	static ArrowButton ArrowPrefab( GameObject prefabs )
	{
		// The arrow's hit box is 16 units square, far smaller than the 64 used for the other
		// buttons.
		HOtk2dButton arrow = Button( "Arrow", prefabs, 0, 0, 16 );
		return arrow.gameObject.AddComponent<ArrowButton>();
	}

	static SetupScreen SetupScreenPrefab( GameObject prefabs, GridIcon icon )
	{
		SetupScreen setup = Obj( "SetupScreen", prefabs, 0, 0 ).AddComponent<SetupScreen>();
		setup.setupIconPrefab = icon;
		setup.continueButton = Button( "Continue", setup.gameObject, 0, -100, 64 );
		return setup;
	}

	static HelpScreen HelpScreenPrefab( GameObject prefabs )
	{
		HelpScreen help = Obj( "HelpScreen", prefabs, 0, 0 ).AddComponent<HelpScreen>();
		help.continueButton = Button( "Continue", help.gameObject, 100, 0, 64 );
		help.restartButton = Button( "Restart", help.gameObject, -100, 0, 64 );
		return help;
	}

	static EndScreen EndScreenPrefab( GameObject prefabs )
	{
		EndScreen end = Obj( "EndScreen", prefabs, 0, 0 ).AddComponent<EndScreen>();
		end.txtScore = Text( "EndScore", end.gameObject, 0, 150 );
		end.txtHighestCombo = Text( "HighestCombo", end.gameObject, 0, 90 );
		end.imgMostKills = Sprite( "MostKillsIcon", end.gameObject, -180, 20 );
		end.txtMostKills = Text( "MostKills", end.gameObject, -100, 20 );
		end.imgMostPoints = Sprite( "MostPointsIcon", end.gameObject, 100, 20 );
		end.txtMostPoints = Text( "MostPoints", end.gameObject, 180, 20 );
		end.restartButton = Button( "Restart", end.gameObject, 0, -100, 64 );
		return end;
	}

	static DeathIcon DeathIconPrefab( GameObject prefabs )
	{
		// The death icon template is offset 36 units up from its parent; its combo and points
		// texts sit 50 units above and below it.
		DeathIcon death = Obj( "DeathIcon", prefabs, 0, 36 ).AddComponent<DeathIcon>();
		death.bg = Sprite( "Bg", death.gameObject, 0, 0 ).transform;
		death.sprite = Sprite( "Sprite", death.gameObject, 0, 0, 0 );
		death.txtMultiplier = Text( "Combo", death.gameObject, 0, 50 );
		death.txtScore = Text( "Points", death.gameObject, 0, -50 );
		// mostHated is an empty object holding only its background sprite, placed 40 units up and
		// right of the icon.
		death.mostHated = Obj( "MostHated", death.gameObject, 40, 40 );
		death.mostHatedBgTrans = Sprite( "MostHatedBg", death.mostHated, 0, 0 ).transform;
		return death;
	}

	static void GameButton( string name, ButtonType type, float x )
	{
		// The type is set after AddComponent; as with the other fields, this works because waking
		// waits until the scene is built.
		Button( name, null, x, -250, 64 ).gameObject.AddComponent<GameButton>().type = type;
	}

	#region Placeholders
	static GameObject Obj( string name, GameObject parent, float x, float y )
	{
		var go = new GameObject( name );
		// The object is parented before localPosition is set, so x and y are measured from the
		// parent, or from the world when there is none.
		if ( parent != null ) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3( x, y );
		return go;
	}

	static tk2dSprite Sprite( string name, GameObject parent, float x, float y, int spriteId = UiSprite )
	{
		tk2dSprite sprite = Obj( name, parent, x, y ).AddComponent<tk2dSprite>();
		sprite.spriteId = spriteId;
		return sprite;
	}

	static tk2dTextMesh Text( string name, GameObject parent, float x, float y )
	{
		return Obj( name, parent, x, y ).AddComponent<tk2dTextMesh>();
	}

	/// <summary>A square button: its sprite, a box of that size and the HOtk2dButton.</summary>
	static HOtk2dButton Button( string name, GameObject parent, float x, float y, float size )
	{
		GameObject go = Sprite( name, parent, x, y ).gameObject;
		// The collider is square, with the button's size on x and y and zero depth.
		go.AddComponent<BoxCollider>().size = new Vector3( size, size, 0 );
		// HOtk2dButton is added last, once the tk2dSprite and BoxCollider it finds on this object
		// are in place.
		return go.AddComponent<HOtk2dButton>();
	}
	#endregion
}
