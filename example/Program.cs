using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the game at 60 frames a second and plays a player's part: a tap on the title, a finger on
/// the ship that sweeps it left and right, a pause and a play, and a tap on the game-over screen.
/// </summary>
public static class Program
{
	const float Frame = 1 / 60f;

	public static void Main()
	{
		Scenes.Register();
		Engine.Load(0);
		int scene = 0, frames = 0;
		bool gameOverSeen = false;
		string hud = "";
		int shots = 0;
		var flying = new HashSet<UnityEngine.Object>();
		for (int i = 0; i < 60 * 240; i++)
		{
			if (Application.loadedLevel != scene)
			{
				if (scene == 1) Console.WriteLine("the ship fired " + shots + " shots");
				scene = Application.loadedLevel;
				frames = 0;
				Engine.Release();
				if (scene == 2) gameOverSeen = true;
				if (scene == 0 && gameOverSeen) break;
			}
			frames++;
			if (scene == 0 && frames == 60) Tap(160, 240);
			else if (scene == 2 && frames == 360) Tap(160, 240);
			else if (scene == 1) Play(frames);
			else Engine.Step(Frame);
			UnityEngine.Object[] bullets = UnityEngine.Object.FindObjectsOfType(typeof(BulletPlayer));
			shots += bullets.Count(b => !flying.Contains(b));
			flying = new HashSet<UnityEngine.Object>(bullets);
			var score = UnityEngine.Object.FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
			if (score != null && score.scoreGUI.text != "" && score.scoreGUI.text + "/" + score.liveGUI.text != hud)
			{
				hud = score.scoreGUI.text + "/" + score.liveGUI.text;
				Console.WriteLine("HUD: score " + score.scoreGUI.text + ", lives " + score.liveGUI.text);
			}
		}
		Console.WriteLine("stopped on scene " + Application.loadedLevel + " at " + Time.time.ToString("0.0") + " s");
	}

	static void Tap(float x, float y)
	{
		Engine.Press(x, y);
		Engine.Step(Frame);
		Engine.Release();
	}

	/// <summary>
	/// In the stage: press the ship (it starts at screen point 160, 127.5) and sweep it; at 20 s tap
	/// pause, 2 s later tap play, then take the ship again.
	/// </summary>
	static void Play(int frames)
	{
		float x = 160 + 130 * (float)Math.Sin((frames - 60) * Frame * 1.3f);
		if (frames == 60 || frames == 1340) Engine.Press(x, 127.5f);
		else if (frames == 1200 || frames == 1320)
		{
			Engine.Release();
			Tap(295, 461);
			return;
		}
		Engine.Move(x, 127.5f);
		Engine.Step(Frame);
	}
}
