/*
 * At random intervals between frequencyMin and frequencyMax seconds, spawns a sound object that
 * plays a random clip from soundClips. When the save data's CatMode hack is active, it plays
 * catClip instead. Each spawned object removes itself after its clip.
 */
using UnityEngine;

public class RandomOccasionalSounds : MonoBehaviour
{
    public AudioClip[] soundClips;
    public AudioClip catClip;
    public float volume = 1.0f;

    public float frequencyMin;
    public float frequencyMax;

    public bool randomizePitch;

    public GameObject soundObjectPrefab;

    private float timer;
    private float timerLength;

    private void ResetTimer()
    {
        timerLength = Random.Range(frequencyMin, frequencyMax);
        timer = 0f;
    }

    // Start is called before the first frame update
    void Start()
    {
        ResetTimer();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // The timer restarts at 0 without keeping the overshoot. With frequencyMin 5 and
        // frequencyMax 10, a sound plays every 5 to 10 s.
        if (timer > timerLength)
        {
            ResetTimer();

            GameObject go = Instantiate(soundObjectPrefab, transform.position, Quaternion.identity) as GameObject;
            if (SaveDataManager.saveData.hacks.Find((HackStats hackInstance) => hackInstance.hack == Hacks.CatMode).active)
            {
                go.GetComponent<AudioSource>().clip = catClip;
            }
            else
            {
                // The integer overload excludes the upper bound, so any index from 0 to Length - 1
                // can be picked.
                go.GetComponent<AudioSource>().clip = soundClips[Random.Range(0, soundClips.Length)];
            }


            if (randomizePitch)
            {
                go.GetComponent<AudioSource>().pitch = Random.Range(0.85f, 1.1f);
            }

            go.GetComponent<AudioSource>().volume = volume;
            go.GetComponent<AudioSource>().Play();
            // One second beyond the clip length is allowed before the object is destroyed.
            Destroy(go, go.GetComponent<AudioSource>().clip.length + 1f);
        }
    }
}
