/*
 * Lays out a game over screen against the camera's width, shows the last and best scores from
 * PlayerPrefs, stores any new best, and shows an ad on every second game over. Start counts the
 * game over and places the panels and buttons. Update then polls each frame until one ad has been
 * shown for this screen. The counter is static, so it carries over between loads of this screen.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour
{
	public GameObject hudBestScore;
	public GameObject hudMyScore;
	public GameObject menuButton;
	public GameObject playButton;
	
	public GameObject myScoreTextObject;
	public GameObject bestScoreTextObject;
	
	private TextMesh myScoreText;
	private TextMesh bestScoreText;
	
	/// <summary>
	/// Set once an ad is shown so that Update stops polling. It is reset for each new screen
	/// instance.
	/// </summary>
	private bool adsShown = false;
	
	private static int gameOverCount = 0;
	
	void Update()
	{
		// Start has already incremented the count, so the 2nd, 4th and later even game overs show
		// an ad, and odd ones never do.
		bool interstitialTurn = gameOverCount % 2 == 0;
		if (!adsShown) {
			if (interstitialTurn && UnityEngine.Advertisements.Advertisement.isReady()) {
				adsShown = true;
				UnityEngine.Advertisements.Advertisement.Show();
			}
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		gameOverCount++;
		
		Camera mainCamera = Camera.main;
		// Compute world space height / width of the camera
		float height = 2f * mainCamera.orthographicSize;
		float width = height * mainCamera.aspect;
		
		float x, buttonWidth;
		
		// Position of the score hud and the play menu buttons are adjusted according to
		// the current Unity camera dimensions
		float hudBestScoreSize = hudBestScore.renderer.bounds.size.x;
		// Places the panel half its width in from the left edge, then 0.3 units further out. The
		// right panel mirrors this using the best panel's width.
		x = -width / 2 + hudBestScoreSize / 2 - 0.3f;
		hudBestScore.transform.position = new Vector3(x, hudBestScore.transform.position.y, hudBestScore.transform.position.z);

		x = width / 2 - hudBestScoreSize / 2 + 0.3f;
		hudMyScore.transform.position = new Vector3(x, hudMyScore.transform.position.y, hudMyScore.transform.position.z);
	
		buttonWidth = menuButton.renderer.bounds.size.x;

		// Places the button center one full button width in from the edge, less one unit.
		x = -width / 2 + buttonWidth - 1;
		menuButton.transform.position = new Vector3(x, menuButton.transform.position.y, menuButton.transform.position.z);
		x = width / 2 - buttonWidth + 1;
		playButton.transform.position = new Vector3(x, playButton.transform.position.y, playButton.transform.position.z);
		
		myScoreText = myScoreTextObject.GetComponent<TextMesh>();
		bestScoreText = bestScoreTextObject.GetComponent<TextMesh>();
		
		// Update the game over score panel; check for a new best score
		int currentScore = 0;
		if (PlayerPrefs.HasKey("CurrentScore")) {
			currentScore = PlayerPrefs.GetInt("CurrentScore");
			myScoreText.text = ""+ currentScore;
		} else {
			myScoreText.text = "0";
		}
		
		bool newBestScore = false;
		// With no stored best, the current score becomes the best, even when it is 0.
		if (PlayerPrefs.HasKey("BestScore")) {
			int bestScore = PlayerPrefs.GetInt("BestScore");
			bestScoreText.text = "" + bestScore;
			
			// A tie leaves the stored best unchanged.
			if (currentScore > bestScore) {
				newBestScore = true;
			}
		} else {
			bestScoreText.text = "" + currentScore;
			newBestScore = true;
		}
		
		if (newBestScore) {
			bestScoreText.text = "" + currentScore;

			PlayerPrefs.SetInt("BestScore", currentScore);
			PlayerPrefs.Save();
		}
	}
}
