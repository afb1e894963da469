using UnityEngine;

/// <summary>
/// Fills the health bar under the HUD frame, scaled from the same 640x400 layout.
/// </summary>
public class playerHealthBar : MonoBehaviour
{
    public Texture2D healthBar;
    public Rect box = new Rect(10, 10, 100, 17);

    //The original width and height of the screen that you built the non-responsive gui upon.
    //Changed to 640x400 because this is our default resolution.
    private float originalWidth = 640f;
    private float originalHeight = 400f;

    private Vector3 scale;

    private GameObject player;
    private GameObject pauseMenu;
    private bool audioPlayed = false;
    private Player playerScript;
    private script_pauseMenu pauseMenuScript;

    void Start()
    {
        player = GameObject.Find("Player");
        playerScript = (Player)player.GetComponent("Player");
        pauseMenu = GameObject.Find("Game Manager");
        pauseMenuScript = (script_pauseMenu)pauseMenu.GetComponent("script_pauseMenu");
    }

    void OnGUI()
    {
        // Depth 1 places the bar beneath the HUD frame, which draws at depth 0.
        GUI.depth = 1;
        if (!playerScript.GameOver)
        {
            //Compute a scale matrix based upon the current resolution.
            //Set the GUI matrix so everything is automagically scaled.
            scale.x = (float)Screen.width / originalWidth;
            scale.y = (float)Screen.height / originalHeight;
            scale.z = 1;

            //Set the GUI matrix to the scaled matrix.
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
            // Width is proportional to health: a 100 wide box with 15 of 60 health draws 25 wide.
            // healthMax must be nonzero, and negative health gives a negative width.
            GUI.DrawTexture(new Rect(267.5f, 31f, box.width * playerScript.healthCur / playerScript.healthMax, box.height), healthBar, ScaleMode.StretchToFill);
        }
    }
}
