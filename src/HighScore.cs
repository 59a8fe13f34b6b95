using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour {
    private int highscore;
    private Text highscoreText;
	// Use this for initialization
	void Start () {
        highscoreText = GetComponent<Text>();
        

        // Returns 0 until Timer has stored a best score.
        highscore = PlayerPrefs.GetInt("highscore");
        Debug.Log(highscore);
        
        highscoreText.text = "Best: " + highscore.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
