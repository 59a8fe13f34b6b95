/*
 * Every fireDelay seconds, spawns a random block prefab and a balloon at the same point, at a
 * random height in [-2, 3] on the launcher's x. It sends both at vel and hands the balloon its
 * block and direction.
 */
using UnityEngine;

public class BlockLauncher : MonoBehaviour {
    public GameObject globo;
    public GameObject[] blockPrefabs;
    public bool right;
    public Vector3 vel = new Vector3(-1f, 0.3f, 0f);
    public float fireDelay = 3f;
    private float nextFire = 1f;
    public float fireVelocity = 10f;

	void FixedUpdate () {
        if (GameObject.FindObjectOfType<DeathTrigger>().hasLost)
        {
            return;
        }

        // While the timer is off, the countdown keeps falling below zero, so a shot fires on the
        // first step after it turns back on.
        nextFire -= Time.deltaTime;
        if (nextFire <= 0 && GameObject.FindObjectOfType<Timer>().timerOn)
        {
            nextFire = fireDelay;
            Vector3 inicio = new Vector3(transform.position.x, Random.Range(-2.0f, 3f), 0f);
            GameObject block = Instantiate(blockPrefabs[Random.Range(0, blockPrefabs.Length)], inicio, Quaternion.identity);

            block.GetComponent<Rigidbody2D>().velocity = vel;


            GameObject globito = Instantiate(globo, inicio, Quaternion.identity);


            
            globito.GetComponent<Rigidbody2D>().velocity = vel;
            globito.GetComponent<Balloon>().block = block;
            globito.GetComponent<Balloon>().right = right;



        }
    }
}
