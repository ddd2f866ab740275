using UnityEngine;
using UnityEngine.SceneManagement;

public class BLevel3C : MonoBehaviour
{
    //player value
    public GameObject player;

    //start le jeu
    public void Destroy()
    {
        // Starts the round and shows the player that stays hidden on the start screen.
        BLevel3.LaunchTime();
        gameObject.SetActive(false);
        player.SetActive(true);
    }
    //Envoi le score et revenir au menu
    public void ChangeScene()
    {
        // The score must be handed over before loading scene 0, since the static is reset when the
        // level starts again.
        ZGameManager.score_level = BLevel3.score3;
        SceneManager.LoadScene(0);
    }
}
