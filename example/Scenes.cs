using UnityEngine;

/// <summary>
/// The Menu, Game and GameOver scenes, built in code as the Unity scenes would hold them, with
/// blank placeholder art: a sprite is only a size.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Register("Menu", Menu);
		Engine.Register("Game", Game);
		Engine.Register("GameOver", GameOver);
	}

	/// <summary>
	/// A width of 0 adds no SpriteRenderer, so Physics2D.OverlapCircle treats the object as a
	/// point.
	/// </summary>
	static GameObject Make(string name, float x, float y, float width = 0, float height = 0, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		if(width > 0)
			o.AddComponent<SpriteRenderer>().bounds.size = new Vector3(width, height, 0);
		o.SetActive(active);
		return o;
	}

	static GameObject Text(string name, float x, float y, string text = "", bool active = true)
	{
		GameObject o = Make(name, x, y, 0, 0, active);
		o.AddComponent<TextMesh>().text = text;
		return o;
	}

	static GameObject Button(string name, float y)
	{
		GameObject o = Make(name, 0, y, 3, 1.5f);
		o.AddComponent<Animator>();
		o.AddComponent<Collider2D>();
		return o;
	}

	/// <summary>
	/// AddComponent sends Awake at once, so Awake sees the default speed. The speed is assigned
	/// only afterwards.
	/// </summary>
	static T Scroll<T>(string name, float x, float y, float width, float height, double speed) where T : Parallax, new()
	{
		GameObject o = Make(name, x, y, width, height);
		o.AddComponent<Collider2D>();
		T parallax = o.AddComponent<T>();
		parallax.speed = speed;
		return parallax;
	}

	static void Camera()
	{
		Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
		camera.orthographicSize = 5;
		// Half the visible width is 5 * 16 / 9 ≈ 8.89. Tests check positions against this figure.
		camera.aspect = 16f / 9;
	}

	static void Menu()
	{
		Camera();
		// ConstantData is added before MenuScene, so its Awake runs first.
		new GameObject("ConstantData").AddComponent<ConstantData>();
		// MenuScene's Awake has already run inside AddComponent when these fields are set.
		MenuScene menu = new GameObject("MenuScene").AddComponent<MenuScene>();
		menu.hudBestScore = Make("hudBestScore", 0, 3.8f, 4, 2);
		menu.bestScoreTextObject = Text("bestScoreText", -6.5f, 3.8f);
		menu.scoreGuide = Make("scoreGuide", 0, -4, 2, 1);
		menu.playButton = Button("playButton", 1.5f);
		menu.playButton.AddComponent<ButtonScript>().NextScene = "Game";
		menu.creditsButton = Button("creditsButton", -0.5f);
		menu.creditsButton.AddComponent<ButtonActionScript>().credits = Make("credits", 0, 0, 10, 6, false);
		Button("controlsButton", -2.5f).AddComponent<ButtonActionScript>();
		GameObject robot = Make("tutorialRobot", 4.7f, -2, 1, 1);
		robot.AddComponent<Animator>();
		MenuTutorial tutorial = robot.AddComponent<MenuTutorial>();
		tutorial.magne = robot;
		tutorial.tapText = Text("tapText", 0, -3, "", false);
		tutorial.rocket = Make("tutorialRocket", 4.7f, -2.6f, 0.5f, 0.5f, false);
	}

	static void Game()
	{
		Camera();
		// The tag is set in the initializer, so it is in place before GameControllerScript's Awake
		// runs.
		GameObject controller = new GameObject("GameController") { tag = "GameController" };
		GameControllerScript game = controller.AddComponent<GameControllerScript>();
		game.hud1 = Make("hud1", 0, 4.2f, 6, 1.5f);
		game.hud2 = Make("hud2", 0, 3.2f, 4, 1);
		game.scoreTextObject = Text("scoreText", -7, 4.2f, "0");
		game.obstacleTextObject = Text("obstacleText", -7.5f, 3.2f, "0");
		game.batteryTextObject = Text("batteryText", -6.5f, 3.2f, "0");
		game.valueScoreTextObject = Text("valueScoreText", -5.5f, 4.2f);
		game.scoreCollectingTextObject = Text("scoreCollectingText", -5.5f, 3.2f, "+0");
		game.scoreParticle = Make("scoreParticle", -7, 4.2f).AddComponent<ParticleSystem>();
		game.resetInteractive = Make("reset", 0, 0, 1, 10);
		game.resetInteractive.AddComponent<Collider2D>();
		game.resetInteractive.AddComponent<EndLevelReset>();
		game.obstacleDetector = Make("detector", 0, 0, 0.5f, 10);
		game.obstacleDetector.AddComponent<Collider2D>();
		game.obstacleDetector.AddComponent<DetectObstacle>();

		GameObject robot = Make("robot", 0, 0, 1, 1);
		robot.AddComponent<Collider2D>();
		robot.AddComponent<Animator>();
		robot.AddComponent<AudioSource>();
		robot.AddComponent<Rigidbody2D>().isKinematic = true;
		PlayerController player = robot.AddComponent<PlayerController>();
		player.turbo = new AudioClip { name = "turbo" };
		player.explosion = new AudioClip { name = "explosion" };
		player.rotation = new AudioClip { name = "rotation" };
		player.store = new AudioClip { name = "store" };
		player.teleport = new AudioClip { name = "teleport" };
		player.powerup = new AudioClip { name = "powerup" };
		player.explosionParticle = Make("explosionParticle", 0, 0, 0, 0, false);
		player.rocketParticle = Make("rocketParticle", 0, 0);
		player.powerParticle = Make("powerParticle", 0, 0).AddComponent<ParticleSystem>();
		player.magneEffectUp = Make("magneEffectUp", 0, 0, 0, 0, false);
		player.magneEffectDown = Make("magneEffectDown", 0, 0, 0, 0, false);
		player.scoreShown = Make("scoreShown", 0, 1, 0, 0, false);

		Parallax planet1 = Scroll<Parallax>("Planet_01", 0, 0, 20, 10, 0.01);
		Parallax planet3 = Scroll<Parallax>("Planet_03", 20, 0, 20, 10, 0.01);
		// The planets point at each other. Planet_03 starts one width (20) right of Planet_01.
		planet1.isPlanet = planet3.isPlanet = true;
		planet1.nextObject = planet3.gameObject;
		planet3.nextObject = planet1.gameObject;
		CloudParallax cloud = Scroll<CloudParallax>("cloud", 4, 3, 3, 1, 0.03);
		cloud.minHeight = 2;
		cloud.maxHeight = 4;
		cloud.variation = 3;

		ObstacleParallax[] obstacles = new ObstacleParallax[2];
		for(int i = 0; i < 2; i++)
		{
			// The obstacles start at x 10 and 20 and point at each other.
			obstacles[i] = Scroll<ObstacleParallax>("Obstacle", 10 + 10 * i, -2, 1, 4, 0.1);
			obstacles[i].tag = "Obstacle";
			// Layer 8 is the bit that the pickups' mask 1 << 8 (256) selects.
			obstacles[i].gameObject.layer = 8;
			obstacles[i].minHeight = 1;
			obstacles[i].maxHeight = 3;
			obstacles[i].variation = 4;
		}
		obstacles[0].nextObject = obstacles[1].gameObject;
		obstacles[1].nextObject = obstacles[0].gameObject;

		foreach(string name in new[] { "battery", "power" })
		{
			// The battery starts at x 14 and the power at 24, each 4 past an obstacle.
			ParallaxRandom pickup = Scroll<ParallaxRandom>(name, name == "battery" ? 14 : 24, 1, 0.5f, 0.5f, 0.1);
			pickup.tag = "Collectable";
			pickup.obstacleLayers.value = 1 << 8;
			pickup.minHeight = -3;
			pickup.maxHeight = 3;
			pickup.variation = 6;
		}
	}

	static void GameOver()
	{
		Camera();
		GameOverManager over = new GameObject("GameOverManager").AddComponent<GameOverManager>();
		over.hudBestScore = Make("hudBestScore", 0, 2, 5, 3);
		over.hudMyScore = Make("hudMyScore", 0, 2, 5, 3);
		over.bestScoreTextObject = Text("bestScoreText", -5, 2);
		over.myScoreTextObject = Text("myScoreText", 5, 2);
		over.menuButton = Button("menuButton", -3);
		over.menuButton.AddComponent<ButtonScript>().NextScene = "Menu";
		over.playButton = Button("playButton", -3);
		over.playButton.AddComponent<ButtonScript>().NextScene = "Game";
		Button("twitterButton", -1).AddComponent<ShareScore>().isTwitter = true;
		Button("facebookButton", -1).AddComponent<ShareScore>();
	}
}
