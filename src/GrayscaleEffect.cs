/*
 * Camera image effect that passes the ramp texture and ramp offset to the material, then renders
 * the source image through that material into the destination.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Adjustments/Grayscale")] 
public class GrayscaleEffect : ImageEffectBase {

	public Texture	textureRamp;
	public float rampOffset;

	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		material.SetTexture("_RampTex", textureRamp);
		material.SetFloat("_RampOffset", rampOffset);
		Graphics.Blit (source, destination, material);
	}
}
