/*
 * Shows a confirmation dialog for going back to the main menu. A back-key press in Update sets the
 * static show flag, OnGUI draws the window while it is set, and either button clears the flag,
 * with Main Menu also loading MainMenu3D. Sizes are scaled from a 960x540 layout.
 */
using UnityEngine;

public  class GameMenu : MonoBehaviour {

    public static bool show = false;
    Rect windowRect;
	
    float guiRatio,sWidth;
    Vector3 GUIsF;
    float x;
    float y;
    void OnGUI()
    {
        if (show)
        {
            windowRect = GUI.Window(0, windowRect, DialogWindow, "Back to Main Menu?");
        }
    }


    void DialogWindow(int windowID)
    {

        if (GUI.Button(new Rect(getX(5), getY(40), windowRect.width - getX(10), getY(30)), "Main Menu"))
        {
            Application.LoadLevel("MainMenu3D");
            show = false;
        }
        if (GUI.Button(new Rect(getX(5), getY(80), windowRect.width - getX(10), getY(30)), "Not Now"))
        {
            show = false;
        }
    }

    public void Open()
    {
        show = true;
    }

    void Update()
    {
        if (new Utils().isBackKeyPressed())
            Open();
    }

    void Awake()
    {
        // Centres a dialog scaled from a 960x540 layout.
        windowRect = new Rect((Screen.width-getX(200)) / 2, (Screen.height - getY(150)) / 2, getX(200), getY(150));
    }

    public float getX(float value)
    {
        // Converts a 960-wide layout value to screen pixels; for example, 200 on a 1920-wide
        // screen gives 200/960*100 = 20.83, then 20.83/100*1920 = 400.
        x = ((value / 960) * 100);
        return ((x / 100) * Screen.width);

    }

    public float getY(float value)
    {
        y = ((value / 540) * 100);
        return ((y / 100) * Screen.height);
    }

}
