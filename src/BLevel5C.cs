using UnityEngine;
using UnityEngine.SceneManagement;

public class BLevel5C : MonoBehaviour
{
    //Revoi au menu
    public void ChangeScene()
    {
        // Passes this round's result to the menu scene, index 0.
        ZGameManager.score_level = BLevel5.score5;
        SceneManager.LoadScene(0);
    }
    //Sortie de l'écran Start et début du temps
    public void Destroy()
    {
        // Starts the first sequence and hides the start panel.
        BLevel5.LaunchTime();
        gameObject.SetActive(false);
    }
}
