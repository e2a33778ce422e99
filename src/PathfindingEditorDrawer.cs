/*
 * Inspector toggles make this rebuild the pathfinding node mesh or print a test path. Every frame
 * it also draws each node connection as a red debug line.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathfindingEditorDrawer : MonoBehaviour
{
    public PathfindingManager pathfindingManagerScript;

    public bool recalculate;

    public bool calculatePathTest;
    public GameObject calculateTestStart;
    public GameObject calculateTestEnd;
    // Update is called once per frame
    void Update()
    {
        if (recalculate)
        {
            // Each toggle is cleared before its work, so ticking it in the inspector runs the
            // action once.
            recalculate = false;
            pathfindingManagerScript.CalculateNodeMesh();
        }
        if (calculatePathTest)
        {
            calculatePathTest = false;
            List<PathfindingNode> pathList = pathfindingManagerScript.FindPath(calculateTestStart.transform.position, calculateTestEnd.transform.position);
            for (int i = 0; i < pathList.Count; i++)
            {
                print(pathList[i].transform.position);
            }
        }
        // Reads the nodeMesh built by CalculateNodeMesh. Connections are one-way lists, so a pair
        // linked both ways is drawn twice.
        for (int i = 0; i < pathfindingManagerScript.numNodes; i++)
        {
            for (int j = 0; j < pathfindingManagerScript.nodeMesh[i].numConnections; j++)
            {
                Debug.DrawLine(pathfindingManagerScript.nodeMesh[i].transform.position, pathfindingManagerScript.nodeMesh[i].connectedNodes[j].transform.position, Color.red);
            }
            
        }
    }
}
