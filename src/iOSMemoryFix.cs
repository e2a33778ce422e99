/*
 * On a memory warning message, forces a garbage collection and unloads unused assets.
 */
using UnityEngine;

public class iOSMemoryFix : MonoBehaviour {
    public void iOSMemoryWarningReceiver(string msg)
    {
        Debug.Log("Collecting garbage!");
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }
}
