/*
 * Runs a two-player timing game: a ten-second countdown starts, each player presses a stop button
 * once, and the closer the remaining time is to zero, the higher the score. Update starts the
 * countdown on the first frame after LaunchTime sets gameM4 and shows the time for players who
 * haven't stopped. Once both have stopped, it reveals their times and, after 1.5 seconds, shows
 * the starter with its "end" trigger. step orders these phases: 0 before the countdown, 1 while it
 * runs, 2 once finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MLevel4 : MonoBehaviour
{
    public Text time1, time2;
    public Animator anim_time1, anim_time2;
    public GameObject starter;
    private bool gameM4_pl1, gameM4_pl2;
    public static int scoreM4_1 = 0, scoreM4_2 = 0;
    private static float end_time;
    public static bool gameM4;

    private int step;

    void Start()
    {

        gameM4_pl1 = true;
        gameM4_pl2 = true;
        gameM4 = false;
        step = 0;
    }
    void Update()
    {

        // Runs once after both players have stopped, since step is 1 only between the start and the
        // end steps.
        if (gameM4_pl1 == false && gameM4_pl2 == false && step == 1)
        {
            gameM4 = false;
            // Stopped timers were made transparent; this brings them back, so both frozen times
            // appear together.
            time1.color = new Color(255, 255, 255, 255);
            time2.color = new Color(255, 255, 255, 255);
            StartCoroutine(StayOnTime());
            step++;
        }
        if (gameM4)
        {
            if (gameM4_pl1)
            {
                // Remaining time is rounded to hundredths, so 3.14159 seconds left is shown as
                // 3.14.
                time1.text = (Mathf.Round((end_time - Time.time) * 100.00f) / 100.00f).ToString();
            }
            if (gameM4_pl2)
            {
                time2.text = (Mathf.Round((end_time - Time.time) * 100.00f) / 100.00f).ToString();
            }

            if (step == 0)
            {
                anim_time1.SetTrigger("start1");
                anim_time2.SetTrigger("start1");
                // The deadline is set only once, when step moves from 0 to 1.
                end_time = Time.time + 10;
                step++;
            }
        }
    }
    public static void LaunchTime()
    {
        gameM4 = true;
    }
    /// <summary>
    /// The button is disabled even when pressed before the game starts, so an early press gives up
    /// that player's turn: the player counts as stopped with no points.
    /// </summary>
    public void InputGetTouchStop(Button button)
    {
        if (gameM4)
        {
            if (button.name == "StopButton1")
            {
                anim_time1.enabled = false;
                time1.color = new Color(255, 255, 255, 0);

                // temps is the remaining time and turns negative after the deadline. The score is
                // 10 minus its distance from zero, times 100: stopping at 0.37 gives 963, and at
                // -0.5 gives 950.
                float temps = Score();
                float calcul = 10 - Mathf.Abs(temps);

                scoreM4_1 = Mathf.RoundToInt(calcul * 100);

                time1.text = temps.ToString();
                time1.alignment = TextAnchor.MiddleCenter;

                gameM4_pl1 = false;
            }
            if (button.name == "StopButton2")
            {
                anim_time2.enabled = false;
                time2.color = new Color(255, 255, 255, 0);

                float temps = Score();

                float calcul = 10 - Mathf.Abs(temps);

                scoreM4_2 = Mathf.RoundToInt(calcul * 100);

                time2.text = temps.ToString();
                time2.alignment = TextAnchor.MiddleCenter;

                gameM4_pl2 = false;
            }
        }
        else if (button.name == "StopButton1")
        {
            scoreM4_1 = 0;
            gameM4_pl1 = false;
        }
        else if (button.name == "StopButton2")
        {
            scoreM4_2 = 0;
            gameM4_pl2 = false;
        }
        // Each button works once, whether it is pressed before or during the countdown.
        button.interactable = false;
    }

    float Score()
    {
        // Uses the same rounding as the display, so the stored time matches what the player saw.
        return Mathf.Round((end_time - Time.time) * 100.00f) / 100.00f;
    }

    IEnumerator StayOnTime()
    {
        yield return new WaitForSeconds(1.5f);
        starter.SetActive(true);
        starter.gameObject.GetComponent<Animator>().SetTrigger("end");
    }
}
