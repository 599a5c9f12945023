/*
 * Lays out the game-over screen against the camera's visible width, shows the run's
 * ConstantData.Score, and compares it with the BestScore saved in PlayerPrefs, saving and
 * displaying a new best when the run is higher or when none exists yet.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
	public GameObject hudBestScore;
	public GameObject hudMyScore;
	
	public GameObject menuButton;
	public GameObject playButton;
	
	public GameObject myScoreTextObject;
	public GameObject bestScoreTextObject;
	
	private TextMesh myScoreText;
	private TextMesh bestScoreText;
	
	// Use this for initialization
	void Start ()
	{
		Camera mainCamera = Camera.main;
		
		float height = 2 * mainCamera.orthographicSize;
		float width = height * mainCamera.aspect;
		
		float hudBestScoreWidth = hudBestScore.renderer.bounds.size.x;
		// Both score panels use the best-score panel's width and sit 0.3 units beyond half that
		// width from opposite screen edges; e.g. screen width 16 and panel width 4 give x = -6.3
		// and 6.3.
		float hudBestScorePosX = 0 - width / 2 + hudBestScoreWidth / 2 - 0.3f;
		hudBestScore.transform.position = new Vector3(hudBestScorePosX, hudBestScore.transform.position.y, 
		                                hudBestScore.transform.position.z);
		
		float hudMyScorePosX = 0 + width / 2 - hudBestScoreWidth / 2 + 0.3f;
		hudMyScore.transform.position = new Vector3(hudMyScorePosX, hudMyScore.transform.position.y, 
		                              hudMyScore.transform.position.z);
		
		float buttonWidth = menuButton.renderer.bounds.size.x;
		
		// Buttons mirror each other: one button width in from each edge, then shifted 1 unit back
		// toward that edge.
		float menuButtonPosX = 0 - width / 2 + buttonWidth - 1;
		menuButton.transform.position = new Vector3(menuButtonPosX, menuButton.transform.position.y, 
		                                            menuButton.transform.position.z);
		
		float playButtonPosX = 0 + width / 2 - buttonWidth + 1;
		playButton.transform.position = new Vector3(playButtonPosX, playButton.transform.position.y, 
		                                            playButton.transform.position.z);
		
		myScoreText = myScoreTextObject.GetComponent<TextMesh>();
		bestScoreText = bestScoreTextObject.GetComponent<TextMesh>();
		
		myScoreText.text = ConstantData.Score.ToString();
		
		bool newRecord = false;
		
		if(PlayerPrefs.HasKey("BestScore"))
		{
			int score = PlayerPrefs.GetInt("BestScore");
			
			bestScoreText.text = score.ToString();
			
			// A tie with the stored best is not a new record, so nothing is rewritten.
			if(ConstantData.Score > score)
				newRecord = true;
		}
		else
		{
			bestScoreText.text = ConstantData.Score.ToString();
			newRecord = true;
		}
		
		if(newRecord)
		{
			bestScoreText.text = ConstantData.Score.ToString();
			
			PlayerPrefs.SetInt("BestScore", ConstantData.Score);
			PlayerPrefs.Save();
		}
	}
}
