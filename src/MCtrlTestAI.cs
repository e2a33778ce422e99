/*
 * Test AI that faces its target and, only when the target has a Player component, walks at one
 * unit per second in a direction that changes every two seconds.
 */
using UnityEngine;
using System.Collections;

public class MCtrlTestAI : EnemyAI
{
    Vector3 walk_dir;

    protected override void Start()
    {
        base.Start();

        walk_dir = new Vector3(0,0,1);

        StartCoroutine("ChangeWalkDirection");
    }

    void Update()
    {
        LookAtTarget();

        if (target.GetComponent<Player>() != null)
            Walk();
    }

    protected void LookAtTarget()
    {
        Vector3 dir_to_target = (target.transform.position - transform.position).normalized;

        Quaternion start_rot = transform.localRotation;
        Quaternion end_rot = Quaternion.LookRotation(dir_to_target);
        if(end_rot.Equals(new Quaternion(0,0,0,1)))
        {
            print(end_rot);
        }
        // The 360-degree step is not scaled by time and covers any turn, so it faces the target at
        // once.
        Quaternion rotation_this_frame = Quaternion.RotateTowards(
        start_rot, 
        end_rot, 
        360);

        transform.localRotation = rotation_this_frame;
    }

    void Walk()
    {
        controller.Move(walk_dir * Time.deltaTime);
    }

    IEnumerator ChangeWalkDirection()
    {
        // From the initial +Z the first call picks +X, then -Z, -X and +Z, tracing a square; each
        // round starts a fresh copy of itself after the wait.
        if (walk_dir.x == 1)
            walk_dir = new Vector3(0, 0, -1);
        else if (walk_dir.x == -1)
            walk_dir = new Vector3(0, 0, 1);
        else if (walk_dir.z == 1)
            walk_dir = new Vector3(1, 0, 0);
        else
            walk_dir = new Vector3(-1, 0, 0);

        yield return new WaitForSeconds(2);
        StartCoroutine("ChangeWalkDirection");
    }
}
