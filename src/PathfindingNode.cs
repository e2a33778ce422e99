using System.Collections.Generic;
using UnityEngine;

public class PathfindingNode : MonoBehaviour
{
    public List<PathfindingNode> connectedNodes;
    public List<PathfindingNode> nodesWhichVisited; //this stores every node which has already visited this one, so that I do not check them and get stuck in a loop.
    public List<float> distToNodes;
    public PathfindingNode previousNode;

    public float distFromSource;
    public int numConnections;
    public bool test;
    void Start()
    {
        GetComponent<Renderer>().enabled = false;
    }
}
