/*
 * Builds a graph from the PathfindingNode components on this object's direct children and finds
 * short routes across it. CalculateNodeMesh links each pair of nodes closer than 50 units that
 * have a clear raycast between them. FindPath picks the nodes nearest the start and end, relaxes
 * distances recursively from the start node with SearchNode, and reads the route back through
 * previousNode in PopulatePath. All search state lives on the nodes, so ResetNodes runs before
 * each search. closestNodeToStart and closestNodeToEnd carry the chosen indices from FindPath to
 * PopulatePath.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathfindingManager : MonoBehaviour
{
    public List<PathfindingNode> nodeMesh;
    public int numNodes;

    // Variables used for pathfinding code
    private int closestNodeToStart = -1;
    private int closestNodeToEnd = -1;

    public void CalculateNodeMesh() {
        nodeMesh = new List<PathfindingNode>();
        // Only direct children are scanned; numNodes is then corrected to the number of children
        // that had a node.
        numNodes = transform.childCount;
        for (int i=0; i < numNodes; i++) {
            if (transform.GetChild(i).GetComponent<PathfindingNode>()) {
                nodeMesh.Add(transform.GetChild(i).GetComponent<PathfindingNode>());
            }
        }
        numNodes = nodeMesh.Count;
        for (int i = 0; i < numNodes; i++) {
            //Initialise my start Variables.
            nodeMesh[i].numConnections = 0;
            nodeMesh[i].connectedNodes = new List<PathfindingNode>();
            nodeMesh[i].distToNodes = new List<float>();


            
            RaycastHit hit; //Raycast variables
            int mask = 8192;
            // Every ordered pair gets its own raycast, so the links i to j and j to i are decided
            // separately. With n nodes this is n × (n - 1) checks.
            for (int j = 0; j < numNodes; j++) {
                if (nodeMesh[i] != nodeMesh[j]) {
                    float distance = Vector3.Distance(nodeMesh[i].transform.position, nodeMesh[j].transform.position); 
                    if (distance < 50.0f) {
                        // An edge is kept only if nothing on the mask lies between the nodes. Each
                        // edge appends to connectedNodes and distToNodes together, so index k in
                        // one matches index k in the other.
                        if (!Physics.Raycast(nodeMesh[i].transform.position, nodeMesh[j].transform.position - nodeMesh[i].transform.position, out hit, distance, mask)) {
                            nodeMesh[i].connectedNodes.Add(nodeMesh[j]);
                            nodeMesh[i].numConnections++;
                            nodeMesh[i].distToNodes.Add(distance);
                        }
                    }
                }
            }
        }

        ResetNodes();
    }
    public void SearchNode(PathfindingNode node) {
        // A neighbour takes this node as previousNode whenever the route through it is shorter.
        // Each improvement strictly lowers a distance, so the recursion ends, though its depth can
        // grow with the graph.
        for (int i = 0; i < node.numConnections; i++) {
            float distanceWithConnections = node.distFromSource + node.distToNodes[i];
            if (distanceWithConnections < node.connectedNodes[i].distFromSource) {
                node.connectedNodes[i].distFromSource = distanceWithConnections;
                node.connectedNodes[i].previousNode = node;
                // Its neighbours were searched with the longer distance: search them again.
                node.connectedNodes[i].nodesWhichVisited.Remove(node);
            }
            if (!node.connectedNodes[i].nodesWhichVisited.Contains(node)) {
                node.connectedNodes[i].nodesWhichVisited.Add(node);
                SearchNode(node.connectedNodes[i]);
            }
        }
    }

    public List<PathfindingNode> PopulatePath() {
        List<PathfindingNode> combinedList = new List<PathfindingNode>();
        PathfindingNode primaryNode = nodeMesh[closestNodeToEnd];
        // Walks back from the end node until a node has no previousNode. The start node keeps
        // none, because its distance of 0 is never improved. For example, S ← A ← E adds E and A;
        // S is then appended and the list reversed to S, A, E. If the end was never reached, the
        // result is just the start node. The walk stops after 100 steps.
        for (int i = 0; primaryNode.previousNode != null && i < 100; primaryNode = primaryNode.previousNode) {
            i++;
            combinedList.Add(primaryNode);
        }
        combinedList.Add(nodeMesh[closestNodeToStart]);
        combinedList.Reverse();

        return combinedList;
    }

    public void ResetNodes() {
        for (int i = 0; i < numNodes; i++) {
            nodeMesh[i].distFromSource = Mathf.Infinity;
            nodeMesh[i].previousNode = null;
            nodeMesh[i].nodesWhichVisited = new List<PathfindingNode>();
        }
    }
    public List<PathfindingNode> FindPath(Vector3 startPosition, Vector3 endPosition) {
      

        //Reset the nodes
        ResetNodes();
        //calculate the closest nodes to my actual starting position.
        float minDistanceToStart = Mathf.Infinity;
        closestNodeToStart = -1;
        float minDistanceToEnd = Mathf.Infinity;
        closestNodeToEnd = -1;


        RaycastHit hit; //Raycast variables
        int mask = 8192;
        // A node qualifies for the start or end only if a raycast from that position to the node
        // hits nothing on the mask.
        for (int i = 0; i < numNodes; i++) {
            float startDistance = Vector3.Distance(nodeMesh[i].transform.position, startPosition);
            float endDistance = Vector3.Distance(nodeMesh[i].transform.position, endPosition);
            if (!Physics.Raycast(startPosition, nodeMesh[i].transform.position - startPosition, out hit, startDistance, mask)) {
                if (startDistance < minDistanceToStart) {
                    minDistanceToStart = startDistance;
                    closestNodeToStart = i;
                }
            }
            if (!Physics.Raycast(endPosition, nodeMesh[i].transform.position - endPosition, out hit, endDistance, mask)) {
                if (endDistance < minDistanceToEnd) {
                    minDistanceToEnd = endDistance;
                    closestNodeToEnd = i;
                }
            }
        }
        // When no node is visible, the nearest node is taken regardless of walls. With no nodes at
        // all the index stays -1, and the lookup below throws.
        if (closestNodeToStart == -1) { 
            minDistanceToStart = Mathf.Infinity;
            for (int i = 0; i < numNodes; i++) {
                float startDistance = Vector3.Distance(startPosition, nodeMesh[i].transform.position);
                if (startDistance < minDistanceToStart) {
                    minDistanceToStart = startDistance;
                    closestNodeToStart = i;
                }
            }
        }
        if (closestNodeToEnd == -1) {
            minDistanceToEnd = Mathf.Infinity;
            for (int i = 0; i < numNodes; i++) {
                float endDistance = Vector3.Distance(endPosition, nodeMesh[i].transform.position);
                if (endDistance < minDistanceToEnd) {
                    minDistanceToEnd = endDistance;
                    closestNodeToEnd = i;
                }
            }
        }
        List<PathfindingNode> end = new List<PathfindingNode>();
        //Proper calcuation time
        nodeMesh[closestNodeToStart].distFromSource = 0;
        SearchNode(nodeMesh[closestNodeToStart]);
        end = PopulatePath();

        return end;
    }

    // Start is called before the first frame update
    void Start()
    {
        CalculateNodeMesh();
    }
}
