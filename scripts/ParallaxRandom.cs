/*
 * Respawns an object just past the right screen edge at a random height and horizontal jitter;
 * collectables overlapping an obstacle respawn immediately.
 */
using UnityEngine;

public class ParallaxRandom : Parallax
{
	public float maxHeight;
	public float minHeight;
	public float variation;
	public LayerMask obstacleLayers;
	
	public bool isMoving = false;
	
	protected bool invertHeight = false;
	
	// Update is called once per frame
	public override void Update()
	{
		base.Update();
		
		if(isMoving)
			return;
		
		if(tag == "Collectable")
		{
			Collider2D obstacle = Physics2D.OverlapCircle(transform.position, 1.0f, obstacleLayers);
			
			if(obstacle && obstacle.tag == "Obstacle")
				ResetExit();
		}
	}
	
	public override void ResetExit()
	{
		try
		{
			// Seed is twice the elapsed seconds; if the checked cast overflows, the old seed stays
			// and a message is logged.
			Random.seed = checked((int)(Time.time * 2));
		}
		catch(System.Exception)
		{
			Debug.Log("Seed number to high.");
		}
		
		float horizVariation = Random.Range(0f, variation);
		
		float height = 0;
		
		if(invertHeight)
			height = Random.Range(-minHeight, -maxHeight);
		else
			height = Random.Range(minHeight, maxHeight);
		
		// Half the screen plus half the sprite puts its left edge at the right screen edge, before
		// offset and jitter.
		double x = cameraWidth / 2 + mySize / 2 + offset + horizVariation;
		
		transform.position = new Vector3((float)x, transform.position.y, transform.position.z);
		
		transform.position = new Vector3(transform.position.x, height, transform.position.z);
	}
}
