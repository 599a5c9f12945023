/*
 * Counts an obstacle as passed when an object named Obstacle leaves this trigger, by calling
 * ObstacleIncrement on the GameController-tagged object found in Start.
 */
using UnityEngine;

public class DetectObstacle : MonoBehaviour
{
	private GameControllerScript gameController;
	
	// Use this for initialization
	void Start ()
	{
		GameObject gameControllerObject = 
			GameObject.FindGameObjectWithTag("GameController");
		gameController = gameControllerObject.GetComponent<GameControllerScript>();
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.name == "Obstacle")
			gameController.ObstacleIncrement();
	}
}
