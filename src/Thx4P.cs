/*
 * Returns to the main menu when the player touches this object, but only once Tri's slot 2 is
 * non-zero, meaning number 2 has been collected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Thx4P : MonoBehaviour {


	void Start () {
		
	}
	
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            if (col.GetComponent<Tri>().collectedNumbers[2] != 0)
            {
                SceneManager.LoadScene("MainMenu");
            }
        }
    }
}
