/*
 * Ends the game on a 2D trigger contact: plays a sound, flags the loss, saves the score and keeps
 * the best.
 */
using UnityEngine;

public class DeathTrigger : MonoBehaviour {
	public bool hasLost;
	public AudioClip gameover;
	AudioSource source;
	int newScore;
	int highScore;

	void Awake()
	{
		source = GetComponent<AudioSource>();
	}
	void OnTriggerEnter2D () {
		source.PlayOneShot(gameover, 1);
		hasLost = true;
		newScore = FindObjectOfType<ScoreManager> ().score;
		PlayerPrefs.SetInt ("newscore", newScore);
		// An unset key reads as 0, so the first positive score becomes the high score.
		highScore = PlayerPrefs.GetInt ("highscore");
		if (newScore > highScore) {
			PlayerPrefs.SetInt ("highscore", newScore);
		}
	}
}
