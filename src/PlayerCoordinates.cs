using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records the player's path as a queue of distinct consecutive positions, oldest first; the queue
/// is public and never trimmed, so it grows for as long as the object moves.
/// </summary>
public class PlayerCoordinates : MonoBehaviour
{
    private Vector3 currentPos; // current player position
    private Vector3 previousPos; // last player position
    public Queue<Vector3> coordinates = new Queue<Vector3>(); // queue to hold the players Vector3 positions

    // Start is called before the first frame update
    void Start()
    {
        // set both positions to the first intial position of the player
        currentPos = gameObject.transform.position;
        // Starting equal means the spawn position itself is never enqueued; only the first move
        // adds an entry.
        previousPos = currentPos;
    }

    // Update is called once per frame
    void Update()
    {
        addPositions(); // save all the player positions to the queue
    }

    public void addPositions()
    {
        currentPos = gameObject.transform.position; // set currentPos to the readout of the player object
        // Exact Vector3 comparison filters frames with no movement, so a stationary player adds
        // nothing.
        if(currentPos != previousPos) // if the players position has changed
        {
            coordinates.Enqueue(currentPos); // add the readout position to the queue
            previousPos = currentPos; // set previous position to the new position
        }
    }
}
