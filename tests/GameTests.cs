using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game played on the example's scenes with its own commands.
/// </summary>
public class GameTests
{
	/// <summary>
	/// The engine and ConstantData are static, so each test resets them. A null path makes
	/// PlayerPrefs.Save write no file.
	/// </summary>
	public GameTests()
	{
		Engine.Reset(null);
		Scenes.Register();
		// Cleared so that a test can see the ads being set up again.
		Advertisement.gameId = null;
		ConstantData.RotateRight = 1;
		ConstantData.SpeedIncrease = 0;
		ConstantData.CurrentPlanet = "Planet_01";
	}

	static void Play(string scene, params string[] commands)
	{
		if(scene != null)
			Engine.LoadLevel(scene);
		foreach(string command in commands)
			Program.Run(command);
	}

	static GameObject Find(string name) => Engine.Find(name);
	static string Text(string name) => Find(name).GetComponent<TextMesh>().text;
	static bool Bool(string name, string parameter) => Find(name).GetComponent<Animator>().GetBool(parameter);
	static Rigidbody2D Robot => Find("robot").GetComponent<Rigidbody2D>();

	[Fact]
	public void MenuPlacesItsHudAndShowsTheBestScore()
	{
		Play("Menu", "wait 0.1");
		Assert.Equal("0", Text("bestScoreText"));
		// The left view edge is -8.889; plus 2 minus 0.3 gives -7.189.
		Assert.Equal(-16f / 9 * 5 + 2 - 0.3f, Find("hudBestScore").transform.position.x, 3);
		// The right view edge is 8.889; minus 3 plus 1 gives 6.889.
		Assert.Equal(16f / 9 * 5 - 3 + 1, Find("playButton").transform.position.x, 3);

		PlayerPrefs.SetInt("BestScore", 7);
		Play("Menu", "wait 0.1");
		Assert.Equal("7", Text("bestScoreText"));
	}

	[Theory]
	[InlineData(1, "LookingDown", "Turbo")]
	[InlineData(-1, "Turbo", "LookingDown")]
	public void TutorialDemosOnEachSideTheControlThatRotateRightGivesIt(int rotateRight, string right, string left)
	{
		ConstantData.RotateRight = rotateRight;
		// The tap text must change between 0.9 s and 1.1 s after the load.
		Play("Menu", "wait 0.9");
		Assert.NotEqual("Right Side", Text("tapText"));

		Play(null, "wait 0.2");
		Assert.Equal("Right Side", Text("tapText"));
		Assert.True(Bool("tutorialRobot", right));
		Assert.False(Bool("tutorialRobot", left));
		Assert.Equal(rotateRight < 0, Find("tutorialRocket").activeSelf);

		Play(null, "wait 5");
		Assert.Equal("Left Side", Text("tapText"));
		Assert.True(Bool("tutorialRobot", left));
		Assert.True(Find("tutorialRobot").transform.position.x < 0);
	}

	[Fact]
	public void ControlsButtonFlipsTheRotateSideAndTheNextMenuReadsItBack()
	{
		Play("Menu", "wait 0.1", "click controlsButton");
		Assert.Equal(-1, ConstantData.RotateRight);
		Assert.Equal(-1, PlayerPrefs.GetInt("Controls"));

		// Reset to 1 so the next assert proves Menu reads the value back from PlayerPrefs.
		ConstantData.RotateRight = 1;
		Play("Menu", "wait 0.1");
		Assert.Equal(-1, ConstantData.RotateRight);
	}

	[Fact]
	public void CreditsButtonShowsThenHidesTheCredits()
	{
		Play("Menu", "wait 0.1", "click creditsButton");
		Assert.True(Find("credits").activeSelf);
		Assert.Equal(1, ConstantData.RotateRight);

		Play(null, "click creditsButton");
		Assert.False(Find("credits").activeSelf);
	}

	[Fact]
	public void SceneButtonsLoadTheirScenes()
	{
		Play("Menu", "wait 0.1", "click playButton");
		Assert.NotNull(Find("GameController"));

		Play("GameOver", "wait 0.1", "click menuButton");
		Assert.NotNull(Find("MenuScene"));
	}

	[Fact]
	public void AdsAreSetUpOnceAndConstantDataOutlivesTheMenu()
	{
		Play("Menu", "wait 0.1", "click playButton", "wait 0.1");
		Assert.Equal(ConstantData.GameID, Advertisement.gameId);
		// Exactly one ConstantData must exist after the Game load.
		Assert.Single(Engine.objects, o => o.GetComponent<ConstantData>());
	}

	[Fact]
	public void RobotIgnoresInputForTwoSecondsThenRotatesAndTurbos()
	{
		// At 1 s input is still ignored. After the next wait (2 s) it is accepted.
		Play("Game", "wait 1", "press Rotate", "press Turbo");
		Assert.Equal(1, Robot.gravityScale);
		Assert.False(Bool("robot", "Turbo"));
		Assert.True(Robot.isKinematic);

		Play(null, "wait 1", "press Rotate");
		Assert.Equal(-1, Robot.gravityScale);
		Assert.True(Bool("robot", "LookingDown"));
		Assert.True(Robot.velocity.y < 0);

		Play(null, "press Turbo");
		Assert.True(Bool("robot", "Turbo"));
		Assert.True(Robot.velocity.y > 0);
		Play(null, "wait 0.5");
		Assert.False(Bool("robot", "Turbo"));
	}

