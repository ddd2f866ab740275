/*
 * Holds the two actions of the race's starter object: starting the round by showing both players,
 * and, once the round ends, reporting the winner and returning to scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MLevel3C : MonoBehaviour
{
    public GameObject player1, player2;
    public void Destroy()
    {
        MLevel3.LaunchTime();
        this.gameObject.SetActive(false);
        player1.SetActive(true);
        player2.SetActive(true);
    }
    /// <summary>
    /// Every pair of scores falls into one branch: 1 when player 1 leads, 2 when player 2 leads, 0
    /// on a tie.
    /// </summary>
    public void ChangeScene()
    {
        if (MLevel3.scoreM3_1 > MLevel3.scoreM3_2)
        {
            ZGameManager.score_level = 1;
        }
        else if (MLevel3.scoreM3_1 < MLevel3.scoreM3_2)
        {
            ZGameManager.score_level = 2;
        }
        else if (MLevel3.scoreM3_1 == MLevel3.scoreM3_2)
        {
            ZGameManager.score_level = 0;
        }
        SceneManager.LoadScene(0);
    }
}
