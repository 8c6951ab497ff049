// Plays the example's scenes as a user would: typed commands in, what the game writes out.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// engine state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable {
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Engine and script state is static and outlives a scene, so every test starts from the same
	/// values and its own prefs file.
	/// </summary>
	public Play() {
		PlayerPrefs.path = Path.GetTempFileName();
		Time.timeScale = 1;
		Engine.quit = false;
		Social.localUser.authenticated = false;
		firstGame._sound = firstGame._music = 0;
		gameEngine2._isNewGame = false;
		touchFollow._ball_1 = basketCount._ball_1 = false;
		Console.SetOut(output);
	}

	public void Dispose() => File.Delete(PlayerPrefs.path);

	// starts the scene, then types the commands; returns what was written
	protected string Run(string scene, params string[] commands) {
		// Clearing first makes the returned text hold only this call's output.
		output.GetStringBuilder().Clear();
		// A null scene keeps playing the scene already running.
		if (scene != null) Host.Start(scene);
		foreach (string command in commands) {
			Host.Run(command);
		}
		return output.ToString();
	}

	protected string Then(params string[] commands) => Run(null, commands);

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string Text(string name) => Find(name).GetComponent<Text>().text;
	protected static Vector3 Position(string name) => Find(name).transform.position;
}
