/*
 * Steps onto positions the player recorded earlier. GameManager calls followPlayer each frame
 * after release, and the monster moves only when its timer's whole part is 1. Touching a
 * Player-tagged collider destroys that object.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Monster : MonoBehaviour {
    float time;
    Vector3 currentPos;
    Vector3 nextPos;

    int sizeX = 20;
    int sizeZ = 20;

    // Use this for initialization
    void Start () {
        // Start runs on first enable, which happens at release because GameManager deactivates the
        // monster at spawn. Random.Range(0, 20) gives 0 to 19, so positions run from -9.5 to 9.5.
        this.gameObject.transform.position = new Vector3(Random.Range(0, sizeX) - sizeX * 0.5f + 0.5f, 0 , Random.Range(0, sizeZ) - sizeZ * 0.5f + 0.5f);
    }

    // Update is called once per frame
    void Update () {


        time += Time.deltaTime;
    }

    public void followPlayer(FirstPersonController player)
    {
        // The cast truncates, so this holds for time from 1 up to just under 2.
        if ((int)time == 1)
        {
            gameObject.transform.LookAt(player.transform);

            // Takes the oldest recorded player position, so the monster trails along the player's
            // path.
            nextPos = player.coordinates.Dequeue();
            gameObject.transform.position = new Vector3(nextPos.x, 0, nextPos.z);


            time = 0;
        }
    }


    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Destroy(other.gameObject);
        }
    }

    public void setActiveToFalse()
    {
        gameObject.SetActive(false);
    }

    public void setActiveToTrue()
    {
        gameObject.SetActive(true);
    }
}
