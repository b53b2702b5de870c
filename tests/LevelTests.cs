using UnityEngine;
using Xunit;

// The tests share Time, PlayerPrefs and the scene, so they stay in this one class.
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
}
