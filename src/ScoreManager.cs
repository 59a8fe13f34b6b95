/*
 * Shows the public score in this object's Text every frame, after Awake resets it to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

    public int score;
    private int highScore;
    private Text scoreText;

    void Awake()
    {
        scoreText = GetComponent<Text>();
        score = 0;
    }

    // Update is called once per frame
    void Update () {
        scoreText.text = score.ToString();
	}
}
