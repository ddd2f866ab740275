/*
 * Destroy starts level 8 play and hides this object; ChangeScene hands score8 to ZGameManager and
 * loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BLevel8B : MonoBehaviour {

    public void Destroy()
    {
        BLevel8.LaunchTime();
        gameObject.SetActive(false);
    }

    public void ChangeScene()
    {
        ZGameManager.score_level = BLevel8.score8;
        SceneManager.LoadScene(0);
    }
}
