using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's own scenes frame by frame, with the input syntax of the start.
public class GameTests {
	private readonly StringWriter log = new StringWriter();

	public GameTests() {
		Console.SetOut(log);
		Application.quit = false;
		Program.Register();
	}

	private static GameObject Runner { get { return GameObject.Find("HumanPlayer"); } }
	private static Animator Soul { get { return GameObject.Find("Soul").GetComponent<Animator>(); } }
	private static bool Shown(string name) { return GameObject.Find(name) != null; }
	private static string Text(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }
	private int Deaths { get { return log.ToString().Split('\n').Count(l => l == "Muere HumanPlayer"); } }

	[Fact]
	public void MenuMovesWithEitherPlayerThrottledAndWrappingAndBlinks() {
		Application.Load("Menu");
		Program.Frame("VerticalP1=-1");
		Assert.True(GameObject.Find("Menu").audio.isPlaying);
		Assert.True(Shown("SalirIzq") && Shown("SalirDer") && !Shown("JugarIzq"));
		Program.Frame("VerticalP2=-1");
		Assert.True(Shown("SalirIzq"));
		Program.Frame("10");
		Program.Frame("VerticalP2=-1");
		Assert.True(Shown("JugarDer") && !Shown("SalirDer"));
		Program.Frame("30");
		Assert.False(Shown("JugarDer"));
	}

	[Fact]
	public void MenuFireLoadsTheTutorialWhoseFireLoadsTheGame() {
		Application.Load("Menu");
		Program.Frame("Fire1P2=1");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Program.Frame("Fire1P1=1");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void MenuExitQuitsAndRunsOnlyOnce() {
		Application.Load("Menu");
		Program.Frame("VerticalP1=1");
		Program.Frame("20 Fire1P1=1");
		Assert.True(Application.quit);
		Application.quit = false;
		Program.Frame("20 Fire1P2=1");
		Assert.Single(log.ToString().Split('\n'), l => l == "Exit");
	}
}
