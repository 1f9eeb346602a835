/*
 * Bounces a numbered pickup between two corners. When the player touches it, the pickup records
 * its number in the player's Tri.collectedNumbers and destroys itself, but only if every number
 * from 1 up to it has already been collected. Collecting the number equal to
 * SceneTransitions.stageNumValue sets the static stageEnded flag. SceneTransitions polls that flag
 * to load the next scene.
 */
using UnityEngine;

public class Numbers : MonoBehaviour {
    
    [SerializeField]
    private float movementOffsetX;
    [SerializeField]
    private float movementOffsetY;
    [SerializeField]
    private float bounceSpeed;
    public int number;
    private float dist;

    private Vector3 startPos, minBouncePos, maxBouncePos;

    void Start ()
    {
        // The corners are fixed from the start position, so the path is offset ±movementOffset
        // around where the object began.
        minBouncePos = new Vector3(this.transform.position.x - movementOffsetX, this.transform.position.y - movementOffsetY, this.transform.position.z);
        maxBouncePos = new Vector3(this.transform.position.x + movementOffsetX, this.transform.position.y + movementOffsetY, this.transform.position.z);
        startPos = transform.position;
	}
	void Update ()
    {
        Move();
	}

    void Move()
    {
        // PingPong sweeps t from 0 to 1 and back; with bounceSpeed 0.5, one pass takes 2 seconds.
        float t = Mathf.PingPong(Time.time * bounceSpeed, 1.0f);
        transform.position = Vector3.Lerp(minBouncePos, maxBouncePos, t);
    }

    void SinMove()
    {
        dist = bounceSpeed * Mathf.Cos(Time.time);
        transform.position = startPos + (Vector3.right * dist);
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        bool numberNotSkipped = true;
        if (col.gameObject.CompareTag("Player"))
        {
            int[] collectedNums;
            collectedNums = col.GetComponent<Tri>().collectedNumbers;

            for (int i = 0; i < collectedNums.Length; i++)
            {
                // Each index i between 1 and number-1 checks slots 1..i for a zero. Together these
                // cover every slot below number, so any missing lower number blocks collection.
                if (i < number && i>0)
                {
                    for (int x = 1; x <= i ; x++)
                    {
                        if (collectedNums[x] == 0)
                        {
                            numberNotSkipped = false;
                        }
                    }
                }

                if (i == number)
                {
                    if (numberNotSkipped)
                    {
                        // Stores the number at its own index, so number 3 fills slot 3. A number
                        // at or above the array length never matches i and is never collected.
                        collectedNums[i] = number;
                        Destroy(gameObject);
                    }
                }
            }
            col.GetComponent<Tri>().collectedNumbers = collectedNums;
            // Slot stageNumValue is filled only when that exact number was collected, which ends
            // the stage.
            if (collectedNums[SceneTransitions.stageNumValue] == SceneTransitions.stageNumValue)
            {
                SceneTransitions.stageEnded = true;
            }
        }
    }

    private int Number
    {
        get
        {
            return number;
        }
        set
        {
            number = value;
        }
    }
}
