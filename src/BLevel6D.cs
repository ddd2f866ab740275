using UnityEngine;
using UnityEngine.SceneManagement;
public class BLevel6D : MonoBehaviour
{
    //Launch function
    public void Destroy()
    {
        // Starts the round and hides the start panel.
        BLevel6.LaunchTime();
        gameObject.SetActive(false);
    }

    //Envoi le score au GameManager avant de retourner au menu
    public void ChangeScene()
    {
        // The float score is truncated to int for the menu.
        ZGameManager.score_level = (int)BLevel6.score6;
        SceneManager.LoadScene(0);
    }
}
