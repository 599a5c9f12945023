using UnityEngine;

public class EndLevelReset : MonoBehaviour
{
	/*
	 * Quando um objeto entrar na deteccao deste objeto,
	 * ele sera resetado (restart)
	 */
	
	void OnTriggerEnter2D(Collider2D other)
	{
		Parallax parallax = other.gameObject.GetComponent<Parallax>();
		
		if(parallax)
			parallax.Reset();
	}
	void OnTriggerExit2D(Collider2D other)
	{
		Parallax parallax = other.gameObject.GetComponent<Parallax>();
		
		if(parallax)
			parallax.ResetExit();
	}
}
