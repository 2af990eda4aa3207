/*
 * Runs the match. It caches the children of objects and brokenObjects, resets rounds at random
 * SpawnPairs, and tallies wins from PlayerDead until one side has 3. Each reset reactivates the
 * intact props, hides the broken ones, refills both playerLife values, clears the mom's
 * ConeCastExample state and moves the characters to their spawns. MomCatch starts a new round
 * without scoring. FinishedGame freezes time and shows the winner. Once finished, the Restart
 * button reloads the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour

{
    public int rounds;
    public int player1Victories;
    public int player2Victories;
    public int draws;
    public int fullLife = 5;

    /// <summary>
    /// These lists are filled once in Awake, so RestartRound can toggle every prop without walking
    /// the hierarchy again.
    /// </summary>
    private List<GameObject> objectsChildrenList = new List<GameObject>();
    private List<GameObject> brokenObjectsChildrenList = new List<GameObject>();

    /*
     * 
     * OBJETOS QUE CONTÊM OS OBJETOS QUE PODEM SER QUEBRADOS E A SUAS COLISÕES
     * 
     */
    public int i;
    /// <summary>
    /// Parents of the intact and broken props. Only direct children are cached, not deeper
    /// descendants.
    /// </summary>
    public GameObject objects;
    public GameObject brokenObjects;
    public Scene scene;

    public Transform player1;
    public Transform player2;
    public Transform mom;
    public Text player1Score;
    public Text player2Score;
    public Image winner;
    /// <summary>
    /// Set by FinishedGame; it gates the Restart button in Update.
    /// </summary>
    public bool finished = false;
    /// <summary>
    /// Each round picks one entry at random, and its spawn1, spawn2 and spawn3 place player1,
    /// player2 and mom.
    /// </summary>
    public SpawnPair[] spawns; 

    void Awake()
    {
        // Objetos que podem quebrar
        for (int i = 0; i < objects.transform.childCount; i++)
        {
            objectsChildrenList.Add(objects.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < brokenObjects.transform.childCount; i++)
        {
            brokenObjectsChildrenList.Add(brokenObjects.transform.GetChild(i).gameObject);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        scene = SceneManager.GetActiveScene();
        winner.enabled = false ;
        i = UnityEngine.Random.Range(0, spawns.Length);
        rounds = 1;
        RestartRound(this.rounds, i);
        player1Victories = 0;
        player2Victories = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (finished == true && Input.GetButton("Restart"))
        {
            Restart();
        }
    }



    /// <summary>
    /// _player is the dying player's GameObject name, so the players must be named exactly Player1
    /// and Player2; any other name changes nothing.
    /// </summary>
    public void PlayerDead(string _player)
    {
        if (_player.Equals("Player1"))
        {
            player2Victories += 1;
            player2Score.text = player2Victories.ToString();
            // Three wins end the match. The board is reset with the same spawn index and an
            // unchanged rounds, and then FinishedGame stops time.
            if (player2Victories >= 3)
            {
                RestartRound(this.rounds,i);
                FinishedGame("Player 2");
            }
            else
            {
                rounds += 1;
                i = UnityEngine.Random.Range(0, spawns.Length);
                RestartRound(this.rounds,i);
            }
        }
        else if (_player.Equals("Player2"))
        {
            player1Victories += 1;
            player1Score.text = player1Victories.ToString();
            if (player1Victories >= 3)
            {
                RestartRound(this.rounds,i);
                FinishedGame("Player 1");
            }
            else
            {
                rounds += 1;
                i = UnityEngine.Random.Range(0, spawns.Length);
                RestartRound(this.rounds,i);
            }
        }
      
    }

    public void MomCatch()
    {
       
        rounds += 1;
        i = UnityEngine.Random.Range(0, spawns.Length);
        RestartRound(this.rounds,i);
    }

    public void FinishedGame(string _winner)
    {
        winner.gameObject.SetActive(true);
        winner.enabled = true;
        winner.gameObject.GetComponentInChildren<Text>().text = _winner + " wins\n Press \"X\" or \"A\" to continue";
        finished = true;
        Debug.Log(_winner);
        // A timeScale of 0 halts FixedUpdate and scaled time, but Update still runs, which is how
        // the Restart button is still read.
        Time.timeScale = 0f;
    }

    public void Restart()
    {
        // timeScale is global and survives the scene load, so it is restored before reloading.
        Time.timeScale = 1f;
        SceneManager.LoadScene(scene.name);
        
    }

    public void StartGame()
    {
        player1.GetComponent<Player1>().enabled = true;
        player2.GetComponent<Player2>().enabled = true;
        mom.GetComponent<AI>().enabled = true;
        player1.GetComponent<Shoot>().enabled = true;
        player2.GetComponent<Shoot>().enabled = true;
    }

    void RestartRound(int _round, int i)
    {
        foreach (GameObject child in objectsChildrenList)
        {
            child.SetActive(true);
        }

        foreach (GameObject child in brokenObjectsChildrenList)
        {
            child.SetActive(false);
        }
        player1.GetComponent<Player1>().playerLife = fullLife;
        player2.GetComponent<Player2>().playerLife = fullLife;
        // Returns the mom's catch state to its round start: fezMerda off, all three stress images
        // hidden, stressCount back to 4.
        mom.GetComponent<ConeCastExample>().fezMerda = false;
        mom.GetComponent<ConeCastExample>().flipFlopRed.enabled = false ;
        mom.GetComponent<ConeCastExample>().flipFlopOrange.enabled = false;
        mom.GetComponent<ConeCastExample>().flipFlopYellow.enabled = false;
        mom.GetComponent<ConeCastExample>().stressCount = 4;
        // atribuir posições aleatórias para os jogadores e a mãe

        player1.transform.position = spawns[i].spawn1.position;
        player2.transform.position = spawns[i].spawn2.position;
        mom.transform.position = spawns[i].spawn3.position;

        Debug.Log(_round + "Start!!!");
    }

}
