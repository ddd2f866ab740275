/*
 * Starter actions for the timing game: start the countdown and hide the starter, and after the end
 * record the winner and load scene 0.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class MLevel4B : MonoBehaviour
{
    public void Destroy()
    {
        MLevel4.LaunchTime();
        this.gameObject.SetActive(false);
    }

    public void ChangeScene()
    {
        print(MLevel4.scoreM4_1);
        print(MLevel4.scoreM4_2);
        // The higher score wins, meaning the stop closest to the deadline; equal scores give 0.
        if (MLevel4.scoreM4_1 > MLevel4.scoreM4_2)
        {
            ZGameManager.score_level = 1;
        }
        else if (MLevel4.scoreM4_1 < MLevel4.scoreM4_2)
        {
            ZGameManager.score_level = 2;
        }
        else if (MLevel4.scoreM4_1 == MLevel4.scoreM4_2)
        {
            ZGameManager.score_level = 0;
        }
        SceneManager.LoadScene(0);
    }
}
