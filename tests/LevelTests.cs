/*
 * Drives UIScript through Program.Setup and hand-stepped frames, checking panels, countdown,
 * pause, fail, win and scene-button rules and the PlayerPrefs written. Engine state is static and
 * LoadLevel clears only the scene and pending invokes, so timeScale and prefs carry between tests
 * and several tests set them before use.
 */
using UnityEngine;
using Xunit;

public class LevelTests {

	[Fact]
	public void LevelStartShowsTheObjectiveAndOkShowsTheHud()
	{
		PlayerPrefs.SetInt("RateUs", 0);
		UIScript ui = Program.Setup(3);
		Assert.True(ui.objective.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));

		ui.BtnOk();
		Assert.False(ui.objective.activeSelf);
		Assert.True(ui.timebar.activeSelf && ui.btn_pause.activeSelf);
	}

	[Fact]
	public void HudShowsHealthScoreAndThePreviousFramesTimeTruncated()
	{
		Time.timeScale = 1f;
		UIScript ui = Program.Setup(3);
		ui.BtnOk();
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHeathScript>().health = 42f;
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScoreManager>().Score = 15;
		Time.RunFrame(0.3f);
		Time.RunFrame(1f);
		// The zero-length frame lets Update redraw the texts and slider from the values set above.
		Time.RunFrame(0f);
		Assert.Equal("191919", ui.timeText.text + ui.mainTimeText.text + ui.timeText2.text);
		Assert.Equal(42f, ui.slider.value);
		Assert.Equal("15", ui.ScoreText.text);
	}

	[Fact]
	public void CountdownStandsStillWhenPausedAndFailsOnlyBelowZero()
	{
		UIScript ui = Program.Setup(3);
		ui.BtnOk();
		ui.Btn_Paused();
		// While paused timeScale is 0, so this 30 s frame adds no time and the countdown stays at
		// its start of 20.
		Time.RunFrame(30f);
		Assert.Equal(20f, ui.gametime);
		ui.Btn_Resume();
		// Resumed, 20 s brings the countdown to exactly zero, which is not yet a failure; only the
		// 0.1 s after it pushes it below zero.
		Time.RunFrame(20f);
		Time.RunFrame(0f);
		Assert.False(ui.dia_failed.activeSelf);
		Time.RunFrame(0.1f);
		Time.RunFrame(0f);
		Assert.True(ui.dia_failed.activeSelf);
	}

	[Fact]
	public void HealthBelowOneFailsTheLevelAndAWinAfterChangesNothing()
	{
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("totalScore", 0);
		UIScript ui = Program.Setup(3);
		ui.BtnOk();
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// The gun is fetched now because FindGameObjectWithTag skips inactive objects, and failing
		// hides it.
		GameObject gun = GameObject.FindGameObjectWithTag("gunfalse");
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScoreManager>().Score = 10;
		player.GetComponent<PlayerHeathScript>().health = 1f;
		Time.RunFrame(0f);
		Assert.False(ui.dia_failed.activeSelf);
		player.GetComponent<PlayerHeathScript>().health = 0.5f;
		Time.RunFrame(0f);
		Assert.True(ui.dia_failed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// A win after a failure is expected to change nothing: no success panel and no score
		// added.
		ui.Dia_Success();
		Assert.False(ui.timebar.activeSelf || gun.activeSelf || ui.sliderobj.activeSelf || ui.dia_success.activeSelf
			|| player.GetComponent<FPSInputController>().enabled || player.GetComponent<CharacterMotor>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("totalScore"));
	}

	[Fact]
	public void WinComesThreeSecondsAfterTheLastEnemyUnlocksAndAddsTheScoreOnce()
	{
		PlayerPrefs.SetInt("unlockedLevels", 0);
		PlayerPrefs.SetInt("totalScore", 5);
		foreach (int level in new[] { 5, 4 })
		{
			Time.timeScale = 1f;
			UIScript ui = Program.Setup(level);
			ui.BtnOk();
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScoreManager>().Score = 10;
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
				enemy.SetActive(false);
			Time.RunFrame(0f);
			// After the zero frame that sees no enemies, 2.9 s falls short of three seconds; 0.2 s
			// more makes 3.1 and shows success.
			Time.RunFrame(2.9f);
			Assert.False(ui.dia_success.activeSelf);
			Time.RunFrame(0.2f);
			Assert.True(ui.dia_success.activeSelf);
			Time.timeScale = 1f;
			// Ten more seconds of frames at timeScale 1 must not add the score again: 5 + 10 + 10
			// gives the expected 25.
			Time.RunFrame(5f);
			Time.RunFrame(5f);
		}
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedLevels"));
		Assert.Equal(25, PlayerPrefs.GetInt("totalScore"));
	}

	[Fact]
	public void PauseStopsTimeAndInputAndBlocksAWinUntilResume()
	{
		UIScript ui = Program.Setup(3);
		ui.BtnOk();
		FPSInputController input = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>();
		ui.Btn_Paused();
		Assert.True(ui.dia_pause.activeSelf);
		Assert.False(ui.timebar.activeSelf || input.enabled);
		Assert.Equal(0f, Time.timeScale);
		ui.Dia_Success();
		Assert.False(ui.dia_success.activeSelf);
		ui.Btn_Resume();
		Assert.False(ui.dia_pause.activeSelf);
		Assert.True(ui.timebar.activeSelf && input.enabled);
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData("Btn_Restart", 4)]
	[InlineData("Btn_Next", 5)]
	[InlineData("Btn_MainMenu", 1)]
	[InlineData("BtnLevels", 2)]
	public void SceneButtonsShowLoadingAndLoadTheirScene(string button, int scene)
	{
		UIScript ui = Program.Setup(4);
		// timeScale is zeroed first so the assertion shows each button sets it back to 1.
		Time.timeScale = 0f;
		typeof(UIScript).GetMethod(button).Invoke(ui, null);
		Assert.True(ui.loading.activeSelf);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}
}
