/*
 * Counts timeLeft down from 50 seconds while timerOn, showing it rounded with a trailing mark.
 * When it falls below zero, it plays the game-over clip, flags the DeathTrigger as lost and saves
 * the ScoreManager score as newscore. It then raises highscore if beaten and loads the GameOver
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
    public float timeLeft;
    public AudioClip gameover;

    private AudioSource source;
    private int newScore;
    private int highScore;
    public bool timerOn;
    private Text timer;
	// Use this for initialization
	void Awake () {
        timer = GetComponent<Text>();
        timeLeft = 50.0f;
        source = GetComponent<AudioSource>();
        timerOn = true;
        
    }
	
	// Update is called once per frame
	void Update () {
        if (timerOn)
        {
            timeLeft -= Time.deltaTime;
            timer.text = timeLeft.ToString("0") + "'";

            if (timeLeft < 0.0f)
            {
                source.PlayOneShot(gameover, 1.0f);
                GameObject.FindObjectOfType<DeathTrigger>().hasLost = true;
                newScore = GameObject.FindObjectOfType<ScoreManager>().score;
                PlayerPrefs.SetInt("newscore", newScore);

                highScore = PlayerPrefs.GetInt("highscore");
                // Equal scores leave the stored best unchanged.
                if (newScore > highScore)
                {
                    PlayerPrefs.SetInt("highscore", newScore);
                }
                
                Application.LoadLevel("GameOver");
            }
        }
    }
}
