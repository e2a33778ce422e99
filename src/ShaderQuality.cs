/*
 * Each frame, turns the current quality level into a global shader LOD ceiling and writes it only
 * when it changes.
 */
using UnityEngine;

/// <summary>
/// Simple tool script that adjusts the maximum LOD values on the shaders used by the game.
/// If you want to adjust shader quality, set Shader.globalMaximumLOD -- do not adjust shader LOD values directly.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/Examples/Shader Quality")]
public class ShaderQuality : MonoBehaviour
{
    // Holds the current shader LOD value, for comparison versus altered values.
    int mCurrent = 600;

    // Reference: http://docs.unity3d.com/Documentation/ScriptReference/Shader.SetGlobalMaximumLOD.html

    void Update()
    {
        // Level 0 gives 100 and level 2 gives 300, each level adding 100.
        int LODNum = (QualitySettings.GetQualityLevel() + 1) * 100;

        // mCurrent starts at 600, so at level 5 the first frame writes nothing.
        if (mCurrent != LODNum)
        {
            mCurrent = LODNum;
            Shader.globalMaximumLOD = mCurrent;
        }
    }
}
