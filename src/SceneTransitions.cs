/*
 * Handles menu buttons, pausing and scene progression. Two static flags set by other scripts drive
 * it: stageEnded from Numbers loads the next scene, and resetPlz from Tri reloads the current one.
 * Update polls both each frame, and each handler clears its flag before loading so the load fires
 * once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneTransitions : MonoBehaviour {

    public Transform panelStageSelect;
    [SerializeField]
    private int lastCollectedNumber;
    public static bool stageEnded;
    public static bool resetPlz;
    public static int stageNumValue;

    void Start ()
    {
        // Statics outlive scene loads, so they are reset here. stageNumValue gives Numbers this
        // scene's target number.
        stageEnded = false;
        stageNumValue = lastCollectedNumber;
	}

    void Update()
    {
        Pause();
        if (stageEnded)
        {
            StageFinished();
        }

        if (resetPlz)
        {
            ResetStage();
        }
    }

    public void Play()
    {
        SceneManager.LoadScene("GameScene");
    }

    public void MainMenu()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("MainMenu");
    }

	public void Quit ()
    {
        Application.Quit();
	}

    void Pause()
    {
        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            if (Input.GetButtonDown("Pause"))
            {
                panelStageSelect.gameObject.SetActive(true);
                // A time scale of 0 freezes physics and time-driven motion. Resume, MainMenu,
                // LoadLevelNumber and ResetStage set it back to 1.
                Time.timeScale = 0.0f;
            }
        }
    }

    public void Resume()
    {
        panelStageSelect.gameObject.SetActive(false);
        Time.timeScale = 1.0f;
    }

    public void LoadLevelNumber(int bIndex)
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene(bIndex);
    }

    public void StageFinished()
    {
        stageEnded = false;
        int index = SceneManager.GetActiveScene().buildIndex;

        // Build index 6 leads to Thx4P by name, 7 or more returns to index 0, and anything lower
        // advances by one, so index 3 loads 4.
        if (index == 6) //if Thx4P scene is next scene
        {
            SceneManager.LoadScene("Thx4P");
        }
        else if (index >= 7) //if scene to be loaded is returning to main menu
        {
            SceneManager.LoadScene(0);
        }
        else { SceneManager.LoadScene(index + 1); }
    }

    void ResetStage()
    {
        Time.timeScale = 1.0f;
        resetPlz = false;
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
    }

}
