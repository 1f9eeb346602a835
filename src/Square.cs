/*
 * Acts as a directional launcher for the player. When the player's trigger enters, it zeroes
 * playerTri's velocity, turns it to face the configured side and places it just outside this
 * object's edge on that side. Direction 1 is right, 2 is down, 3 is left and any other value is
 * up. Unlike Circle, it does not parent the player, so the player stays at rest until Tri launches
 * it along its new facing.
 */
using UnityEngine;

public class Square : MonoBehaviour {

    [SerializeField]
    private int direction;
    public Transform playerTri;

    void Start ()
    {
		
	}
	
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            // Each case measures along its own axis: widths for left and right, heights for up and
            // down.
            switch (direction)
            {
                case 1: //right
                    {
                        float playerHalf = col.gameObject.GetComponent<Renderer>().bounds.size.x / 2;
                        float thisHalf = this.GetComponent<Renderer>().bounds.size.x / 2;
                        // Adds half-widths so the sprites just touch. A 1-wide player beside a
                        // 2-wide square sits 1.5 to the right of the square's centre.
                        Vector2 playerPos = new Vector2(transform.position.x + playerHalf + thisHalf, transform.position.y);

                        playerTri.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        // -90 degrees about z points the triangle's local up to the right. That is
                        // the axis Tri's relative impulse uses.
                        playerTri.localEulerAngles = Vector3.forward * -90;
                        playerTri.position = playerPos;
                        break;
                    }

                case 2: //down
                    {
                        float playerHalf = col.gameObject.GetComponent<Renderer>().bounds.size.y / 2;
                        float thisHalf = this.GetComponent<Renderer>().bounds.size.y / 2;
                        Vector2 playerPos = new Vector2(transform.position.x, transform.position.y - playerHalf - thisHalf);

                        playerTri.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        // 180 degrees turns local up downward.
                        playerTri.localEulerAngles = Vector3.forward * 180;
                        playerTri.position = playerPos;
                        break;
                    }

                case 3: //left
                    {
                        float playerHalf = col.gameObject.GetComponent<Renderer>().bounds.size.x / 2;
                        float thisHalf = this.GetComponent<Renderer>().bounds.size.x / 2;
                        Vector2 playerPos = new Vector2(transform.position.x - playerHalf - thisHalf, transform.position.y);

                        playerTri.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        // +90 degrees turns local up to the left.
                        playerTri.localEulerAngles = Vector3.forward * 90;
                        playerTri.position = playerPos;
                        break;
                    }

                // Catches 0 and every other value besides 1, 2 and 3, including an unset field.
                default: //up
                    {
                        float playerHalf = col.gameObject.GetComponent<Renderer>().bounds.size.y / 2;
                        float thisHalf = this.GetComponent<Renderer>().bounds.size.y / 2;
                        Vector2 playerPos = new Vector2(transform.position.x, transform.position.y + playerHalf + thisHalf);

                        playerTri.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        playerTri.localEulerAngles = Vector3.zero;
                        playerTri.position = playerPos;
                        break;
                    }

            }
        }
    }

}
