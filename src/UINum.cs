/*
 * Shows the player's collected-number slots as text. The Tri is found by the Player tag at Start,
 * and TurnToText rebuilds the text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINum : MonoBehaviour {

    private Text uiNumbers;
    private Tri player;
    private string numberSequence;

    // Use this for initialization
    void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Tri>();
        uiNumbers = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        TurnToText();
        Debug.Log(numberSequence);
	}

    public void TurnToText()
    {
        numberSequence = " ";
        for (int i = 0; i < player.collectedNumbers.Length; i++)
        {
            // Writes every slot, zeros included. With only 1 collected, the text reads "  0 1 0 0
            // ..." across all ten slots.
            numberSequence = numberSequence + " " + player.collectedNumbers[i].ToString();
        }

        uiNumbers.text = numberSequence;
    }
}
