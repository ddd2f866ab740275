/*
 * Starter actions for the counting game: start play through MLevel7.LaunchTime and hide the
 * starter, or after the end set the winner and load scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MLevel7B : MonoBehaviour
{
    public void ChangeScene()
    {
        // A tie sets neither 1 nor 2 and leaves ZGameManager.score_level unchanged.
        if (MLevel7.scoreM7_1 > MLevel7.scoreM7_2)
        {
            ZGameManager.score_level = 1;
        }
        else if (MLevel7.scoreM7_1 < MLevel7.scoreM7_2)
        {
            ZGameManager.score_level = 2;
        }
        SceneManager.LoadScene(0);
    }
    public void Destroy()
    {
        MLevel7.LaunchTime();
        this.gameObject.SetActive(false);
    }
}
