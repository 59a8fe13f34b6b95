/*
 * Holds a block aloft until released: DropBlock gives the block gravity and turns on its collider,
 * then destroys the balloon. Pausing zeroes both bodies' velocities, and resuming gives both the
 * same fixed drift.
 */
using UnityEngine;

public class Balloon : MonoBehaviour {
    public GameObject block;
    public bool right;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void DropBlock()
    {
        block.GetComponent<Rigidbody2D>().gravityScale = 1;
        block.GetComponent<BoxCollider2D>().enabled = true;
        Destroy(gameObject);
    }

    void OnPauseGame()
    {
        block.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    void OnResumeGame()
    {
        // Resuming ignores any earlier speed: right picks x = 1, otherwise x = -1, with y = 0.3 in
        // both cases.
        if (right)
        {
            block.GetComponent<Rigidbody2D>().velocity = new Vector3(1f, .3f, 0);
            GetComponent<Rigidbody2D>().velocity = new Vector3(1f, .3f, 0);
        }
        else
        {
            block.GetComponent<Rigidbody2D>().velocity = new Vector3(-1f, .3f, 0);
            GetComponent<Rigidbody2D>().velocity = new Vector3(-1f, .3f, 0);
        }
    }
}
