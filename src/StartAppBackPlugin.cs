using UnityEngine;

/// <summary>
/// Loads an ad on start and passes the back key to the StartApp wrapper, quitting the application when the wrapper does not handle it.
/// </summary>
public class StartAppBackPlugin : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Loads an ad at start, so one can be ready when back is pressed.
        StartApp.StartAppWrapper.loadAd();
    }
	
	// Update is called once per frame
	void Update () {
        // On Android, the back key reports as Escape. Acting on release handles each press once.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // A false return means the wrapper did not handle back, so the application quits.
            if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
            {
                exit();
            }
        }	
	}

    private void exit()
    {
        Application.Quit();
    }

}
