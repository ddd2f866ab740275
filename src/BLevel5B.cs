using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Answer countdown for the memory game; it ends the round when it reaches 1.
/// </summary>
public class BLevel5B : MonoBehaviour       // Retenir et choisir une image dans une selection de 3
{
    public GameObject starter;
    public static float myTimer = 4;
    public static bool finTimer;
    // Update is called once per frame
    void Update()
    {
        // Stops counting at 1 so the display never shows 0; ImageSpawn restarts it by setting
        // myTimer.
        if(myTimer > 1f)
        {
            myTimer -= Time.deltaTime;
            gameObject.GetComponent<Text>().text = string.Empty + (int)myTimer;
            time();
        }
    }
    private void time()
    {
    // Both branches end at the same threshold whatever the level.
    if(BLevel5.lvl == 1)
        {
            if(myTimer <= 1f)
            {
                End();
            }
        }
    else if(myTimer <= 1f)
        {
            End();
        }
    }
    //Ecran de fin si on a pas répondu à temps
    void End()
    {
        starter.SetActive(true);
        starter.gameObject.GetComponent<Animator>().SetTrigger("end");
        BLevel5.game5 = false;
    }
}
