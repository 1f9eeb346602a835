/*
 * Rotates this object at a fixed rate and catches the player on contact. When the player's trigger
 * enters, it stops playerTri, stands it upright just above this object and parents it here, so
 * playerTri then turns along with the rotation.
 */
using UnityEngine;

public class Circle : MonoBehaviour
{

    [SerializeField]
    private float rotateSpeed;
    public Transform playerTri;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void FixedUpdate()
    {
        // Runs once per physics step, so rotateSpeed is in degrees per step about z, not per
        // second.
        transform.Rotate(Vector3.forward * rotateSpeed);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            float playerHeight = col.gameObject.GetComponent<Renderer>().bounds.size.y / 2;
            float thisHeight = this.GetComponent<Renderer>().bounds.size.y / 2;
            Vector2 playerUpPos;

            // Adds the two half-heights so the sprites just touch. A 1-tall player on a 2-tall
            // circle sits 0.5 + 1 = 1.5 above its centre.
            playerUpPos = new Vector2(transform.position.x, transform.position.y + playerHeight + thisHeight);

            playerTri.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            playerTri.localEulerAngles = Vector3.zero;
            playerTri.position = playerUpPos;
            playerTri.SetParent(transform);
        }
    }
}
