using System;
using UnityEngine;

/// <summary>
/// Plays the level: each argument X,Y (screen pixels, origin bottom left) is a throw, pressed on the girl and
/// released at that point, followed by a second of play; then the level plays on until Game completes it.
/// </summary>
public static class Program {
	public const float Step = 0.02f;

	public static void Main(string[] args)
	{
		Scene.Load();
		Engine.Frame(Step);
		foreach (string arg in args) {
			string[] xy = arg.Split(',');
			Throw(new Vector3(int.Parse(xy[0]), int.Parse(xy[1]), 0));
			Play(1);
		}
		while (Time.timeScale > 0)
			Engine.Frame(Step);
		foreach (string name in new[] { "Score", "Ac", "Round" })
			Console.WriteLine(name + ": " + GameObject.Find(name).GetComponent<TextMesh>().text);
	}

	/// <summary>Presses the mouse on the girl, moves it through each screen point, then releases it.</summary>
	public static void Throw(params Vector3[] path)
	{
		Input.mousePosition = Scene.girlOnScreen;
		Input.mouseButton = true;
		Engine.Frame(Step);
		foreach (Vector3 point in path) {
			Input.mousePosition = point;
			Engine.Frame(Step);
		}
		Input.mouseButton = false;
		Engine.Frame(Step);
	}

	public static void Play(float seconds)
	{
		for (int i = 0; i < seconds / Step; i++)
			Engine.Frame(Step);
	}
}