	[Theory]
	[InlineData(1, 1000, true)]
	[InlineData(1, 200, false)]
	[InlineData(-1, 200, true)]
	public void TouchOnAScreenHalfDoesWhatRotateRightGivesIt(int rotateRight, int x, bool rotates)
	{
		ConstantData.RotateRight = rotateRight;
		// Touches are split at half of Screen.width: 640 of 1280. So 1000 falls on the right half
		// and 200 on the left.
		Play("Game", "wait 2.1", "touch " + x);
		Assert.Equal(rotates, Robot.gravityScale < 0);
		Assert.Equal(!rotates, Bool("robot", "Turbo"));
	}

	[Fact]
	public void PowerPaysObstaclesTimesBatteriesAndResetsTheRun()
	{
		Play("Game", "wait 0.1", "enter robot battery", "enter robot battery");
		Assert.Equal(0.4f, Find("robot").transform.localScale.x, 3);
		// 3 obstacles times 2 batteries gives +6. The battery's exit adds nothing.
		Play(null, "exit detector Obstacle", "exit detector Obstacle", "exit detector Obstacle", "exit detector battery");
		Assert.Equal("+6", Text("scoreCollectingText"));

		Play(null, "enter robot power");
		Assert.Equal("6", Text("scoreText"));
		Assert.Equal("0", Text("batteryText"));
		Assert.Equal("0", Text("obstacleText"));
		Assert.Equal(0.3f, Find("robot").transform.localScale.x, 3);
		Assert.Equal(0.01, ConstantData.SpeedIncrease, 6);
		Assert.Equal(1.03f, Robot.gravityScale, 3);

		// One obstacle with no batteries pays 0, so the score stays 6.
		Play(null, "exit detector Obstacle", "enter robot power");
		Assert.Equal("+0", Text("valueScoreText"));
		Assert.Equal(6, ConstantData.Score);
	}

	[Fact]
	public void WorldScrollsLeftAndTheResetZoneRecyclesIt()
	{
		Play("Game", "wait 0.1");
		ConstantData.SpeedIncrease = 0.05;
		float x = Find("Planet_03").transform.position.x;
		Play(null, "wait 0.02");
		// In one 0.02 s step the planet moves by its speed plus SpeedIncrease: 0.01 + 0.05 = 0.06.
		Assert.Equal(x - 0.06f, Find("Planet_03").transform.position.x, 4);

		Play(null, "enter reset Planet_03");
		Assert.Equal("Planet_03", ConstantData.CurrentPlanet);
		Assert.Equal(Find("Planet_03").transform.position.x + 20, Find("Planet_01").transform.position.x, 3);

		Play(null, "exit reset cloud");
		Color tint = Find("cloud").GetComponent<SpriteRenderer>().color;
		Assert.Equal(new[] { 0.65f, 0.65f, 0.67f, 0.6f }, new[] { tint.r, tint.g, tint.b, tint.a });

		Play(null, "exit reset Obstacle");
		// 8.89 is the right edge of the view.
		Assert.True(Find("Obstacle").transform.position.x > 16f / 9 * 5);

		GameObject obstacle = Engine.objects.Last(o => o.name == "Obstacle");
		// A battery placed on an obstacle must end more than 1 away from it after one step.
		Find("battery").transform.position = obstacle.transform.position;
		Play(null, "wait 0.02");
		Assert.True(Math.Abs(Find("battery").transform.position.x - obstacle.transform.position.x) > 1);
	}

	[Fact]
	public void CrashSavesTheScoreResetsTheWorldAndEndsTheGame()
	{
		Play("Game", "wait 0.1");
		ConstantData.Score = 5;
		ConstantData.SpeedIncrease = 0.03;
		ConstantData.CurrentPlanet = "Planet_03";
		Play(null, "hit robot Obstacle", "enter robot battery");
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentScore"));
		Assert.Equal(0, ConstantData.SpeedIncrease);
		Assert.Equal("Planet_01", ConstantData.CurrentPlanet);
		Assert.True(Find("explosionParticle").activeSelf);
		Assert.Equal("0", Text("batteryText"));

		// GameOver must load between 1.9 s and 2.0 s after the crash.
		Play(null, "wait 1.9");
		Assert.Null(Find("GameOverManager"));
		Play(null, "wait 0.1");
		Assert.NotNull(Find("GameOverManager"));
	}

	[Fact]
	public void GameOverKeepsTheHigherScoreAsBestAndShowsAnAdEverySecondTime()
	{
		PlayerPrefs.SetInt("BestScore", 5);
		PlayerPrefs.SetInt("CurrentScore", 8);
		// Advertisement.shown is static across tests, so it is counted relative to this start.
		int ads = Advertisement.shown;
		// Menu is loaded first so the ad setup it does is in place.
		Play("Menu", "wait 0.1");
		Play("GameOver", "wait 0.1");
		Assert.Equal("8", Text("myScoreText"));
		Assert.Equal("8", Text("bestScoreText"));
		Assert.Equal(8, PlayerPrefs.GetInt("BestScore"));

		PlayerPrefs.SetInt("CurrentScore", 3);
		Play("GameOver", "wait 0.1");
		Assert.Equal("8", Text("bestScoreText"));
		Assert.Equal(8, PlayerPrefs.GetInt("BestScore"));
		// Two GameOver loads show exactly one ad.
		Assert.Equal(ads + 1, Advertisement.shown);
	}

	[Fact]
	public void ShareLinksHoldTheRunsScore()
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is captured to read the links that OpenURL prints.
		Console.SetOut(output);
		Play("GameOver", "wait 0.1");
		ConstantData.Score = 42;
		Play(null, "click twitterButton", "click facebookButton");
		Console.SetOut(console);
		Assert.Contains("open https://twitter.com/intent/tweet?text=", output.ToString());
		// The Twitter link encodes the space as %20 and the Facebook link as +.
		Assert.Contains("scored%2042!!", output.ToString());
		Assert.Contains("scored+42!!", output.ToString());
	}
}
