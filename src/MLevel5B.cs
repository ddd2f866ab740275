/*
 * Starter actions for the memory game: start play through MLevel5.LaunchTime and hide the starter,
 * and after the end set the winner and load scene 0.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class MLevel5B : MonoBehaviour
{

    public void ChangeScene()
    {
        // Equal scores match neither branch, so ZGameManager.score_level keeps whatever value it
        // already held.
        if (MLevel5.scoreM5_1 > MLevel5.scoreM5_2)
        {
            ZGameManager.score_level = 1;
        }
        else if (MLevel5.scoreM5_1 < MLevel5.scoreM5_2)
        {
            ZGameManager.score_level = 2;
        }

        SceneManager.LoadScene(0);
    }

    public void Destroy()
    {
        MLevel5.LaunchTime();
        this.gameObject.SetActive(false);
    }
}
