using UnityEngine;

/// <summary>
/// Ground sensor: the first object on layer 8 to touch it ends the game.
/// </summary>
public class BLevel9D : MonoBehaviour
{
    private int locker;
    public GameObject starter;

    private void Start()
    {
        locker = 0;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 8 && locker == 0)
        {
            starter.SetActive(true);
            starter.gameObject.GetComponent<Animator>().SetTrigger("end");
            BLevel9.game9 = false;
            // locker makes the end animation fire only once even if more objects land.
            locker++;
           
        }
    }
}
