/*
 * Player controller. Pressing Fire1 while the body is at rest detaches it from any parent and
 * launches it along its own up direction. Touching bounds removes this component and asks
 * SceneTransitions to reload; touching a number plays a sound when its predecessor is filled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tri : MonoBehaviour
{

    [SerializeField]
    private float triSpeed;
    private Rigidbody2D rb;
    public int[] collectedNumbers;

    private AudioSource aSource;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Ten slots indexed by number value; Numbers never fills slot 0.
        collectedNumbers = new int[10];
        aSource = GetComponent<AudioSource>();
    }

    void Update()
    {
            ShootUp();
    }


    private void ShootUp()
    {
        // Zero velocity lets a launch start only from rest, such as after a Circle or Square stops
        // the player.
        if (Input.GetButtonDown("Fire1") && rb.velocity == Vector2.zero)
        {
            if (transform.parent)
            {
                // Unparenting first frees it from the Circle's rotating hierarchy before the push.
                transform.SetParent(null);
            }
            rb.AddRelativeForce(Vector2.up * triSpeed, ForceMode2D.Impulse);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Bounds"))
        {
            // Removes only this script, which stops further input and triggers while the reload is
            // pending.
            Destroy(this);
            SceneTransitions.resetPlz = true;
        }

        if (col.gameObject.CompareTag("Number"))
        {
            Numbers numberThatWasCollided = col.gameObject.GetComponent<Numbers>();
            // Number 1 always plays the sound; number n plays it if slot n-1 is filled.
            if (collectedNumbers[numberThatWasCollided.number - 1] != 0 || numberThatWasCollided.number == 1)
            {
                aSource.Play();
            }
        }
    }
}
