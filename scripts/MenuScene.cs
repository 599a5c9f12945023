/*
 * Positions the main menu's best-score panel, buttons and score guide against the camera's visible
 * width, then shows the BestScore saved in PlayerPrefs, or 0 if none has been saved.
 */
using UnityEngine;

public class MenuScene : MonoBehaviour
{
	public GameObject hudBestScore;
	public GameObject creditsButton;
	public GameObject playButton;
	public GameObject bestScoreTextObject;
	public GameObject scoreGuide;
	
	private TextMesh bestScoreText;
	
	// Use this for initialization
	void Start ()
	{
		Camera mainCamera = Camera.main;
		
		float height = 2 * mainCamera.orthographicSize;
		float width = height * mainCamera.aspect;
		
		float hudBestScoreWidth = hudBestScore.renderer.bounds.size.x;
		// Same left-edge placement as the game-over screen's best-score panel.
		float hudBestScorePosX = 0 - width / 2 + hudBestScoreWidth / 2 - 0.3f;
		hudBestScore.transform.position = new Vector3(hudBestScorePosX, hudBestScore.transform.position.y, 
		                                              hudBestScore.transform.position.z);
		
		// Both buttons are placed from the play button's width, one width in from the right edge
		// plus 1 unit; e.g. screen width 16 and button width 3 give x = 6.
		float buttonWidth = playButton.renderer.bounds.size.x;
		
		float creditsButtonPosX = 0 + width / 2 - buttonWidth + 1;
		creditsButton.transform.position = new Vector3(creditsButtonPosX, creditsButton.transform.position.y, 
		                                             creditsButton.transform.position.z);
		
		float playButtonPosX = 0 + width / 2 - buttonWidth + 1;
		playButton.transform.position = new Vector3(playButtonPosX, playButton.transform.position.y, 
		                                              playButton.transform.position.z);
		
		bestScoreText = bestScoreTextObject.GetComponent<TextMesh>();
		
		// The guide sits 1 unit inside the left edge, e.g. x = -7 for width 16.
		float guideButtonPosX = 0 - width / 2 + 1;
		scoreGuide.transform.position = new Vector3(guideButtonPosX, scoreGuide.transform.position.y, 
		                                            scoreGuide.transform.position.z);
		
		if(PlayerPrefs.HasKey("BestScore"))
		{
			int score = PlayerPrefs.GetInt("BestScore");
			
			bestScoreText.text = score.ToString();
		}
		else
			bestScoreText.text = "0";
	}
}
