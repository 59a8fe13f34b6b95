using UnityEngine;

public class InitialVelocity : MonoBehaviour {
    public Vector3 initVel;
	// Use this for initialization
	void Start () {
        // Applied once at start; later velocity changes are not undone.
        GetComponent<Rigidbody2D>().velocity = initVel;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
