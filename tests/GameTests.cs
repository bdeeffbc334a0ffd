using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// One test for each thing the game does, through the example's scenes run by the stand-in's frames; the stand-in is static, so they run one at a time.
public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Engine.quit = false;
		Engine.BuildScene = Scenes.Build;
	}

	static void Load(int index, InputType inputType = InputType.TypeB)
	{
		Scenes.mInputType = inputType;
		Engine.Load(index);
		Frames(2);
	}

	static void Frames(int count, params string[] held)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(held);
	}

	static T Find<T>() => Object.FindObjectOfType<T>();
	static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	static float[] Heights() => Find<WaveQueueBehaviour>().GetSummedHeightValueArray();
	static int Obstacles() => Object.FindObjectsOfType<WallBehaviour>().Length + Object.FindObjectsOfType<FakeBallBehaviour>().Length;

	[Fact]
	public void BlanketShowsPlayerAAtItsRightEndAndBAtItsLeft()
	{
		Load(Scenes.Versus);
		SpawnBlanketBehaviour lBlanket = Find<SpawnBlanketBehaviour>();
		int lLast = lBlanket.mNumElements - 1;
		Frames(10, "PlayerBButton");
		Vector2[] lPoints = lBlanket.GetComponent<PolygonCollider2D>().points;
		Assert.True(lPoints[lLast].y > 0f);
		Assert.Equal(0f, lPoints[0].y);
		Assert.Equal(lPoints[lLast].y, lBlanket.GetComponent<LineRenderer>().GetPosition(lLast).y);
		Frames(10, "PlayerAButton");
		Assert.True(lBlanket.GetComponent<PolygonCollider2D>().points[0].y > 0f);
		Assert.True(lBlanket.GetComponent<LineRenderer>().GetPosition(0).y > 0f);
	}

	[Fact]
	public void HeightAtAWorldXIsThatOfTheElementUnderIt()
	{
		Load(Scenes.Versus);
		Frames(10, "PlayerBButton");
		WaveQueueBehaviour lQueue = Find<WaveQueueBehaviour>();
		Assert.Equal(Heights()[^1], lQueue.GetHeightValueForWorldPosX(4.99f));
		Assert.Equal(Heights()[0], lQueue.GetHeightValueForWorldPosX(-4.99f));
		Assert.NotEqual(Heights()[0], Heights()[^1]);
	}

	[Fact]
	public void TypeAPressAndReleaseMakesThatPlayersWave()
	{
		Load(Scenes.Versus, InputType.TypeA);
		Frames(5);
		Assert.Equal(0f, Heights()[0]);
		Assert.Equal(0f, Heights()[^1]);
		Frames(1, "space", "q");
		Frames(5);
		Assert.NotEqual(0f, Heights()[^1]);
		Assert.NotEqual(0f, Heights()[0]);
		Load(Scenes.Versus, InputType.TypeA);
		Frames(300, "q");
		Frames(6);
		float lSixSeconds = Heights()[0];
		Load(Scenes.Versus, InputType.TypeA);
		Frames(500, "q");
		Frames(6);
		Assert.Equal(lSixSeconds, Heights()[0]);
	}

	[Fact]
	public void TypeBHoldingRaisesTheWaveAndDrainsEnergyThatComesBack()
	{
		Load(Scenes.Versus);
		WaveInputControllerBehaviour lInput = Find<WaveInputControllerBehaviour>();
		Frames(50, "PlayerAButton");
		Assert.True(Heights()[0] > 0f);
		Assert.True(lInput.mEnergyPlayerB < 0.7f);
		Assert.Equal(1f, lInput.mEnergyPlayerA);
		Frames(100);
		Assert.Equal(1f, lInput.mEnergyPlayerB);
	}

	[Fact]
	public void StaminaOffKeepsEnergyFull()
	{
		PlayerPrefs.SetInt("StaminaOn", 0);
		Load(Scenes.Versus);
		Frames(50, "PlayerAButton");
		Assert.True(Heights()[0] > 0f);
		Assert.Equal(1f, Find<WaveInputControllerBehaviour>().mEnergyPlayerB);
	}

	[Fact]
	public void TypeCHoldingRaisesAndLettingGoLowersAndResetLevels()
	{
		Load(Scenes.Versus, InputType.TypeC);
		Frames(10, "PlayerAButton");
		Assert.True(Heights()[^1] > 1f);
		Frames(20);
		Assert.True(Heights()[^1] < -1f);
		Find<WaveInputControllerBehaviour>().resetInputTime();
		Frames(1);
		Assert.InRange(Heights()[^1], -0.5f, 0f);
	}

	[Fact]
	public void StaminaBarsFollowTheirPlayersEnergy()
	{
		Load(Scenes.Versus);
		Frames(30, "PlayerAButton");
		WaveInputControllerBehaviour lInput = Find<WaveInputControllerBehaviour>();
		Assert.Equal(lInput.mEnergyPlayerB, Find<Image>("StaminaBarB").fillAmount);
		Assert.Equal(lInput.mEnergyPlayerA, Find<Image>("StaminaBarA").fillAmount);
		Assert.True(Find<Image>("StaminaBarB").fillAmount < Find<Image>("StaminaBarA").fillAmount);
	}

	[Fact]
	public void StaminaBarWithNoInputControllerRemovesItself()
	{
		Load(Scenes.Menu);
		GameObject lBar = new GameObject("StaminaBar");
		lBar.AddComponent<Image>();
		lBar.AddComponent<StaminaImageBehaviour>();
		Frames(2);
		Assert.Null(lBar.GetComponent<StaminaImageBehaviour>());
	}

	[Fact]
	public void MenuBlanketMovesByItself()
	{
		Load(Scenes.Menu);
		float[] lBefore = Find<SpawnBlanketBehaviour>().mYCoords;
		Frames(5);
		Assert.NotEqual(lBefore, Find<SpawnBlanketBehaviour>().mYCoords);
	}

	[Fact]
	public void BallAppearsAboveTheWaterWhenTheSceneStarts()
	{
		Load(Scenes.Challenge);
		Assert.Single(Object.FindObjectsOfType<PlayBallBehavior>());
		Assert.Equal(Find<SpawnBallBehavior>().mHeight, Find<PlayBallBehavior>().transform.position.y);
	}

	[Fact]
	public void BallLostInVersusScoresBlocksInputAndComesBack()
	{
		Load(Scenes.Versus);
		WaveInputControllerBehaviour lInput = Find<WaveInputControllerBehaviour>();
		Scenes.Out(-3f);
		Frames(1);
		Assert.Equal("1", Find<Text>("ScoreA").text);
		Assert.Empty(Object.FindObjectsOfType<PlayBallBehavior>());
		Assert.True(lInput.mInputBlocked);
		Frames(140);
		Assert.Empty(Object.FindObjectsOfType<PlayBallBehavior>());
		Frames(20);
		Assert.Single(Object.FindObjectsOfType<PlayBallBehavior>());
		Assert.False(lInput.mInputBlocked);
		Scenes.Out(3f);
		Frames(1);
		Assert.Equal("1", Find<Text>("ScoreB").text);
	}

	[Fact]
	public void SomethingElseLeavingTheLevelBoxDoesNothing()
	{
		Load(Scenes.Challenge);
		GameObject lThing = new GameObject("Thing");
		lThing.AddComponent<BoxCollider2D>();
		Frames(1);
		lThing.transform.position = new Vector3(0f, -100f, 0f);
		Frames(2);
		Assert.Equal(Scenes.Challenge, Engine.sceneIndex);
	}

	[Fact]
	public void BallLostInChallengeGoesBackToTheMenu()
	{
		Load(Scenes.Challenge);
		Scenes.Out(0f);
		Frames(1);
		Assert.Equal(Scenes.Menu, Engine.sceneIndex);
	}

	[Fact]
	public void ScoresAndATimerSinceTheLastPoint()
	{
		Load(Scenes.Versus);
		Frames(100);
		Assert.Equal("2", Find<Text>("Timer").text);
		Assert.Equal("0", Find<Text>("ScoreA").text);
		Scenes.Out(-3f);
		Frames(2);
		Assert.Equal("0", Find<Text>("Timer").text);
		Assert.Equal("1", Find<Text>("ScoreA").text);
	}

	[Fact]
	public void FirstToTenEndsTheMatchInTheMenu()
	{
		Load(Scenes.Versus);
		for (int i = 0; i < 9; i++)
		{
			Scenes.Out(3f);
			Frames(160);
		}
		Assert.Equal("9", Find<Text>("ScoreB").text);
		Scenes.Out(3f);
		Frames(1);
		Assert.Equal(Scenes.Menu, Engine.sceneIndex);
	}

	[Fact]
	public void ObstaclesAppearAtTheirRateAndGoWhenTheyLeaveTheBox()
	{
		Load(Scenes.Challenge);
		Frames(490);
		Assert.Equal(0, Obstacles());
		Frames(20);
		Assert.Equal(1, Obstacles());
		Find<ObstacleActiveBoxBehaviour>().SpawnWall();
		Find<ObstacleActiveBoxBehaviour>().SpawnFakeBall();
		Frames(1);
		Component[] lObstacles = Object.FindObjectsOfType<WallBehaviour>().Concat<Component>(Object.FindObjectsOfType<FakeBallBehaviour>()).ToArray();
		foreach (FakeBallBehaviour lFakeBall in lObstacles.OfType<FakeBallBehaviour>())
			lFakeBall.transform.position = new Vector3(0f, -100f, 0f);
		Frames(300);
		Assert.All(lObstacles, o => Assert.True(o == null));
	}

	[Fact]
	public void VsObstacleOffStopsObstaclesInVersusOnly()
	{
		PlayerPrefs.SetInt("VsObstacleOn", 0);
		Load(Scenes.Versus);
		Frames(600);
		Assert.Equal(0, Obstacles());
		Load(Scenes.Challenge);
		Frames(600);
		Assert.Equal(1, Obstacles());
	}

	[Fact]
	public void WallTakesASpriteOfItsSetAndMovesAcross()
	{
		Load(Scenes.Versus);
		Find<ObstacleActiveBoxBehaviour>().SpawnWall();
		Frames(1);
		WallBehaviour lWall = Find<WallBehaviour>();
		Assert.Contains(lWall.GetComponent<SpriteRenderer>().sprite, lWall.mSprites);
		float lStartX = lWall.transform.position.x;
		Frames(50);
		Assert.True(Mathf.Abs(lWall.transform.position.x) < Mathf.Abs(lStartX) - 3f);
	}

	[Fact]
	public void FakeBallTakesASpriteOfItsSet()
	{
		Load(Scenes.Challenge);
		Find<ObstacleActiveBoxBehaviour>().SpawnFakeBall();
		Frames(1);
		FakeBallBehaviour lFakeBall = Find<FakeBallBehaviour>();
		Assert.Contains(lFakeBall.GetComponent<SpriteRenderer>().sprite, lFakeBall.mSprites);
	}

	[Fact]
	public void OptionsShowTheSavedValueAndSaveChanges()
	{
		PlayerPrefs.SetFloat("MusicVolume", 0.8f);
		PlayerPrefs.SetInt("MuteSound", 1);
		Load(Scenes.Menu);
		Assert.Equal(0.8f, Find<Slider>("MusicVolumeSlider").value);
		Assert.True(Find<Toggle>("MuteSoundToggle").isOn);
		Scenes.Click("MuteSoundToggle");
		Scenes.Click("SoundVolumeSlider", 0.3f);
		Assert.Equal(0, PlayerPrefs.GetInt("MuteSound"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("SoundVolume"));
	}

	[Fact]
	public void OptionWithNoSavedValueShowsAndSavesItsDefault()
	{
		Load(Scenes.Menu);
		Assert.Equal(0.5f, Find<Slider>("SoundVolumeSlider").value);
		Assert.True(Find<Toggle>("StaminaToggle").isOn);
		Assert.False(Find<Toggle>("MuteMusicToggle").isOn);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.Equal(1, PlayerPrefs.GetInt("StaminaOn"));
		Assert.Equal(0, PlayerPrefs.GetInt("MuteMusic", -1));
	}

	[Fact]
	public void HandsHoldTheBlanketsEndsAndHeadsLookAtTheBall()
	{
		Load(Scenes.Versus);
		Frames(20, "PlayerBButton");
		SpawnBlanketBehaviour lBlanket = Find<SpawnBlanketBehaviour>();
		Vector3 lHandA = Find<Transform>("PlayerAHand").position;
		Assert.Equal(lBlanket.mWidth / 2, lHandA.x);
		Assert.Equal(lBlanket.mYCoords[^1] * lBlanket.mHeight, lHandA.y);
		Assert.True(lHandA.y > 0f);
		Assert.Equal(-lBlanket.mWidth / 2, Find<Transform>("PlayerBHand").position.x);
		float lHeadA = Find<Transform>("PlayerAHead").localRotation.eulerAngles.z;
		float lHeadB = Find<Transform>("PlayerBHead").localRotation.eulerAngles.z;
		Assert.InRange(lHeadB, 1f, 89f);
		Assert.Equal(360f, lHeadA + lHeadB, 3);
	}

	[Fact]
	public void BackgroundLayersScrollAndWrapRound()
	{
		Load(Scenes.Versus);
		ScrollBackgroundBehaviour lBackground = Find<ScrollBackgroundBehaviour>();
		Frames(900);
		float lFirst = lBackground.mForegroundFirst.transform.position.x;
		Assert.InRange(lFirst, -1f, 0f);
		Assert.Equal(18f, lBackground.mForegroundSecond.transform.position.x - lFirst, 3);
		Assert.Equal(-5.4f, lBackground.mMiddlegroundFirst.transform.position.x, 1);
		Assert.Equal(-1.8f, lBackground.mBackgroundFirst.transform.position.x, 1);
	}

	[Fact]
	public void ButtonsOpenScenesEscapeGoesBackAndExitStopsPlay()
	{
		Load(Scenes.Menu);
		Scenes.Click("VersusButton");
		Frames(1);
		Assert.Equal(Scenes.Versus, Engine.sceneIndex);
		Frames(1, "escape");
		Frames(1);
		Assert.Equal(Scenes.Menu, Engine.sceneIndex);
		Scenes.Click("ChallengeButton");
		Frames(1);
		Assert.Equal(Scenes.Challenge, Engine.sceneIndex);
		Load(Scenes.Menu);
		Scenes.Click("ExitButton");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CollisionPlaysAtTheSavedSoundVolumeAndMuteSilencesIt()
	{
		PlayerPrefs.SetFloat("SoundVolume", 0.2f);
		Load(Scenes.Versus);
		Scenes.Hit();
		AudioSource lSound = Find<PlayBallBehavior>().GetComponent<AudioSource>();
		Assert.True(lSound.isPlaying);
		Assert.Equal(0.2f, lSound.volume);
		Assert.False(lSound.mute);
		PlayerPrefs.SetInt("MuteSound", 1);
		Load(Scenes.Versus);
		Assert.True(Find<PlayBallBehavior>().GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void TextShowsOneSecondAndHidesTheNext()
	{
		Engine.Load(Scenes.Menu);
		Text lText = Find<Text>("PressText");
		string lShown = lText.text;
		int lShownFrames = 0;
		for (int i = 0; i < 100; i++)
		{
			Frames(1);
			lShownFrames += lText.text == lShown ? 1 : 0;
			Assert.Contains(lText.text, new[] { lShown, "" });
		}
		Assert.InRange(lShownFrames, 49, 51);
	}

	[Fact]
	public void ObjectBobsRoundWhereItStarted()
	{
		Load(Scenes.Menu);
		Transform lTitle = Find<Transform>("Title");
		float[] lHeights = Enumerable.Range(0, 400).Select(i => { Frames(1); return lTitle.position.y; }).ToArray();
		Assert.Equal(1f, lHeights.Max(), 2);
		Assert.Equal(-1f, lHeights.Min(), 2);
		Assert.Equal(0f, lTitle.position.x);
	}
}
