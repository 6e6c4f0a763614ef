/*
 * Keeps one persistent play-time tracker. Awake keeps the first instance and destroys later
 * copies, and Start restores saved seconds from the PlayerPrefs key Timer. Update checkpoints the
 * time every 10 real seconds, while total_time adds the time since the last checkpoint.
 */
using UnityEngine;

public class Timer_Tempo_Gioco : MonoBehaviour {

    private static Timer_Tempo_Gioco timer = null;
    private float startTime;
    private float time_game;
    public float AdTime;
    public float total_time;
    public bool FBisInited;

    public int request;

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(this);
        startTime = Time.realtimeSinceStartup;


        time_game = PlayerPrefs.GetFloat("Timer", 0);
	}

    public int getRequest() {
        request++;
        return request;
    }

	// Update is called once per frame
	void Update () {

        // Ogni 10 secondi 
        if (Time.realtimeSinceStartup - startTime > 10)
        {
            PlayerPrefs.SetFloat("Timer", time_game + 10);
            startTime = Time.realtimeSinceStartup;
            time_game = time_game + 10;
        }

        // For example, 110 saved seconds plus 3.2 s since the checkpoint gives 113.2; quitting
        // saves this value.
        total_time = time_game + (Time.realtimeSinceStartup - startTime);

            AdTime = AdTime + Time.deltaTime;
	}

    void Awake() {
        if (timer == null)
        {
            timer = this;
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    void OnApplicationQuit() {
      PlayerPrefs.SetFloat("Timer", total_time);
    }
}
