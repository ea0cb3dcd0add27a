/*
 * Runs one round in a generated maze. BeginGame builds the maze and waits for its generation. It
 * then places the player and the monster on random cell centres, sets the player's light by scene
 * name and scatters the keys. Update handles several things each frame: the P key steps through
 * the instruction pages, R restarts, and key pickups are counted from the player's collectedKey
 * flag. It also runs the Extreme countdown, loads EndScene at 13 keys and LoseScene once the
 * player is gone, and releases the monster after 30 seconds outside Novice. Start pauses time, so
 * play waits until the instructions are closed with P.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

    public Maze mazePrefab;

    public FirstPersonController playerPrefab;

    private Maze mazeInstance;
    private FirstPersonController playerInstance;

    public Monster monsterPrefab;
    private Monster monsterInstance;

    private float timeAfterStart;

    public Text Instructions1;
    public Text Instructions2;
    public Text KeysCollected;
    /// <summary>
    /// These flags mirror whether each instruction page is shown; P, NextPage and BackPage keep
    /// them in step with the objects' active state.
    /// </summary>
    private bool instruction1Toggled;
    private bool instruction2Toggled;

    public KeysPrefab[] keys;

    public AudioClip audio1;

    private int collectedAmount;

    public Text timer;
    public float timeLeft;

    // Use this for initialization
    private void Start()
    {
        StartCoroutine(BeginGame());
        Instructions2.gameObject.SetActive(false);
        // The flags start from the objects' real state, so the first P press picks the right
        // branch.
        instruction1Toggled = Instructions1.gameObject.activeSelf;
        instruction2Toggled = Instructions2.gameObject.activeSelf;
        Time.timeScale = 0;
        collectedAmount = 0;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        timeAfterStart = 0f;

    }

    // Update is called once per frame
    private void Update()
    {
        // P cycles between no page shown, which pauses time and frees the cursor, and a shown
        // page, which hides it, resumes time and locks the cursor.
        if (Input.GetKeyDown(KeyCode.P))
        {
            if (!instruction1Toggled && !instruction2Toggled)
            {
                Instructions1.gameObject.SetActive(true);
                instruction1Toggled = true;
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
                Time.timeScale = 0;
            }
            else if (instruction1Toggled && !instruction2Toggled)
            {
                Instructions1.gameObject.SetActive(false);
                instruction1Toggled = false;
                Time.timeScale = 1;
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
            else if (instruction2Toggled && !instruction1Toggled)
            {
                Instructions2.gameObject.SetActive(false);
                instruction2Toggled = false;
                Time.timeScale = 1;
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            RestartGame();
        }

        checkIfCollected();

        // The countdown only runs in the scene named Extreme; timeLeft's starting value comes from
        // the inspector.
        if (SceneManager.GetActiveScene().name == "Extreme")
        {
            TimeLeft();
            if (timeLeft <= 0)
            {
                SceneManager.LoadScene("LoseScene");
            }
        }


       // collectedAmount only rises in checkIfCollected, one step per pickup.
       if (collectedAmount == 13)
        {
            SceneManager.LoadScene("EndScene");
        }

        // Unity's == reports a destroyed object as null, so Monster destroying the player ends the
        // round here.
        if (playerInstance == null)
        {
            SceneManager.LoadScene("LoseScene");
        }

        if (SceneManager.GetActiveScene().name == "LoseScene" || SceneManager.GetActiveScene().name == "EndScene")
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        // Time.deltaTime is scaled, so this count stands still while time is paused and only
        // unpaused play counts toward 30.
        if (timeAfterStart < 30)
        {
            timeAfterStart += Time.deltaTime;
            print(timeAfterStart);
        }
        else if(timeAfterStart >= 30)
        {
            if(SceneManager.GetActiveScene().name != "Novice")
            {
                // Called every frame after release; followPlayer decides for itself when to move.
                monsterInstance.setActiveToTrue();
                monsterInstance.followPlayer(playerInstance);
                print(monsterInstance.transform.position);
            }
        }

    }

    private IEnumerator BeginGame()
    {
        mazeInstance = Instantiate(mazePrefab);
        // The player, monster and keys are placed only after generation finishes, since their
        // positions depend on the maze size.
        yield return StartCoroutine(mazeInstance.Generate());
        playerInstance = Instantiate(playerPrefab);

        // Integer Random.Range excludes its maximum, so the player lands on a cell's centre.
        playerInstance.transform.position = new Vector3(Random.Range(0, mazeInstance.size.x) - mazeInstance.size.x * 0.5f + 0.5f, 0.53f, Random.Range(0, mazeInstance.size.z) - mazeInstance.size.z * 0.5f + 0.5f);

        monsterInstance = Instantiate(monsterPrefab);
        // Same cell-centre formula as the player, but on the floor at height 0.
        monsterInstance.transform.position = new Vector3(Random.Range(0, mazeInstance.size.x) - mazeInstance.size.x * 0.5f + 0.5f, 0, Random.Range(0, mazeInstance.size.z) - mazeInstance.size.z * 0.5f + 0.5f);

        // Hidden until Update releases it after 30 seconds outside Novice.
        monsterInstance.setActiveToFalse();

        // Scenes not named here keep the light settings from the player prefab.
        if (SceneManager.GetActiveScene().name == "Novice")
        {
            playerInstance.GetComponent<Light>().type = LightType.Point;
            playerInstance.GetComponent<Light>().intensity = 0f;
        }
        else if (SceneManager.GetActiveScene().name == "Extreme" || SceneManager.GetActiveScene().name == "Expert")
        {
            playerInstance.GetComponent<Light>().type = LightType.Spot;
        }
        else if (SceneManager.GetActiveScene().name == "Intermediate")
        {
            playerInstance.GetComponent<Light>().type = LightType.Spot;
            playerInstance.GetComponent<Light>().intensity = 0.62f;
        }

        createAll();
        collectedAmount = 0;

    }

    public void TimeLeft()
    {
        // Scaled time, so the countdown stops while paused; at 59.6 seconds the text reads "Time
        // Left:60".
        timeLeft -= Time.deltaTime;
        timer.text = "Time Left:" + Mathf.Round(timeLeft);
    }

    private void RestartGame()
    {
        // Stops BeginGame in case generation is still running, so an old coroutine cannot spawn
        // into the new round.
        StopAllCoroutines();
        Destroy(mazeInstance.gameObject);
        Destroy(monsterInstance.gameObject);
        // Keys are found by component type, which catches every key instance in the scene.
        foreach (KeysPrefab key in FindObjectsOfType<KeysPrefab>())
        {
            Destroy(key.gameObject);
        }
        // The player may already be destroyed by the monster.
        if (playerInstance != null)
        {
            Destroy(playerInstance.gameObject);
        }
        StartCoroutine(BeginGame());
        collectedAmount = 0;
        timeAfterStart = 0f;
    }


    public void createAll()
    {
        // Makes one instance per entry in keys. With a maze size of 10, Random.Range(0, 10) gives
        // 0 to 9, so x runs from -4.5 to 4.5. Two keys can land in the same cell.
        for (int i = 0; i < keys.Length; i++)
        {
            KeysPrefab key = Instantiate(keys[i]);
            //Moving prefabs
            key.transform.position = new Vector3(Random.Range(0, mazeInstance.size.x) - mazeInstance.size.x * 0.5f + 0.5f, 0.53f, Random.Range(0, mazeInstance.size.z) - mazeInstance.size.z * 0.5f + 0.5f);
            // The name holds the key's world x and z.
            key.name = "Key " + key.transform.position.x + ", " + key.transform.position.z;
        }
    }



    public void NextPage()
    {
        Instructions1.gameObject.SetActive(false);
        instruction1Toggled = false;
        Instructions2.gameObject.SetActive(true);
        instruction2Toggled = true;
    }

    public void BackPage()
    {
        Instructions1.gameObject.SetActive(true);
        instruction1Toggled = true;
        Instructions2.gameObject.SetActive(false);
        instruction2Toggled = false;
    }


    public void checkIfCollected()
    {
        // Reading the flag and clearing it at once means each pickup is counted only once.
        if (playerInstance.collectedKey)
        {
            collectedAmount++;
            playerInstance.collectedKey = false;
            KeysCollected.text = "Keys Collected: " + collectedAmount;
            AudioSource audio = GetComponent<AudioSource>();
            audio.Play();
            // The second Play restarts the same AudioSource with audio1 as its clip.
            audio.clip = audio1;
            audio.Play();
        }
    }
}
