using UnityEngine;

public class Map {

	// Maps value from the range [inMin, inMax] onto [outMin, outMax], without clamping.
	public static float map(float value, float inMin, float inMax, float outMin, float outMax)
	{
		return outMin + (value - inMin) * (outMax - outMin) / (inMax - inMin);
	}
}
