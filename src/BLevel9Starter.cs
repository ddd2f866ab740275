/*
 * Destroy starts level 9 and hides this object; ChangeScene hands score9 to ZGameManager and loads
 * scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BLevel9Starter : MonoBehaviour
{
    public void Destroy()
    {
        BLevel9.LaunchTime();
        gameObject.SetActive(false);
    }
    public void ChangeScene()
    {
        ZGameManager.score_level = BLevel9.score9;
        SceneManager.LoadScene(0);
    }
}
