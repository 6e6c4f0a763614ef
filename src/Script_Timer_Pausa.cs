/*
 * Shows a three-second real-time countdown after setTimer, then restores Time.timeScale to 1;
 * stopTimer cancels it and leaves the time scale alone.
 */
using UnityEngine;

public class Script_Timer_Pausa : MonoBehaviour
{
    private bool countdown;
    private float initial_Time;
    private TextMesh text;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        if (countdown == true && initial_Time + 3 >= Time.realtimeSinceStartup)
        {
            // Shows whole seconds rounded up, so 2.4 seconds left becomes (int)2.4 + 1 = 3.
            text.text = (int)(initial_Time + 3 - Time.realtimeSinceStartup) + 1 + "";
        }
        else if (countdown == true && initial_Time + 3 < Time.realtimeSinceStartup)
        {
            Time.timeScale = 1;
            countdown = false;
            text.text = "";
        }
    }

    public void setTimer()
    {
        // Real time is unaffected by Time.timeScale, so the countdown advances even while the game
        // is paused.
        initial_Time = Time.realtimeSinceStartup;
        countdown = true;
    }

    public void stopTimer()
    {
        countdown = false;
        text.text = "";
    }
}
