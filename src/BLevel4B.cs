using UnityEngine;
using UnityEngine.SceneManagement;

public class BLevel4B : MonoBehaviour
{
    //Démarerr le temps à l'appuie du bouton
    public void Destroy()
    {
        // Starts the countdown; the start panel hides itself.
        BLevel4.LaunchTimeStart();
        gameObject.SetActive(false);
    }

    //Revient à la scène Menu
    public void ChangeScene()
    {
        // Passes this round's result to the menu scene, index 0.
        ZGameManager.score_level = BLevel4.score4;
        SceneManager.LoadScene(0);
    }
}
