// Plays Unity's part for one level: sets its scene up, runs the frames and turns typed commands into button clicks.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Program {

	public static UIScript Setup(int level)
	{
		Application.LoadLevel(level);
		GameObject player = new GameObject("Player");
		player.AddComponent<PlayerHeathScript>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<CharacterMotor>();
		new GameObject("GameManager").AddComponent<ScoreManager>();
		new GameObject("Slider").AddComponent<Slider>();
		new GameObject("gunfalse");
		for (int i = 0; i < 3; i++)
			new GameObject("Enemy");

		UIScript ui = new GameObject().AddComponent<UIScript>();
		ui.timeText = new Text();
		ui.ScoreText = new Text();
		ui.mainTimeText = new Text();
		ui.timeText2 = new Text();
		ui.objective = new GameObject();
		ui.dia_pause = new GameObject();
		ui.dia_success = new GameObject();
		ui.dia_failed = new GameObject();
		ui.loading = new GameObject();
		ui.timebar = new GameObject();
		ui.btn_pause = new GameObject();
		ui.hideAll = new GameObject[] { ui.timebar, ui.btn_pause };
		foreach (GameObject hidden in new GameObject[] { ui.dia_pause, ui.dia_success, ui.dia_failed, ui.loading, ui.timebar, ui.btn_pause })
			hidden.SetActive(false);
		Time.RunFrame(0f);
		return ui;
	}

	static void Main(string[] args)
	{
		UIScript ui = Setup(args.Length > 0 ? int.Parse(args[0]) : 3);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ');
			float n = 0f;
			bool number = words.Length == 2 && float.TryParse(words[1], out n);
			if (line == "ok") ui.BtnOk();
			else if (line == "pause") ui.Btn_Paused();
			else if (line == "resume") ui.Btn_Resume();
			else if (line == "restart") ui.Btn_Restart();
			else if (line == "next") ui.Btn_Next();
			else if (line == "menu") ui.Btn_MainMenu();
			else if (line == "levels") ui.BtnLevels();
			else if (words[0] == "wait" && number)
				for (int i = 0; i < Math.Round(n * 10f); i++)
					Time.RunFrame(0.1f);
			else if (words[0] == "hit" && number)
				GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHeathScript>().health -= n;
			else if (words[0] == "kill" && number)
			{
				GameObject.FindGameObjectWithTag("Enemy")?.SetActive(false);
				GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScoreManager>().Score += (int)n;
			}
			else
			{
				Console.WriteLine("unknown command: " + line);
				continue;
			}

			// Only the buttons that load a scene show loading.
			if (ui.loading.activeSelf)
			{
				Console.WriteLine("scene " + Application.loadedLevel + " loaded");
				if (Application.loadedLevel < 3) return;
				ui = Setup(Application.loadedLevel);
			}
			Time.RunFrame(0f);
			string[] names = { "objective", "hud", "pause", "success", "failed", "loading" };
			GameObject[] shown = { ui.objective, ui.timebar, ui.dia_pause, ui.dia_success, ui.dia_failed, ui.loading };
			Console.WriteLine($"time={ui.timeText.text} score={ui.ScoreText.text} health={ui.slider.value} shown={string.Join(",", names.Where((name, i) => shown[i].activeSelf))}"
				+ $" input={GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled} timeScale={Time.timeScale} scene={Application.loadedLevel}"
				+ $" unlockedLevels={PlayerPrefs.GetInt("unlockedLevels")} totalScore={PlayerPrefs.GetInt("totalScore")}");
		}
	}
}
