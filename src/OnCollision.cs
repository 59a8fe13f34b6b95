/*
 * Clears a match of three touching blocks with the same tag. Each block keeps a list of itself
 * plus the same-tag blocks it touches, and contact and separation update both blocks' lists
 * together. When the other block's list reaches three, every block in that list and this one are
 * destroyed, and the Timer gains 5 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnCollision : MonoBehaviour {
    public List<GameObject> my_cols;

	// Use this for initialization
	void Start () {
        my_cols = new List<GameObject>();
        // Each list starts with its own object, so a count of 3 means two touching neighbours.
        my_cols.Add(this.gameObject);
	}
	
    void OnCollisionEnter2D(Collision2D other)
    {
        if (gameObject.tag == other.gameObject.tag)
        {
            if (!my_cols.Contains(other.gameObject))
            {
                my_cols.Add(other.gameObject);
                other.gameObject.GetComponent<OnCollision>().my_cols.Add(this.gameObject);
                
            }

            if (other.gameObject.GetComponent<OnCollision>().my_cols.Count == 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    other.gameObject.GetComponent<OnCollision>().my_cols[i].GetComponent<OnCollision>().Die();
                }
                Die();
                GameObject.FindObjectOfType<Timer>().timeLeft += 5.0f;
                Debug.Log("aquí vamos amigos");
            }
        }

        
    }

    void OnCollisionExit2D(Collision2D other)
    {
        if (gameObject.tag == other.gameObject.tag)
        {
            my_cols.Remove(other.gameObject);
            other.gameObject.GetComponent<OnCollision>().my_cols.Remove(this.gameObject);
        }

        

    }

    public void Die()
    {
        Destroy(gameObject);
    }
}
