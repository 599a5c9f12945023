/*
 * Scrolls an object left each frame by speed plus ConstantData.SpeedIncrease; when the
 * end-of-level trigger calls Reset, nextObject is placed right after this one's width plus offset,
 * forming a continuous chain.
 */
using UnityEngine;

public class Parallax : MonoBehaviour
{
	public double speed = 0.2;
	public GameObject nextObject;
	public double offset;
	public bool isPlanet = false;
	
	protected double mySize;
	protected double cameraWidth;
	protected double cameraHeight;
	
	// Use this for initialization
	public virtual void Start()
	{
		mySize = renderer.bounds.size.x;
		
		Camera mainCamera = Camera.main;
		
		cameraHeight = 2 * mainCamera.orthographicSize;
		cameraWidth = cameraHeight * mainCamera.aspect;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		double x = transform.position.x - (speed + ConstantData.SpeedIncrease);
		
		transform.position = new Vector3((float)x, transform.position.y, transform.position.z);
	}
	
	public virtual void Reset()
	{
		if(nextObject)
		{
			// E.g. at x = -10 with width 6 and offset 1, nextObject moves to x = -3; planets also
			// record their name as CurrentPlanet.
			double x = transform.position.x + mySize + offset;
			
			nextObject.transform.position = new Vector3((float)x, nextObject.transform.position.y, nextObject.transform.position.z);
			
			if(isPlanet)
				ConstantData.CurrentPlanet = transform.gameObject.name;
		}
	}
	
	public virtual void ResetExit()
	{
	}
}
