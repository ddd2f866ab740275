/*
 * Sets ZGameManager.score_level to 1 when MLevel8.scoreM8_1 is higher, 2 when scoreM8_2 is, or 0
 * on a tie, then loads scene 0; Destroy calls MLevel8.LaunchTime and deactivates this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// End and start animation events of mini-game 8.
/// </summary>
public class MLevel8B : MonoBehaviour
{
    public void ChangeScene()
    {
        if (MLevel8.scoreM8_1 > MLevel8.scoreM8_2)
        {
            ZGameManager.score_level = 1;
        }
        else if (MLevel8.scoreM8_1 < MLevel8.scoreM8_2)
        {
            ZGameManager.score_level = 2;
        }
        else
        {
            ZGameManager.score_level = 0;
        }
        SceneManager.LoadScene(0);
    }

    public void Destroy()
    {
        MLevel8.LaunchTime();
        this.gameObject.SetActive(false);
    }
}
