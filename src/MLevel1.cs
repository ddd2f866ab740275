/*
 * Runs a ten-second two-player tapping round. LaunchTime stamps the end time and opens the round,
 * the two button scripts add to the static scores while gameM1 is true, and Update counts both
 * timers down to the end time, then shows the end screen and closes the round.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MLevel1 : MonoBehaviour {

	public static float start_float = 0;
	public static float end_float;

	public Text time1;
	public Text time2;


	public GameObject text;



	public static bool gameM1;

	public static int scoreM1_1;
	public static int scoreM1_2;
	

	// Use this for initialization
	void Start () {
		gameM1 = false;
		scoreM1_1 = 0;
		scoreM1_2 = 0;
	}
	

	private int locker;
	void Update () {
		if (gameM1)
		{
			time1.text = Mathf.Round(end_float - Time.time).ToString();
			time2.text = Mathf.Round(end_float - Time.time).ToString();

			// locker lets the end screen fire only once even though Update keeps running.
			if (end_float < Time.time && locker == 0)
			{
				text.SetActive(true);
				text.gameObject.GetComponent<Animator>().SetTrigger("end");
				gameM1 = false;
				time1.text = "0";
				time2.text = "0";
				locker++;
			}

		}
	}


	public static void LaunchTime()
	{
		start_float = Time.time;
		end_float = start_float + 10;
		gameM1 = true;
	}





}
