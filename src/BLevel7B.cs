using UnityEngine;
using UnityEngine.SceneManagement;

public class BLevel7B : MonoBehaviour
{
    //Envoi le score au GameManager avant de retourner au menu
    public void ChangeScene()
    {
        // Passes this round's result to the menu scene, index 0.
        ZGameManager.score_level = BLevel7.score7;
        SceneManager.LoadScene(0);
    }
    //Launch function and disable canvas of start
    public void Destroy()
    {
        // Starts the timer and hides the start panel.
        BLevel7.LaunchTime();
        gameObject.SetActive(false);
    }
}
