/*
 * When a click lands on any 2D collider, plays the start sound and loads scene index 1.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	public AudioClip soundStart;
	AudioSource source;
	void Start () {
		source = GetComponent<AudioSource>();
	}

	void Update(){
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 rayPos = new Vector2(mousePos.x, mousePos.y);
            // A zero direction makes the raycast test only the clicked point, so any collider
            // under the cursor starts the game, not just this object's.
            Vector2 rayDir = Vector2.zero;

            if (Physics2D.Raycast(rayPos, rayDir).collider != null)
            {
                source.PlayOneShot(soundStart, 1);
                Application.LoadLevel(1);
            }
        }
    }

    void onMouseUp()
	{
        Debug.Log("hola");
		source.PlayOneShot(soundStart,1);
		Application.LoadLevel(1);
	}
}
