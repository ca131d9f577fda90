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
	/// <summary>
	/// Counts the "Muere HumanPlayer" lines that GameManager.KillPlayer logs through Debug.Log.
	/// </summary>
	private int Deaths { get { return log.ToString().Split('\n').Count(l => l == "Muere HumanPlayer"); } }

	[Fact]
	public void MenuMovesWithEitherPlayerThrottledAndWrappingAndBlinks() {
		Application.Load("Menu");
		Program.Frame("VerticalP1=-1");
		Assert.True(GameObject.Find("Menu").audio.isPlaying);
		Assert.True(Shown("SalirIzq") && Shown("SalirDer") && !Shown("JugarIzq"));
		Program.Frame("VerticalP2=-1");
		Assert.True(Shown("SalirIzq"));
		// Ten empty frames at 0.02 s each are 0.2 s, the menu's timePulsacion.
		Program.Frame("10");
		Program.Frame("VerticalP2=-1");
		Assert.True(Shown("JugarDer") && !Shown("SalirDer"));
		// Thirty frames are 0.6 s, longer than timeParpadeo's 0.5 s.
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
		// Frame stops repeating once quit is set, so the first press ends the run.
		Program.Frame("20 Fire1P1=1");
		Assert.True(Application.quit);
		Application.quit = false;
		// The Menu scene was not reloaded, so this checks that a second press logs "Exit" no more
		// than once.
		Program.Frame("20 Fire1P2=1");
		Assert.Single(log.ToString().Split('\n'), l => l == "Exit");
	}

	[Fact]
	public void RunnerRunsGroundedOnItsLaneAndMovesSideways() {
		Application.Load("Game");
		Program.Frame("10");
		Assert.Equal("(1.4, 0.0, 2.0)", Runner.transform.position.ToString());
		Assert.True(Soul.GetBool("Grounded"));
		Program.Frame("10 HorizontalP1=1");
		Assert.Equal("(3.8, 0.0, 2.0)", Runner.transform.position.ToString());
	}

	[Fact]
	public void LaneChangesOncePerPressUnlessAnObstacleStandsBetween() {
		Application.Load("Game");
		Program.Frame("VerticalP1=1");
		Program.Frame("5 VerticalP1=1");
		Assert.Equal(4, Runner.transform.position.z);
		Program.Frame("10");
		Program.Frame("VerticalP1=-1");
		Assert.Equal(2, Runner.transform.position.z);
		Program.Frame("53");
		Program.Frame("VerticalP1=1");
		Assert.Equal(2, Runner.transform.position.z);
	}

	[Fact]
	public void JumpOnlyFromTheGroundAndLandsAgain() {
		Application.Load("Game");
		Program.Frame("JumpP1=1");
		Assert.True(Soul.GetBool("Jumping"));
		Program.Frame("10");
		float rising = Runner.rigidbody.velocity.y;
		Program.Frame("JumpP1=1");
		Assert.True(Runner.rigidbody.velocity.y < rising);
		Assert.False(Soul.GetBool("Grounded"));
		Program.Frame("60");
		Assert.Equal(0, Runner.transform.position.y);
		Assert.True(Soul.GetBool("Grounded") && !Soul.GetBool("Jumping"));
	}

	[Fact]
	public void KillZoneKillsOnlyTheRunnerAndPutsItBackAtItsStart() {
		Application.Load("Game");
		// Moving the item down into the kill zone keeps the runner from picking it up. Seeing it
		// still shown afterwards shows that the kill zone ignores it.
		GameObject.Find("PowerItem").transform.position = new Vector3(0, -10, 0);
		Program.Frame("VerticalP1=1");
		Program.Frame("10");
		Program.Frame("VerticalP1=1");
		Program.Frame("100");
		Assert.Equal(1, Deaths);
		Assert.Equal(2, Runner.transform.position.z);
		Assert.True(Shown("PowerItem"));
	}

	[Fact]
	public void PickUpRaisesTheRunnersCountAndEachPlayerShowsItsOwn() {
		Application.Load("Game");
		Program.Frame("80");
		Assert.False(Shown("PowerItem"));
		Assert.True(Runner.audio.isPlaying);
		Assert.Equal("x1", Text("MeteorHumanCounter"));
		Assert.Equal("x0", Text("RayHumanCounter"));
		Assert.Equal("x1", Text("RayGodCounter"));
		Runner.SendMessage("AddPower", "PowerMeteor");
		Program.Frame("");
		Assert.Equal("x2", Text("MeteorHumanCounter"));
	}

	[Fact]
	public void StormRayKillsTheRunnerItReaches() {
		Application.Load("Game");
		// deltaTime is static and shared with later tests, so it is set back right after the two
		// storm frames.
		Time.deltaTime = 0.01f;
		Program.Frame("2 PowerStormP2=1");
		Time.deltaTime = 0.02f;
		// The last argument asks for equality to three decimal places.
		Assert.Equal(-20, GameObject.Find("Rayo(Clone)").rigidbody.velocity.x, 3);
		Assert.True(Shown("RayLauncher(Clone)"));
		Program.Frame("40");
		Assert.True(Deaths > 0);
	}

	[Fact]
	public void MeteorExplodesOnAnyHitAndKillsOnlyTheRunnerItHits() {
		Application.Load("Game");
		Program.Frame("PowerMeteorP2=1");
		Program.Frame("70");
		Assert.False(Shown("Meteor(Clone)") || Shown("Estela"));
		Assert.True(Shown("Explosion(Clone)"));
		Assert.Equal(10, GameObject.scene.Count(g => g.name == "Fragmento(Clone)"));
		Program.Frame("100");
		Assert.False(Shown("Fragmento(Clone)"));
		Assert.Equal(0, Deaths);
		GeneracionMeteorito generador = GameObject.Find("GeneradorMundo").GetComponent<GeneracionMeteorito>();
		// With distancia 0 and the runner stopped, the meteor appears 10 units straight above the
		// runner and falls onto it.
		generador.distancia = 0;
		Runner.rigidbody.velocity = Vector3.zero;
		generador.spawnMeteorito();
		Program.Frame("80");
		Assert.Equal(1, Deaths);
	}

	[Fact]
	public void NightEndsAfterItsTimeAndAPowerWithNoStockDoesNothing() {
		Application.Load("Game");
		Program.Frame("PowerNightP2=1");
		Assert.False(Shown("Light"));
		Assert.Equal("x0", Text("MoonGodCounter"));
		// 260 frames × 0.02 s = 5.2 s, which passes Noche's duracionNoche of 5.0 s.
		Program.Frame("260");
		Assert.True(Shown("Light"));
		// The god's Moon counter already reads x0, so this press must leave the light on.
		Program.Frame("PowerNightP2=1");
		Assert.True(Shown("Light"));
	}

	[Fact]
	public void HoleUnderTheGodDropsARunnerThatRunsOnButNotOneThatJumps() {
		Application.Load("Game");
		Program.Frame("PowerHoleP2=1");
		Program.Frame("199");
		Program.Frame("JumpP1=1");
		Program.Frame("100");
		Assert.Equal(0, Deaths);
		// The second run reloads the scene and never jumps, so the runner reaches the hole and
		// dies once.
		Application.Load("Game");
		Program.Frame("PowerHoleP2=1");
		Program.Frame("300");
		Assert.Equal(1, Deaths);
	}
}
