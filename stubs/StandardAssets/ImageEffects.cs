// Stand-in for Unity 4's standard assets: the image effects (ImageEffectBase, ImageEffects,
// NoiseEffect, BlurEffect) keep their settings and draw nothing; Perlin computes smooth noise;
// Joystick is the old on-screen stick, holding its position.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material effectMaterial;
	protected Material material { get { return effectMaterial ?? (effectMaterial = new Material(shader)); } }
	protected virtual void Start() { }
	protected virtual void OnDisable() { }
}

public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		Graphics.Blit(source, destination, material);
	}
}

public class NoiseEffect : MonoBehaviour
{
	public bool monochrome = true;
	public float grainIntensityMin = 0.1f, grainIntensityMax = 0.2f, grainSize = 2, scratchIntensityMin = 0.05f, scratchIntensityMax = 0.25f;
	public Texture grainTexture, scratchTexture;
	public Shader shaderRGB, shaderYUV;
}

public class BlurEffect : MonoBehaviour
{
	public int iterations = 3;
	public float blurSpread = 0.6f;
	public Shader blurShader;
}

public class Perlin
{
	public float Noise(float x) { return Mathf.PerlinNoise(x, 0.3f) * 2 - 1; }
	public float Noise(float x, float y) { return Mathf.PerlinNoise(x, y) * 2 - 1; }
	public float Noise(float x, float y, float z) { return (Mathf.PerlinNoise(x, y) + Mathf.PerlinNoise(y + 31.7f, z)) - 1; }
}

public class Joystick : MonoBehaviour
{
	public Vector2 position;
	public int tapCount;
}
