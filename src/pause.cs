/*
 * Clicking a collider tagged pause flips the Timer's timerOn flag, swaps this object's sprite and
 * sends OnPauseGame or OnResumeGame to every GameObject in the scene.
 */
using UnityEngine;

public class pause : MonoBehaviour {

	// Use this for initialization
	public Sprite pauseImage;
	public Sprite playImage;
	SpriteRenderer spriteRenderer;
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Vector2 rayPos = new Vector2 (point.x, point.y);
			Vector2 rayDir = Vector2.zero;

			RaycastHit2D hit = Physics2D.Raycast (rayPos, rayDir);

			if (hit.collider != null) {
				// Both branches check the tag, so clicks on other colliders change nothing.
				if (FindObjectOfType<Timer> ().timerOn && hit.collider.tag == "pause") {
					FindObjectOfType<Timer> ().timerOn = false;
					spriteRenderer.sprite = playImage;
					GameObject[] all = (GameObject[])FindObjectsOfType (typeof(GameObject));
					foreach (GameObject go in all) {
						// DontRequireReceiver lets objects without this handler ignore the message
						// instead of raising an error.
						go.SendMessage ("OnPauseGame", SendMessageOptions.DontRequireReceiver);
					}
				} else if (!FindObjectOfType<Timer> ().timerOn && hit.collider.tag == "pause") {
					// While running, the pause icon shows; playImage marks the paused state.
					spriteRenderer.sprite = pauseImage;
					FindObjectOfType<Timer> ().timerOn = true;
					GameObject[] all = (GameObject[])FindObjectsOfType (typeof(GameObject));
					foreach (GameObject go in all) {
						go.SendMessage ("OnResumeGame", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
}
