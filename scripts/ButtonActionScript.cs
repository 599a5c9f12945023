/*
 * With credits assigned, toggles that panel; otherwise flips ConstantData.RotateRight between 1
 * and -1 and saves it under Controls, which Start reloads.
 */
using UnityEngine;

public class ButtonActionScript : MonoBehaviour
{
	public GameObject credits;
	
	private Animator anim;
	
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
		
		if(PlayerPrefs.HasKey("Controls"))
			ConstantData.RotateRight = PlayerPrefs.GetInt("Controls");
	}
	
	void OnMouseDown()
	{
		anim.SetBool("Pressed", !anim.GetBool("Pressed"));
		
		if(credits)
			credits.SetActive(!credits.activeSelf);
		else
		{
			ConstantData.RotateRight *= -1;
			
			PlayerPrefs.SetInt("Controls", ConstantData.RotateRight);
			PlayerPrefs.Save();
		}
	}
	
	void OnMouseUp()
	{
		// Credits buttons keep Pressed toggled, so it latches.
		if(credits)
			return;
		
		anim.SetBool("Pressed", false);
	}
}
