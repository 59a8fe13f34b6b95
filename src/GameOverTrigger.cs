/*
 * Loads the GameOver scene as soon as any 2D collider enters this trigger.
 */
using UnityEngine;

public class GameOverTrigger : MonoBehaviour {

	void OnTriggerEnter2D () {
        Application.LoadLevel("GameOver");
	}
}
