/*
 * Camera image effect that twists the rendered frame around a point. It distorts by angle degrees
 * inside radius around center.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Displacement/Vortex")]
[ExecuteInEditMode]
public class VortexEffect : ImageEffectBase
{
	public Vector2 radius = new Vector2(0.4F, 0.4F);
	public float angle = 50;
	/// <summary>
	/// 0.5, 0.5 places the twist at the middle of the screen.
	/// </summary>
	public Vector2 center = new Vector2(0.5F, 0.5F);

	// Called by the camera to apply the image effect
	void  OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		ImageEffects.RenderDistortion(material, source, destination, angle, center, radius);
	}
}
