using UnityEngine;

public static class InputUtils
{
    /// <summary>The Escape (Android back) key quits the application.</summary>
    public static void GetTouchEscape()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
