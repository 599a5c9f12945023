/*
 * Holds static game-wide state that the other scripts read and write, initializes ads when the
 * platform supports them, and keeps its object alive across scene loads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ConstantData : MonoBehaviour
{
	static public double SpeedIncrease;
	static public string CurrentPlanet = "Planet_01";
	static public int RotateRight = 1;
	static public int Score;
	static public int DeadCount;
	static public string GameID = "YOUR_ADS_GAME_ID";
	
	// Use this for initialization
	void Awake ()
	{
		if(Advertisement.isSupported)
		{
			Advertisement.allowPrecache = true;
			Advertisement.Initialize(GameID, false);
		}
		else
			Debug.Log("Platform not supported");

		DontDestroyOnLoad(transform.gameObject);
	}
	
	/// <summary>
	/// Stores Score under CurrentScore and flushes PlayerPrefs to disk.
	/// </summary>
	static public void WriteCurrentScore()
	{
		PlayerPrefs.SetInt("CurrentScore", Score);
		PlayerPrefs.Save();
	}
}
