// Plays Unity's part: sets a level's scene up, runs its frames, turns typed commands into button clicks.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Program {

	/// <summary>
	/// Loads the level first because LoadLevel empties the scene list and pending invokes, so only
	/// objects made afterwards belong to the level. Each GameObject string here becomes its tag,
	/// which is how later lookups find the player, manager, gun and enemies.
	/// </summary>
	public static UIScript Setup(int level)
	{
		Application.LoadLevel(level);
		GameObject player = new("Player");
		player.AddComponent<PlayerHeathScript>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<CharacterMotor>();
		new GameObject("GameManager").AddComponent<ScoreManager>();
		new GameObject("Slider").AddComponent<Slider>();
		new GameObject("gunfalse");
		for (int i = 0; i < 3; i++)
			new GameObject("Enemy");

		UIScript ui = new GameObject().AddComponent<UIScript>();
		// The UI fields are filled before the first frame because Start only runs then, not in
		// AddComponent.
		ui.timeText = new();
		ui.ScoreText = new();
		ui.mainTimeText = new();
		ui.timeText2 = new();
		ui.objective = new();
		ui.dia_pause = new();
		ui.dia_success = new();
		ui.dia_failed = new();
		ui.loading = new();
		ui.timebar = new();
		ui.btn_pause = new();
		ui.hideAll = new[] { ui.timebar, ui.btn_pause };
		// The objective panel is left out of this list, so of the printed panels it alone shows
		// when the level begins.
		foreach (GameObject hidden in new[] { ui.dia_pause, ui.dia_success, ui.dia_failed, ui.loading, ui.timebar, ui.btn_pause })
			hidden.SetActive(false);
		// A zero-length frame runs every Start and one Update without moving Time.time.
		Time.RunFrame(0f);
		return ui;
	}

	static void Main(string[] args)
	{
		UIScript ui = Setup(args.Length > 0 ? int.Parse(args[0]) : 3);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			float n;
			if (line == "ok") ui.BtnOk();
			else if (line == "pause") ui.Btn_Paused();
			else if (line == "resume") ui.Btn_Resume();
			else if (line == "restart") ui.Btn_Restart();
			else if (line == "next") ui.Btn_Next();
			else if (line == "menu") ui.Btn_MainMenu();
			else if (line == "levels") ui.BtnLevels();
			else if (line.StartsWith("wait ") && float.TryParse(line[5..], out n))
				for (int i = 0; i < Math.Round(n * 10f); i++)
					Time.RunFrame(0.1f);
			else if (line.StartsWith("hit ") && float.TryParse(line[4..], out n))
				GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHeathScript>().health -= n;
			else if (line.StartsWith("kill ") && float.TryParse(line[5..], out n))
			{
				// Hides the first active enemy, if any is left; the score still grows by n cast to
				// int, so "kill 2.9" adds 2.
				GameObject.FindGameObjectWithTag("Enemy")?.SetActive(false);
				GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScoreManager>().Score += (int)n;
			}
			else
			{
				Console.WriteLine("unknown command: " + line);
				continue;
			}

			// Only the scene buttons show loading.
			if (ui.loading.activeSelf)
			{
				Console.WriteLine("scene " + Application.loadedLevel + " loaded");
				// A scene below 3 ends the loop; any other is rebuilt by Setup, since LoadLevel
				// left it empty.
				if (Application.loadedLevel < 3) return;
				ui = Setup(Application.loadedLevel);
			}
			Time.RunFrame(0f);
			GameObject[] panels = { ui.objective, ui.timebar, ui.dia_pause, ui.dia_success, ui.dia_failed, ui.loading };
			// Names pair with panels by index, so hud reports timebar.
			Console.WriteLine($"time={ui.timeText.text} score={ui.ScoreText.text} health={ui.slider.value} shown={string.Join(",", "objective hud pause success failed loading".Split(' ').Where((name, i) => panels[i].activeSelf))}"
				+ $" input={GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled} timeScale={Time.timeScale} scene={Application.loadedLevel}"
				+ $" unlockedLevels={PlayerPrefs.GetInt("unlockedLevels")} totalScore={PlayerPrefs.GetInt("totalScore")}");
		}
	}
}
