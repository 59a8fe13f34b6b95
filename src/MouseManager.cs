using UnityEngine;

public class MouseManager : MonoBehaviour {
	public AudioClip pop;
	AudioSource source;
	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {

			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 rayPos = new Vector2(mousePos.x, mousePos.y);
			// A zero direction makes the ray test only the tapped point.
			Vector2 rayDir = Vector2.zero;
			
			RaycastHit2D hit = Physics2D.Raycast(rayPos, rayDir);

			if (hit.collider != null) {
				// Colliders without a Rigidbody2D or a Balloon are ignored, so only balloons can be
				// popped.
				if (hit.collider.GetComponent<Rigidbody2D>() != null && hit.collider.GetComponent<Balloon>() != null) {
                    // Taps while the timer is off pop nothing and add no score.
                    if (FindObjectOfType<Timer>().timerOn) {
						source.PlayOneShot(pop,1);
						hit.collider.GetComponent<Balloon> ().DropBlock ();
						FindObjectOfType<ScoreManager> ().score++;
					}
				}
			}
		}
	}

	void FixedUpdate(){
	}
}
