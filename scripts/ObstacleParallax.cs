/*
 * Recycles obstacles only on exit, above or below centre with even odds, kept at least 9 units
 * right of nextObject.
 */
using UnityEngine;

public class ObstacleParallax : ParallaxRandom
{
	public override void Reset ()
	{
	}
	
	public override void ResetExit()
	{
		if(Random.Range(-10, 10) < 0)
			invertHeight = true;
		else
			invertHeight = false;
		
		base.ResetExit();
		
		if(transform.position.x - nextObject.transform.position.x < 9)
			transform.position = new Vector3(transform.position.x + 9, transform.position.y, transform.position.z);
	}
}
