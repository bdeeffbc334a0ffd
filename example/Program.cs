// The host's part of Unity: loads a scene, runs its frames on the keys and clicks a person types, one command a line,
// and prints what the game now shows.
//   dotnet run --project example -- [scene build index, default 0] [TypeA|TypeB|TypeC, default TypeB]
//   N [key or button ...]   run N frames of 0.02 s with those held (space, q, escape, PlayerAButton, PlayerBButton)
//   click NAME [VALUE]      the UI event of a control: a toggle, a slider with its value, or a button
//   out X                   the ball drops out of the level box at x = X
//   hit                     the ball hits something
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.mInputType = args.Length > 1 ? Enum.Parse<InputType>(args[1]) : InputType.TypeB;
Engine.BuildScene = Scenes.Build;
Engine.Load(args.Length > 0 ? int.Parse(args[0]) : Scenes.Menu);
string lLine;
while (!Engine.quit && (lLine = Console.ReadLine()) != null)
{
	string[] lWords = lLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		if (lWords[0] == "click")
			Scenes.Click(lWords[1], lWords.Length > 2 ? float.Parse(lWords[2]) : 0f);
		else if (lWords[0] == "out")
			Scenes.Out(float.Parse(lWords[1]));
		else if (lWords[0] == "hit")
			Scenes.Hit();
		else
			for (int i = int.Parse(lWords[0]); i > 0; i--)
				Engine.Frame(lWords[1..]);
	}
	catch (Exception e)
	{
		Console.Error.WriteLine($"cannot read '{lLine}': {e.Message}");
		continue;
	}
	Console.WriteLine(Show());
}

static string Show()
{
	SpawnBlanketBehaviour lBlanket = Object.FindObjectOfType<SpawnBlanketBehaviour>();
	WaveInputControllerBehaviour lInput = Object.FindObjectOfType<WaveInputControllerBehaviour>();
	PlayBallBehavior lBall = Object.FindObjectOfType<PlayBallBehavior>();
	AudioSource lSound = lBall?.GetComponent<AudioSource>();
	string lTexts = string.Join(" ", Object.FindObjectsOfType<Text>().Select(t => $"{t.name}='{t.text}'"));
	string lOptions = string.Join(" ", new[] { "MusicVolume", "SoundVolume", "MuteSound", "MuteMusic", "StaminaOn", "VsObstacleOn" }.Select(k =>
		$"{k}={(!PlayerPrefs.HasKey(k) ? "-" : k.EndsWith("Volume") ? PlayerPrefs.GetFloat(k) : PlayerPrefs.GetInt(k))}"));
	return $"scene {Engine.sceneIndex} t={Time.time:F2} | ends B {lBlanket.mYCoords?[0]:F2} A {lBlanket.mYCoords?[^1]:F2}"
		+ (lInput == null ? "" : $" | energy A {lInput.mEnergyPlayerA:F2} B {lInput.mEnergyPlayerB:F2}")
		+ $" | {lTexts} | balls {Object.FindObjectsOfType<PlayBallBehavior>().Length} walls {Object.FindObjectsOfType<WallBehaviour>().Length} fake balls {Object.FindObjectsOfType<FakeBallBehaviour>().Length}"
		+ (lSound == null ? "" : $" | ball sound {(lSound.isPlaying ? "playing" : "quiet")} volume {lSound.volume:F2}{(lSound.mute ? " muted" : "")}")
		+ $" | saved {lOptions}";
}
