/*
 * Tints a recycled cloud sprite to match the planet last recorded by Parallax.Reset, using a
 * per-planet RGB table filled in Start.
 */
using UnityEngine;
using Boo.Lang;

public class CloudParallax : ParallaxRandom
{
	private Hash colors;
	private SpriteRenderer rendererSprite;
	
	public CloudParallax()
	{
		colors = new Hash();
	}
	
	public override void Start ()
	{
		base.Start();
		
		double[] light = new double[] { 1, 1, 1 };
		double[] bright = new double[] { 0.65, 0.65, 0.67 };
		double[] darker = new double[] { 0.45, 0.45, 0.45 };
		
		double[] green = new double[] { 0.34, 0.31, 0.30 };
		double[] purple = new double[] { 0.92, 0.60, 0.42 };
		
		colors["Planet_01"] = light;
		colors["Planet_03"] = bright;
		colors["Planet_07"] = darker;
		colors["Planet_09"] = green;
		colors["Planet_04"] = purple;
		colors["Planet_10"] = light;
		colors["Planet_05"] = light;
		
		rendererSprite = GetComponent<SpriteRenderer>();
	}
	
	public override void ResetExit()
	{
		base.ResetExit();
		
		// Base repositioning runs first, then the planet name picks an RGB triple, applied with
		// alpha fixed at 0.6; the table holds double arrays, so each channel is cast to float.
		double[] currentColor = (double[])colors[ConstantData.CurrentPlanet];
		
		if(rendererSprite)
			rendererSprite.color = new Color((float)currentColor[0], (float)currentColor[1], (float)currentColor[2], 0.6f);
	}
}
