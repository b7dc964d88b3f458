/*
 * Exercises language buttons, the I2 coroutine manager, the JSON position writer, two effect
 * scripts and several animation events. Each test boots through PlayerTest, which runs typed
 * commands via Do and finds objects by name. Most tests then use Open to switch to the scene under
 * test before checking components.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using EpicToonFX;
using I2.Loc;
using UnityEngine;
using Xunit;

public class OtherTests : PlayerTest
{
	/// <summary>
	/// The tutorial is marked done before Boot so the game opens Main; Load then switches to the
	/// wanted scene and waits 0.1 seconds.
	/// </summary>
	void Open(string scene)
	{
		TutorialDone();
		Boot();
		Load(scene);
	}

	/// <summary>
	/// Reads the first string of the level label; the language tests compare it after each switch.
	/// </summary>
	static string Level => Get<LabelTextLevel>("txt level").strings[0];

	// dfSetLanguage through SimpleButton, tk2dChangeLanguage, ScriptLocalization.
	[Fact]
	public void LanguageButtonsChangeTexts()
	{
		Open("Info");
		Assert.Equal("Level", Level);
		Do("tap btRussian");
		Assert.Equal("Уровень", Level);
		Do("click Languages SetLanguage_French");
		Assert.Equal("Niveau", Level);
		Assert.Equal("Niveau", ScriptLocalization.Get("Label/Level"));
	}

	/// <summary>
	/// Both rows must leave English current and the label unchanged: one taps the button whose
	/// language was rewritten, the other passes the name to SetLanguage.
	/// </summary>
	[Theory]
	[InlineData("tap btRussian")]
	[InlineData("click Languages SetLanguage Klingon")]
	public void UnknownLanguageIgnored(string command)
	{
		Open("Info");
		// Overwriting the button's language before the tap sends the unknown name through the
		// button path.
		Get<dfSetLanguage>("btRussian").Language = "Klingon";
		Do(command);
		Assert.Equal("English", LocalizationManager.CurrentLanguage);
		Assert.Equal("Level", Level);
	}

	// The coroutine runs to its end, across a scene load.
	[Fact]
	public void CoroutineManagerRunsToEnd()
	{
		var steps = new List<int>();
		// Each step appends its number, so the list shows how far the coroutine got.
		IEnumerator Run()
		{
			steps.Add(1);
			yield return null;
			steps.Add(2);
			yield return new WaitForSeconds(1);
			steps.Add(3);
		}
		Open("Main");
		I2.CoroutineManager.Start(Run());
		// Start runs the coroutine up to its first yield, so only 1 is recorded at once.
		Assert.Equal(new[] { 1 }, steps);
		// Load's 0.1 second wait lets the null yield pass, adding 2 while the one-second wait is
		// still pending.
		Load("Info");
		Assert.Equal(new[] { 1, 2 }, steps);
		// After one more second the wait ends and 3 is added.
		Do("wait 1");
		Assert.Equal(new[] { 1, 2, 3 }, steps);
	}

	// JSONPositionCreator writes the positions as JSON.
	[Theory]
	[InlineData(new float[] { 1.5f, 2, 3, -4, 0, 5 }, "{\"positions\":[[1.5,2,3],[-4,0,5]]}")]
	[InlineData(new float[0], "{\"positions\":[]}")]
	public void SaveJsonWritesPositions(float[] xyz, string json)
	{
		var list = new List<Transform>();
		// Values are read in triples: the first row gives two transforms, at (1.5, 2, 3) and (-4,
		// 0, 5); the empty row gives none and an empty array.
		for (int i = 0; i < xyz.Length; i += 3)
		{
			var t = new GameObject("p" + i).transform;
			t.localPosition = new Vector3(xyz[i], xyz[i + 1], xyz[i + 2]);
			list.Add(t);
		}
		// A device whose culture writes a decimal comma still writes JSON numbers.
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Under de-DE, 1.5 is formatted as "1,5", while the expected JSON has "1.5". The culture
		// is restored right after the call, before the file is read.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		JSONPositionCreator.SaveJson("positions", list);
		CultureInfo.CurrentCulture = culture;
		// The file lands in the data folder, which PlayerTest sets as the persistent data path.
		Assert.Equal(json, File.ReadAllText(Path.Combine(data, "positions.txt")));
	}

	// The light fades out and goes, the pitch varies within ±10%.
	[Fact]
	public void LightFadesAndPitchVaries()
	{
		Open("Game");
		// An intensity strictly inside the bounds shows the fade is under way shortly after load.
		Assert.InRange(Get<Light>("fx").intensity, 0.01f, 0.99f);
		Do("wait 1");
		// Unity's == is true for a destroyed component, so this checks that the light was removed.
		Assert.True(Get<Light>("fx") == null);
		float pitch = Get<AudioSource>("fx").pitch;
		Assert.InRange(pitch, 0.9f, 1.1f);
		// Requiring something other than 1 shows the pitch was actually varied.
		Assert.NotEqual(1f, pitch);
	}

	[Theory]
	[InlineData(ETFXRotation.spaceEnum.Local)]
	[InlineData(ETFXRotation.spaceEnum.World)]
	public void RotationTurnsByDegreesPerSecond(ETFXRotation.spaceEnum space)
	{
		Open("Game");
		Get<ETFXRotation>("fx").rotateSpace = space;
		// With rotation reset to identity, local and world axes coincide, so both rows expect 90
		// degrees around z after one second, checked to two decimals.
		Find("fx").transform.rotation = Quaternion.identity;
		Do("wait 1");
		Assert.Equal(90f, Find("fx").transform.eulerAngles.z, 2);
	}

	// Bomb's pulse, the point texts and their hiding.
	[Fact]
	public void PointsAndBombAnimationEvents()
	{
		Open("Game");
		Do("click Bomb madePulse");
		Assert.Equal("pulse", Get<Animator>("Bomb").lastTrigger);
		// Each tuple holds the show command, the object and its expected text; both go through the
		// same show-then-hide check.
		foreach (var (show, name, text) in new[] { ("click point StartPointAnim", "point", "+10"), ("click slices AddPointAnimComplete 0", "pt", "+5") })
		{
			Do(show);
			Assert.True(Find(name).activeSelf);
			Assert.Equal(text, Get<TextMesh>(name).text);
			Do("click " + name + " DeactivePoint");
			Assert.False(Find(name).activeSelf);
		}
		Assert.Equal("start", Get<Animator>("point").lastTrigger);
	}

	[Theory]
	[InlineData(false, "finalize")]
	[InlineData(true, "fixed")]
	public void ExplosionSelectorFirstAnimation(bool toExplode, string trigger)
	{
		Open("Game");
		// Per the data rows, adding hex0 to the explode list turns StopFirstAnim's trigger from
		// "finalize" into "fixed".
		if (toExplode)
			GameController.instance.GetHexagonsToExplode().Add(Find("hex0"));
		Do("click hex0 ActiveSelectorExplode", "click selectorExplode StopFirstAnim");
		Assert.Equal(trigger, Get<Animator>("selectorExplode").lastTrigger);
		Do("click selectorExplode FixedColor");
		Assert.False(Find("selectorExplode").activeSelf);
	}

	[Fact]
	public void ExplosionSelectorExplodesCell()
	{
		Open("Game");
		var hex = Get<Hexagon>("hex0");
		// The tap fills one slot; Single throws unless exactly one is filled.
		Do("tap hex0", "wait 0.5");
		int slot = hex.elementsFilled.Single();
		// Counting the slot in freeSlots beforehand lets the test check that Explode returns it
		// exactly once.
		int free = GameController.instance.freeSlots.Count(s => s == slot);
		Do("click hex0 ActiveSelectorExplode", "click selectorExplode Explode");
		Assert.False(Find("selectorExplode").activeSelf);
		var points = hex.GetComponentInChildren<SlicesController>().points;
		// Of the six points, only the one at the exploded slot's index is active.
		Assert.Equal(new[] { slot }, Enumerable.Range(0, 6).Where(i => points[i].activeSelf));
		Assert.Equal(free + 1, GameController.instance.freeSlots.Count(s => s == slot));
		Assert.Empty(hex.elementsFilled);
	}
}
