using System;
using System.IO;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game through Player's scenes in a fresh data folder and drives it with Player's
/// typed commands.
/// </summary>
public abstract class PlayerTest : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "slices-tests", Guid.NewGuid().ToString("N"));

	protected PlayerTest()
	{
		Debug.Output = TextWriter.Null;
		Constants.mode = 0;
		Constants.theme = 0;
		GameSettings.tunichRules = false;
		GameSettingsHandler.WORLDTOUR_GAME = false;
		Application.systemLanguage = SystemLanguage.English;
		Application.quitRequested = false;
		LocalizationManager.CurrentLanguage = "English";
		Directory.CreateDirectory(data);
		Application.persistentDataPath = data;
	}

	/// <summary>Marks the tutorial as done, so the game opens Main.</summary>
	protected static void TutorialDone()
	{
		PlayerPrefs.SetInt("madeTutorialAtStart", 1);
		PlayerPrefsX.SetBool("hdSlic", true);
	}

	protected void Boot(int width = 1080, int height = 1920)
	{
		Shell.Boot(data, width, height);
	}

	// The editor's scene switch, for a test that starts in a scene.
	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Do("wait 0.1");
	}

	protected static string Do(params string[] commands)
	{
		return string.Concat(commands.Select(Shell.Execute));
	}

	protected static GameObject Find(string name)
	{
		return Host.Objects.First(o => o.name == name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		return Get<UnityEngine.UI.Text>(name).text;
	}

	public void Dispose()
	{
		Host.Reset();
		Directory.Delete(data, true);
	}
}
