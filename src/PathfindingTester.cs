/*
 * Asks the shared pathfinding manager for a route from this object to target and draws it in
 * magenta as a debug aid.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathfindingTester : MonoBehaviour
{
    public Transform target;
    public List<PathfindingNode> pathNodesList;

    private Vector3 targetPos;
    private Vector3 myPos;

    // Start is called before the first frame update
    void Start()
    {
        myPos = transform.position;
        targetPos = target.position;
        pathNodesList = Globals.dickBox.pathfindingManager.FindPath(transform.position, target.position);
    }

    // Update is called once per frame
    void Update()
    {
        // The route is searched again only when this object or the target has moved since the last
        // search, not every frame.
        if(myPos != transform.position || targetPos != target.position) {
            myPos = transform.position;
            targetPos = target.position;
            pathNodesList = Globals.dickBox.pathfindingManager.FindPath(transform.position, target.position);
        }
        DrawPath();
    }

    void DrawPath() {
        for (int i = 0; i < pathNodesList.Count; i++)
        {
            // The first line links this object to the first node, then consecutive nodes are
            // joined. Nothing is drawn from the last node to the target.
            if(i == 0) {
                Debug.DrawLine(transform.position, pathNodesList[i].gameObject.transform.position, Color.magenta);
            }
            if (i + 1 < pathNodesList.Count)
            {
                Debug.DrawLine(pathNodesList[i].gameObject.transform.position, pathNodesList[i+1].gameObject.transform.position, Color.magenta);
            }
        }
    }
}
