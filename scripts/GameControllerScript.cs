/*
 * Keeps the run's score HUD: obstacles passed and batteries collected are counted separately, and
 * a collect turns their product into score. Start first pins the HUD, reset zone and obstacle
 * detector to fixed fractions of the camera's visible width, then caches the TextMesh components
 * the counters write to. ObstacleIncrement and BatteryIncrement preview the pending product;
 * ScoreIncrement banks it, resets both counters and copies the total into ConstantData.Score for
 * the game-over screen.
 */
using UnityEngine;

public class GameControllerScript : MonoBehaviour
{
	public GameObject hud1;
	public GameObject hud2;
	
	public GameObject scoreTextObject;
	public GameObject obstacleTextObject;
	public GameObject batteryTextObject;
	public GameObject valueScoreTextObject;
	public GameObject scoreCollectingTextObject;
	public ParticleSystem scoreParticle;
	
	public GameObject resetInteractive;
	public GameObject obstacleDetector;
	
	private TextMesh scoreText;
	private TextMesh obstacleText;
	private TextMesh batteryText;
	private TextMesh valueText;
	private TextMesh collectingText;
	private int scoreCounter = 0;
	private int obstacleCounter = 0;
	private int batteryCounter = 0;
	
	// Use this for initialization
	void Start ()
	{
		Camera mainCamera = Camera.main;
		
		// An orthographic camera shows 2 × orthographicSize units vertically; e.g. size 5 and
		// aspect 1.6 give height 10 and width 16, so the left edge sits at x = -8.
		float height = 2 * mainCamera.orthographicSize;
		float width = height * mainCamera.aspect;
		
		float hud1Width = hud1.renderer.bounds.size.x;
		float hud2Width = hud2.renderer.bounds.size.x;
		
		float hud1PositionX = 0 - width / 2 + hud1Width / 4;
		hud1.transform.position = new Vector3(hud1PositionX, hud1.transform.position.y,
		                                      hud1.transform.position.z);
		
		float hud2PositionX = 0 - width / 2 + hud2Width / 2;
		hud2.transform.position = new Vector3(hud2PositionX, hud2.transform.position.y,
		                                      hud2.transform.position.z);
		
		float resetPositionX = 0 - width / 2;
		resetInteractive.transform.position = new Vector3 (resetPositionX, resetInteractive.transform.position.y,
		                                                   resetInteractive.transform.position.z);
		
		// Five sixteenths of the width left of centre: with width 16 this is x = -5.
		float detectorPositionX = 0 - width / 16 * 5;
		obstacleDetector.transform.position = new Vector3 (detectorPositionX, obstacleDetector.transform.position.y,
		                                                   obstacleDetector.transform.position.z);
		
		scoreText = scoreTextObject.GetComponent<TextMesh>();
		obstacleText = obstacleTextObject.GetComponent<TextMesh>();
		batteryText = batteryTextObject.GetComponent<TextMesh>();
		valueText = valueScoreTextObject.GetComponent<TextMesh>();
		collectingText = scoreCollectingTextObject.GetComponent<TextMesh>();
	}
	
	public void ScoreIncrement()
	{
		scoreParticle.Play();
		
		// Value is the product, so 3 obstacles and 2 batteries bank +6, while zero of either banks
		// nothing.
		int valueCollected = (obstacleCounter * batteryCounter);
		scoreCounter += valueCollected;
		scoreText.text = scoreCounter.ToString();
		valueText.text = "+" + valueCollected.ToString();
		
		batteryCounter = 0;
		batteryText.text = batteryCounter.ToString();
		
		obstacleCounter = 0;
		obstacleText.text = obstacleCounter.ToString();
		
		ConstantData.Score = scoreCounter;
		
		// Both counters are now zero, so the pending preview restarts at +0.
		collectingText.text = "+0";
	}
	
	public void ObstacleIncrement()
	{
		obstacleCounter++;
		obstacleText.text = obstacleCounter.ToString();
		int valueCollected = (obstacleCounter * batteryCounter);
		collectingText.text = "+" + valueCollected.ToString();
	}
	
	public void BatteryIncrement()
	{
		batteryCounter++;
		batteryText.text = batteryCounter.ToString();
		int valueCollected = (obstacleCounter * batteryCounter);
		collectingText.text = "+" + valueCollected.ToString();
	}
}
