using UnityEngine;
using UnityEngine.UI;

public class EndScore : MonoBehaviour {
    private int score;
    private Text scoreText;
	// Use this for initialization
	void Start () {
        scoreText = GetComponent<Text>();
        
        // Reads the round score saved by Timer; 0 if none has been saved.
        score = PlayerPrefs.GetInt("newscore");
        
        scoreText.text = "Score: " + score.ToString();
	}
	
	// Update is called once per frame
	void Update () {


	    
    }
}
