// The build's scenes and prefabs as the editor would hold them, with each Inspector field wired.
// Sprites and clips are blank placeholders with names. Field: 7 columns of 0.775 units, the spawn
// row at y 3.5, a brick's row 8 at y -2.7, just above the launch line at y -3.158.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// BuildPrefabs must run before MainMenu or Game, because both wire the prefab fields below into
/// their managers. Each scene method creates its objects anew on every load.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Host makes these two layers ignore each other, so extra ball drops fall through bricks.
	/// </summary>
	public const int extraBallLayer = 8, brickLayer = 9;
	const float spawnY = 3.5f, restY = -3.158f, rowStep = 0.775f;
	/// <summary>
	/// Set by Host before loading. MainMenu and Game copy it into the debug flags of several
	/// managers.
	/// </summary>
	public static bool debug;
	static GameObject ball, normalBrick, doubleBrick, extraBallPickup, coin, extraBallDrop, particle, floatingText, dragMarker;

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y);
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A hidden button can be built with active set to false, as the fast forward button is.
	/// </summary>
	static GameObject Button(string name, Transform parent, string sprite, bool active = true)
	{
		GameObject go = Obj(name, parent, active: active);
		go.AddComponent<Image>().sprite = new Sprite { name = sprite };
		return go;
	}

	static GameObject Sprite(string name, string sprite, Transform parent = null, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
		return go;
	}

	/// <summary>The sound button pair and its four sprites, alike on the menu, pause and end screens.</summary>
	static void SoundButtons(dynamic manager, Transform parent)
	{
		manager.soundOnImgEng = new Sprite { name = "soundOnEnglish" };
		manager.soundOffImgEng = new Sprite { name = "soundOffEnglish" };
		manager.soundOnImgArabic = new Sprite { name = "soundOnArabic" };
		manager.soundOffImgArabic = new Sprite { name = "soundOffArabic" };
		manager.mSoundBtnEng = Button("SoundButtonEnglish", parent, "soundOnEnglish");
		manager.mSoundBtnArabic = Button("SoundButtonArabic", parent, "soundOnArabic");
	}

	/// <summary>
	/// The tag, layer and collider sit on the child img, not on the root that holds the Brick
	/// script. The 0.7 square leaves 0.075 free in each 0.775 column. The death particle is read
	/// from the field, so particle has to be built first.
	/// </summary>
	static GameObject Brick(string name, string sprite)
	{
		GameObject go = Obj(name);
		Brick brick = go.AddComponent<Brick>();
		GameObject img = Sprite("img", sprite, go.transform);
		img.tag = "brick";
		img.layer = brickLayer;
		img.AddComponent<BoxCollider2D>().size = new Vector2(0.7f, 0.7f);
		brick.tm_health = Obj("Health", go.transform).AddComponent<TextMesh>();
		brick.go_deathParticle = particle;
		return go;
	}

	/// <summary>
	/// The trigger child carries the tag and a 0.25 trigger circle, and its sprite is named after
	/// the prefab.
	/// </summary>
	static GameObject Pickup(string name, string tag)
	{
		GameObject go = Obj(name);
		GameObject trigger = Sprite("Trigger", name, go.transform);
		trigger.tag = tag;
		CircleCollider2D circle = trigger.AddComponent<CircleCollider2D>();
		circle.radius = 0.25f;
		circle.isTrigger = true;
		return go;
	}

	/// <summary>
	/// A body with a sprite named ball and a 0.1 circle. With gravityScale 0 it keeps its velocity,
	/// and with 1 it falls.
	/// </summary>
	static GameObject Body(string name, float gravityScale)
	{
		GameObject go = Sprite(name, "ball");
		go.AddComponent<Rigidbody2D>().gravityScale = gravityScale;
		go.AddComponent<CircleCollider2D>().radius = 0.1f;
		return go;
	}

	/// <summary>
	/// A box collider on an object with no body, so balls bounce off it.
	/// </summary>
	static GameObject Wall(string name, float x, float y, float width, float height)
	{
		GameObject go = Obj(name, null, x, y);
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return go;
	}

	/// <summary>
	/// The order matters. The particle is built before the ball's collision script and the bricks,
	/// which take it, and extraBallDrop is built before the ball, which takes it too.
	/// </summary>
	public static void BuildPrefabs()
	{
		particle = Obj("Particle");
		// Each copy of the particle removes itself after 1 second.
		particle.AddComponent<MyDestroyAfterTime>().f_waitBefore_DEATH = 1f;
		extraBallDrop = Body("ExtraBallDrop", 1f);
		extraBallDrop.layer = extraBallLayer;
		extraBallDrop.AddComponent<ExtraBallDrop>();
		ball = Body("Ball", 0f);
		ball.AddComponent<BallMovement>();
		BallCollision collision = ball.AddComponent<BallCollision>();
		collision.go_extraBallDrop = extraBallDrop;
		collision.go_extraBallParticle = particle;
		// Two brick prefabs that differ only in name and sprite.
		normalBrick = Brick("Brick", "brick");
		doubleBrick = Brick("DoubleBrick", "doubleBrick");
		extraBallPickup = Pickup("ExtraBall", "powerUp_extraBall");
		coin = Pickup("Coin", "coin");
		floatingText = Obj("FloatingText");
		floatingText.AddComponent<TextMesh>();
		floatingText.AddComponent<MyMoveUpGradually>();
		floatingText.AddComponent<MyFadeAlpha>();
		// MyDestroyAfterTime keeps its default wait here, unlike on the particle.
		floatingText.AddComponent<MyDestroyAfterTime>();
		dragMarker = Sprite("DragMarker", "marker");
	}

	/// <summary>
	/// The scene at build index 0.
	/// </summary>
	public static void Splash()
	{
		Obj("Splash").AddComponent<Splash>();
		Obj("MySaveData").AddComponent<MySaveData>();
	}

	public static void MainMenu()
	{
		Obj("MyDebugManager").AddComponent<MyDebugManager>().b_debugAll = debug;
		Obj("MySaveData").AddComponent<MySaveData>();
		Obj("ClickSFX").AddComponent<AudioSource>();
		Transform canvas = Obj("Canvas").transform;
		GameObject menuObject = Obj("MainMenu", canvas);
		MainMenuManager menu = menuObject.AddComponent<MainMenuManager>();
		menuObject.AddComponent<AudioSource>();
		menu.txt_coins = Label("Coins", canvas);
		menu.ballPrefab = ball;
		SoundButtons(menu, canvas);
		menu.LanguageMenu = Obj("LanguageMenu", canvas, active: false);
		Label("Languages", menu.LanguageMenu.transform, "ENGLISH");
		menu.ShopMenu = Obj("ShopMenu", canvas, active: false);
		ShopManager shop = menu.ShopMenu.AddComponent<ShopManager>();
		menu.ShopMenu.AddComponent<AudioSource>();
		shop.ballPrefab = ball;
		// There are nine shop buttons, each with an Outline that starts disabled. Only the first
		// has no Lock child.
		shop.ballButtons = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			shop.ballButtons[i] = Button("Ball" + (i + 1), menu.ShopMenu.transform, "ball");
			shop.ballButtons[i].AddComponent<Outline>().enabled = false;
			if (i > 0) Button("Lock", shop.ballButtons[i].transform, "lock");
		}
		// Color i belongs to ball button i, so index 0 is white.
		shop.ballColors = new[] { Color.white, new Color(1, 0.2f, 0.2f), new Color(1, 0.6f, 0), new Color(1, 0.9f, 0), new Color(0.2f, 0.8f, 0.2f),
			new Color(0, 0.8f, 0.9f), new Color(0.2f, 0.4f, 1), new Color(0.6f, 0.2f, 0.8f), new Color(1, 0.4f, 0.7f) };
		// Hidden until the shop shows it.
		shop.lessCoins = Label("LessCoins", menu.ShopMenu.transform, "Not enough coins").gameObject;
		shop.lessCoins.SetActive(false);
		Advertising();
		Obj("Leaderboard").AddComponent<Leaderboard>();
		Obj("UnityAds").AddComponent<UnityAds>();
		Obj("ResetScores").AddComponent<ResetScores>().b_debugMore = debug;
	}

	/// <summary>Ads with its banner, and the store's purchases, in the menu and the game.</summary>
	static void Advertising()
	{
		// Four purchase ids are passed to the store wiring.
		Obj("SoomlaFoo").AddComponent<SoomlaFoo>().purchaseIDs = new[] { "remove_ads", "coin_pack_300", "coin_pack_600", "coin_pack_900" };
		GameObject go = Obj("Ads");
		go.AddComponent<GoogleMobileAdsDemoScript>();
		Ads ads = go.AddComponent<Ads>();
		ads.mAndroid_banner_id = "ANDROID_BANNER_ID";
		ads.miOS_banner_id = "IOS_BANNER_ID";
	}

	/// <summary>
	/// Each wall is 1 unit thick. The side walls' inner faces are at ±2.7125, so the outer columns
	/// at ±2.325 plus half a brick (0.35) reach 2.675 and stay clear of them. The floor's top is at
	/// -3.3.
	/// </summary>
	public static void Game()
	{
		GameObject cameraObject = Obj("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		Wall("LeftWall", -3.2125f, 0, 1, 12);
		Wall("RightWall", 3.2125f, 0, 1, 12);
		Wall("Ceiling", 0, 3.65f, 8, 1);
		// The floor gets the tag floor.
		Wall("Floor", 0, -3.8f, 8, 1).tag = "floor";
		Obj("MyDebugManager").AddComponent<MyDebugManager>().b_debugAll = debug;
		Obj("ClickSFX").AddComponent<AudioSource>();
		Obj("LevelUpSfx").AddComponent<AudioSource>();
		SFXController sfx = Obj("SFXController").AddComponent<SFXController>();
		sfx.mBallHitSfx = new AudioClip { name = "ballHit" };
		sfx.mCoinPickSfx = new AudioClip { name = "coinPick" };
		sfx.mBallPickSfx = new AudioClip { name = "ballPick" };

		Transform canvas = Obj("Canvas").transform;
		GameObject hud = Obj("HUD", canvas);
		GameStuff stuff = Obj("GameStuff").AddComponent<GameStuff>();
		stuff.txt_round = Label("Round", hud.transform);
		stuff.txt_bestRoundScore = Label("Best", hud.transform);
		stuff.txt_coins = Label("Coins", hud.transform);
		Obj("BrickChooser").AddComponent<BrickChooser>();
		BrickManager bricks = Obj("BrickManager").AddComponent<BrickManager>();
		// Brick kinds by index: 0 normal, 1 double, 2 extra ball pickup, 3 coin.
		bricks.goArray_bricks = new[] { normalBrick, doubleBrick, extraBallPickup, coin };
		bricks.trArray_spawnLocations = new Transform[7];
		// Column x is (i - 3) * 0.775. For example, i 0 gives -2.325, i 3 gives 0 and i 6 gives
		// 2.325, all at y 3.5.
		for (int i = 0; i < 7; i++) bricks.trArray_spawnLocations[i] = Obj("SpawnLocation" + i, null, (i - 3) * rowStep, spawnY).transform;
		bricks.tr_bricksParent = Obj("Bricks").transform;
		// The chances fall from 0.8 for two bricks to 0.05 for seven.
		bricks.f_spawn2BricksChance = 0.8f;
		bricks.f_spawn3BricksChance = 0.6f;
		bricks.f_spawn4BricksChance = 0.4f;
		bricks.f_spawn5BricksChance = 0.25f;
		bricks.f_spawn6BricksChance = 0.1f;
		bricks.f_spawn7BricksChance = 0.05f;
		bricks.f_brickMoveDownRate = 2f;
		bricks.b_canCheatSpawnBricks = debug;

		// One ball copy is placed on the launch line. It is renamed so that Show lists it as Ball,
		// whatever name Instantiate gives.
		GameObject launchBall = Object.Instantiate(ball, new Vector3(0, restY), Quaternion.identity);
		launchBall.name = "Ball";
		// The arrow is hidden until a drag aims at least f_minAimAngle upward.
		AimVisual aim = Obj("AimVisual", null, 0, restY).AddComponent<AimVisual>();
		aim.go_visual = Sprite("AimArrow", "arrow", aim.transform, 0, restY);
		aim.go_visual.SetActive(false);
		FastForwardManager fastForward = Obj("FastForwardManager").AddComponent<FastForwardManager>();
		// The fast forward button starts hidden.
		fastForward.go_fstFrwdButton = Button("FastForwardButton", canvas, "fastForward", false);
		// BallManager gets the prefab for extra balls and the scripts of the ball already placed.
		BallManager balls = Obj("BallManager").AddComponent<BallManager>();
		balls.go_prefabBall = ball;
		balls.scr_initialBallMovement = launchBall.GetComponent<BallMovement>();
		balls.scr_initialBallCollision = launchBall.GetComponent<BallCollision>();
		balls.scr_aimVisual = aim;
		balls.go_ballsNumberParent = Obj("BallCount");
		balls.txtMesh_ballsNumber = Obj("BallCountText", balls.go_ballsNumberParent.transform).AddComponent<TextMesh>();
		balls.scr_fastForwardManager = fastForward;
		balls.go_extraBallCountFloatingText = floatingText;
		balls.f_moveBallToFirstLandedBallRate = 20f;
		RoundManager round = Obj("RoundManager").AddComponent<RoundManager>();
		round.scr_aimVisual = aim;
		round.scr_fastForwardManager = fastForward;
		MyPlayerInput input = Obj("MyPlayerInput").AddComponent<MyPlayerInput>();
		input.scr_aimVisual = aim;
		input.go_debug = dragMarker;
		input.b_debugDrag = debug;

		GameObject pauseButton = Button("PauseButton", canvas, "pause");
		MyPauseManager pause = Obj("PauseManager", canvas).AddComponent<MyPauseManager>();
		// The pause panel starts hidden. Pausing hides the HUD and the pause button.
		pause.go_pauseStuff = Obj("PausePanel", canvas, active: false);
		pause.goArray_uiToDisableOnPause = new[] { hud, pauseButton };
		SoundButtons(pause, pause.go_pauseStuff.transform);
		MyEndManager end = Obj("EndManager", canvas).AddComponent<MyEndManager>();
		// The end panel uses the same field name, go_pauseStuff, as the pause manager and also
		// starts hidden.
		end.go_pauseStuff = Obj("EndPanel", canvas, active: false);
		end.txt_endRound = Label("EndRound", end.go_pauseStuff.transform);
		end.txt_bestRoundScore = Label("EndBest", end.go_pauseStuff.transform);
		SoundButtons(end, end.go_pauseStuff.transform);
		round.scr_myEndManager = end;
		// The ad and store objects are built again here because each scene builds its own.
		Advertising();
		Obj("Leaderboard").AddComponent<Leaderboard>();
		Obj("MyCommands").AddComponent<MyCommands>().b_canReset = debug;
	}
}
