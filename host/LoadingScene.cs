/*
 * Builds the loading scene: a main-tagged camera, a LoadLevel object with its bar sprite and two
 * labels as children, and a LoadingGraphic holding a blank 256×64 texture.
 */
using UnityEngine;

// LoadingScreen: the loading bar, its pulsing label, a tooltip and the loading graphic.
public static class LoadingScene
{
	public static void Build()
	{
		Make.Add<Camera>("LoadingCamera").tag = "MainCamera";
		LoadLevel loader = Make.Add<LoadLevel>("LoadLevel");
		loader.loadingBarSprite = Make.Sprite("LoadingBar", loader.transform, "LoadingBar");
		loader.loadingText = Make.Label("LoadingText", loader.transform, "Loading...");
		loader.tooltipText = Make.Label("Tooltip", loader.transform);
		// Keys at 0, 0.5 and 1 rise to 1 and fall back to 0; the Loop post-wrap repeats that
		// one-second shape for every later time.
		loader.loadingTextCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0)) { postWrapMode = WrapMode.Loop };
		loader.minLoadingScreenTime = 3;
		loader.tooltips = new[]
		{
			"Kills without a death raise the multiplier.",
			"Overclock charges with every kill.",
			"The knight waits at the end of the last wave."
		};
		Make.Add<LoadingGraphic>("LoadingGraphic").loadingTexture = new Texture2D(256, 64) { name = "Loading" };
	}
}
