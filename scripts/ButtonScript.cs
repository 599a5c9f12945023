/*
 * Loads the scene named by NextScene on press, setting the Pressed animator flag while held.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour
{
	public string NextScene = string.Empty;
	
	private Animator anim;
	
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
	}
	
	void OnMouseDown()
	{
		anim.SetBool("Pressed", true);
		
		Application.LoadLevel(NextScene);
	}
	
	void OnMouseUp()
	{
		anim.SetBool("Pressed", false);
	}
}
