using UnityEngine;
using Assets.Menu;

/// <summary>
/// Main menu camera: runs the active menu state and, once completed, fades out and loads target.
/// </summary>
public class script_camera_menu : MonoBehaviour {

	public bool completed;
	public string target;
	private float timer = 0.0f;
	private StateInterface activeState;

	void Start () {
		// Keeps a 16:9 view, with bars on other screens, as the other camera scripts do.
		float targetaspect = 16.0f / 9.0f;
		float scaleheight = ((float)Screen.width / (float)Screen.height) / targetaspect;
		Camera cam = GetComponent<Camera>();
		Rect rect = cam.rect;
		if (scaleheight < 1.0f) {
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
		} else {
			rect.width = 1.0f / scaleheight;
			rect.height = 1.0f;
			rect.x = (1.0f - rect.width) / 2.0f;
			rect.y = 0;
		}
		cam.rect = rect;

		activeState = new MenuState(this);
		Time.timeScale = 1.0f;
	}

	void Update () {
		activeState.StateUpdate();

		// Gestione della schermata nera
		Color menuTransition = GameObject.Find("transition").GetComponent<SpriteRenderer>().color;
		if(!completed) {
			if(menuTransition.a > 0.0f)
				menuTransition.a -= 1.6f * Time.deltaTime;

			if(menuTransition.a < 0.0f) {
				GameObject.Find("transition").GetComponent<SpriteRenderer>().enabled = false;
				menuTransition.a = 0.0f;
			}
		} else {
			timer += Time.deltaTime;
			if(menuTransition.a <= 1.0f && timer > 0.5f) {
				GameObject.Find("transition").GetComponent<SpriteRenderer>().enabled = true;
				menuTransition.a += 1.6f * Time.deltaTime;
			}

			if(menuTransition.a > 1.0f) {
				Application.LoadLevel(target);
			}
		}
		GameObject.Find("transition").GetComponent<SpriteRenderer>().color = menuTransition;
	}

	public void SwitchState(StateInterface nextState) {
		activeState = nextState;
	}
}
