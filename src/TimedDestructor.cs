/*
 * Counts timer down by frame time and destroys the object once it reaches zero.
 */
using UnityEngine;

public class TimedDestructor : MonoBehaviour
{
    public float timer;
    void Update()
    {
        timer -= Time.deltaTime;
        if(timer <= 0f)
            Destroy(gameObject);
    }
}
