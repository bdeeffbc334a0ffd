// The host's part of Unity: builds each scene's objects as the scene holds them, and wires its UI controls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host reads mInputType before loading a scene, Engine.Load calls Build with the build index,
/// and Click looks up mClicks by the name of a control object. Only the menu adds controls, so in
/// the other scenes every click name fails.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Program loads Menu when no index is given; the menu buttons pass Challenge and Versus to
	/// LoadSceneFromIndex.
	/// </summary>
	public const int Menu = 0, Challenge = 1, Versus = 2;
	/// <summary>
	/// Read only when a play scene is built, so setting it after that scene is built does not
	/// affect it.
	/// </summary>
	public static InputType mInputType = InputType.TypeB;
	/// <summary>
	/// Handlers keyed by control name; only slider handlers use the float, while buttons and
	/// toggles ignore it.
	/// </summary>
	static Dictionary<string, Action<float>> mClicks = new Dictionary<string, Action<float>>();

	public static void Build(int index)
	{
		// A name from the previous scene then no longer resolves: clicking it throws
		// KeyNotFoundException, which Program reports as an unreadable line.
		mClicks.Clear();
		new GameObject("Main Camera").AddComponent<Camera>();
		GameObject lBlanket = new GameObject("Blanket");
		lBlanket.AddComponent<WaveQueueBehaviour>();
		lBlanket.AddComponent<SpawnBlanketBehaviour>();
		// The menu returns here, so it has no input controller, ball, obstacles, players or level
		// box.
		if (index == Menu)
		{
			lBlanket.AddComponent<DemoBlanketBehaviour>();
			new GameObject("Title").AddComponent<SinusMovement>();
			Text lPress = Text("PressText");
			lPress.text = "Press a button";
			lPress.gameObject.AddComponent<BlinkingTextBehaviour>();
			Slider("MusicVolumeSlider", o => o.MusicVolume);
			Slider("SoundVolumeSlider", o => o.SoundVolume);
			Toggle("MuteSoundToggle", o => o.MuteSound);
			Toggle("MuteMusicToggle", o => o.MuteMusic);
			Toggle("StaminaToggle", o => o.StaminaOn);
			Toggle("VsObstaclesToggle", o => o.VsObstacleOn);
			OpenSceneBehaviour lChallenge = new GameObject("ChallengeButton").AddComponent<OpenSceneBehaviour>();
			// The lambda keeps this component, so the click still reaches it however many objects
			// share the name.
			mClicks["ChallengeButton"] = v => lChallenge.LoadSceneFromIndex(Challenge);
			OpenSceneBehaviour lVersus = new GameObject("VersusButton").AddComponent<OpenSceneBehaviour>();
			mClicks["VersusButton"] = v => lVersus.LoadSceneFromIndex(Versus);
			ExitGameBehaviour lExit = new GameObject("ExitButton").AddComponent<ExitGameBehaviour>();
			mClicks["ExitButton"] = v => lExit.Quit();
			return;
		}
		// Play scenes only: the controller gets the input type chosen on the command line.
		lBlanket.AddComponent<WaveInputControllerBehaviour>().mInputType = mInputType;

		ScrollBackgroundBehaviour lBackground = new GameObject("Background").AddComponent<ScrollBackgroundBehaviour>();
		// Each pair sits one sprite width apart: Layer makes 18-wide sprites, placed at x = 0 and
		// x = 18.
		lBackground.mForegroundFirst = Layer("ForegroundFirst", 0f);
		lBackground.mForegroundSecond = Layer("ForegroundSecond", 18f);
		lBackground.mMiddlegroundFirst = Layer("MiddlegroundFirst", 0f);
		lBackground.mMiddlegroundSecond = Layer("MiddlegroundSecond", 18f);
		lBackground.mBackgroundFirst = Layer("BackgroundFirst", 0f);
		lBackground.mBackgroundSecond = Layer("BackgroundSecond", 18f);

		// As a prefab the ball is kept out of the running scene; SpawnBallBehavior gets it, and
		// the AudioSource added here is the one PlaySoundOnCollisionBehaviour sets up in Start.
		GameObject lBall = Engine.Prefab("Ball");
		lBall.AddComponent<PlayBallBehavior>();
		lBall.AddComponent<BoxCollider2D>();
		lBall.AddComponent<AudioSource>();
		lBall.AddComponent<PlaySoundOnCollisionBehaviour>().sound = new AudioClip { name = "Bounce" };
		new GameObject("BallSpawner").AddComponent<SpawnBallBehavior>().mPrefab = lBall;

		// A trigger box at the origin with half sizes 10 by 6. After "out 3" the ball is at (3,
		// -100); since 100 > 6, Engine.Triggers sends OnTriggerExit2D once, provided the ball was
		// inside in an earlier frame.
		Box("LevelBox", new Vector2(20f, 12f)).AddComponent<LevelBoxBehaviour>();
		// Half sizes 12 by 8, larger than the level box.
		GameObject lObstacleBox = Box("ObstacleBox", new Vector2(24f, 16f));
		// Any index other than Versus gets the Challenge spawn type.
		lObstacleBox.AddComponent<ObstacleActiveBoxBehaviour>().mObstacleSpawnType = index == Versus ? ObstacleSpawnType.Versus : ObstacleSpawnType.Challenge;
		GameObject lWall = Obstacle("Wall");
		lWall.AddComponent<WallBehaviour>().mSprites = Sprites("Wall", new Vector2(0.5f, 3f));
		lObstacleBox.AddComponent<SpawnWallBehaviour>().mPrefab = lWall;
		GameObject lFakeBall = Obstacle("FakeBall");
		lFakeBall.AddComponent<FakeBallBehaviour>().mSprites = Sprites("FakeBall", new Vector2(1f, 1f));
		lObstacleBox.AddComponent<SpawnFakeBallBehaviour>().mPrefab = lFakeBall;

		StaminaBar("StaminaBarA", StaminaOfPlayer.PlayerA);
		StaminaBar("StaminaBarB", StaminaOfPlayer.PlayerB);
		PlayerVisualizerBehaviour lPlayers = new GameObject("Players").AddComponent<PlayerVisualizerBehaviour>();
		// Player A's head is at x = 6, player B's at x = -6, both at y = -1.
		lPlayers.mPlayerAAnimation = Player("PlayerA", 6f);
		lPlayers.mPlayerBAnimation = Player("PlayerB", -6f);
		new GameObject("Exit").AddComponent<ExitGameScript>();
		// Only Versus gets the score and timer texts; Show prints every Text by object name.
		if (index == Versus)
		{
			MatchMaker lMatchMaker = new GameObject("MatchMaker").AddComponent<MatchMaker>();
			lMatchMaker.mScoreAText = Text("ScoreA");
			lMatchMaker.mScoreBText = Text("ScoreB");
			lMatchMaker.mTimerText = Text("Timer");
		}
	}

	// The UI event of a control, as the scene wires it: a toggle flips, a slider takes the value, a button is pressed.
	public static void Click(string name, float value = 0f) => mClicks[name](value);

	// The ball drops below the level box at x, as the physics would move it.
	public static void Out(float x) => Object.FindObjectOfType<PlayBallBehavior>().transform.position = new Vector3(x, -100f, 0f);

	// The ball hits something: the collision message that the physics would send.
	public static void Hit() => Object.FindObjectOfType<PlayBallBehavior>().gameObject.SendMessage("OnCollisionEnter");

	static Text Text(string name) => new GameObject(name).AddComponent<Text>();

	static void Slider(string name, Func<OptionsBehaviour, Action<float>> handler)
	{
		GameObject lControl = new GameObject(name);
		Slider lSlider = lControl.AddComponent<Slider>();
		OptionsBehaviour lOptions = lControl.AddComponent<OptionsBehaviour>();
		// The slider takes the value before the options handler runs, so both see the same number:
		// "click MusicVolumeSlider 0.3" gives 0.3 to each.
		mClicks[name] = v => { lSlider.value = v; handler(lOptions)(v); };
	}

	static void Toggle(string name, Func<OptionsBehaviour, Action<bool>> handler)
	{
		GameObject lControl = new GameObject(name);
		Toggle lToggle = lControl.AddComponent<Toggle>();
		OptionsBehaviour lOptions = lControl.AddComponent<OptionsBehaviour>();
		// The flip comes first and the handler gets the new state: a toggle starting off passes
		// true on its first click and false on the second.
		mClicks[name] = v => { lToggle.isOn = !lToggle.isOn; handler(lOptions)(lToggle.isOn); };
	}

	static GameObject Layer(string name, float x)
	{
		GameObject lLayer = new GameObject(name);
		// Width 18 matches the 18-unit offset of each second layer.
		lLayer.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name, size = new Vector2(18f, 10f) };
		lLayer.transform.position = new Vector3(x, 0f, 0f);
		return lLayer;
	}

	static GameObject Box(string name, Vector2 size)
	{
		GameObject lBox = new GameObject(name);
		BoxCollider2D lCollider = lBox.AddComponent<BoxCollider2D>();
		// Engine.Triggers only checks colliders that are triggers.
		lCollider.isTrigger = true;
		lCollider.size = size;
		return lBox;
	}

	static GameObject Obstacle(string name)
	{
		// A prefab with only a renderer and a collider; callers add the script and give it
		// sprites, and the obstacle box gets it as mPrefab.
		GameObject lObstacle = Engine.Prefab(name);
		lObstacle.AddComponent<SpriteRenderer>();
		lObstacle.AddComponent<BoxCollider2D>();
		return lObstacle;
	}

	/// <summary>
	/// Three sprites of one size, named with suffixes 1 to 3.
	/// </summary>
	static Sprite[] Sprites(string name, Vector2 size) => new[] {
		new Sprite { name = name + "1", size = size },
		new Sprite { name = name + "2", size = size },
		new Sprite { name = name + "3", size = size }
	};

	static void StaminaBar(string name, StaminaOfPlayer player)
	{
		GameObject lBar = new GameObject(name);
		lBar.AddComponent<Image>();
		lBar.AddComponent<StaminaImageBehaviour>().mStaminaOfPlayer = player;
	}

	static PlayerAnimationBehaviour Player(string name, float x)
	{
		PlayerAnimationBehaviour lPlayer = new GameObject(name).AddComponent<PlayerAnimationBehaviour>();
		lPlayer.mHand = new GameObject(name + "Hand");
		lPlayer.mHead = new GameObject(name + "Head");
		// The hand stays at the origin; only the head is placed.
		lPlayer.mHead.transform.position = new Vector3(x, -1f, 0f);
		return lPlayer;
	}
}
