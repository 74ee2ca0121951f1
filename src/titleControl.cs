/*
 * Runs the title screen. On load it sets sceneType 2, starts music 0 and fades in. After 7 counts
 * at 25 a second (0.28 s) it enables clickControl. The first touch asks for scene 1, sub-scene 0
 * and fades out; later touches do nothing.
 */
using UnityEngine;

[System.Serializable]
public class titleControl : MonoBehaviour
{
	private GameObject main;
	private int stateCurrent;
	private float stateCounter;
	private bool touch;

	public void Awake()
	{
		main = GameObject.Find("MAIN");
		((mainControl)main.GetComponent(typeof(mainControl))).sceneType = 2;
		((musicControl)main.GetComponent(typeof(musicControl))).playMusic(0);
		((mainControl)main.GetComponent(typeof(mainControl))).fade(true);
	}

	public void Update()
	{
		stateCounter += Time.deltaTime * 25;
		if (stateCurrent == 0 && stateCounter >= 7)
		{
			((clickControl)GetComponent(typeof(clickControl))).alive = true;
			stateCurrent = 1;
		}
	}

	public void touched(Vector3 clickPoint)
	{
		if (!touch)
		{
			touch = true;
			((mainControl)main.GetComponent(typeof(mainControl))).gotoScene = 1;
			((mainControl)main.GetComponent(typeof(mainControl))).gotoSubScene = 0;
			((mainControl)main.GetComponent(typeof(mainControl))).fade(false);
		}
	}
}
