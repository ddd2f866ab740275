/*
 * Keeps the player between x = -2.4 and 2.4 and ends the run when it collides with an object
 * tagged Vehicule.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BLevel6C : MonoBehaviour
{
    public Animator myAnimation;
    public GameObject starter;

    //Maintenir le gendarme dans l'écran
    void Update()
    {
        if (transform.position.x < -2.4f)
        {
            // Clamping also resets y to a fixed row.
            transform.position = new Vector2(-2.4f, -3.743151f);
        }
        if (transform.position.x > 2.4f)
        {
            transform.position = new Vector2(2.4f, -3.743151f);
        }
    }
    //Sortie du jeu en cas de triger avec véhicule
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Vehicule")
        {
            // score6 is rounded here; BLevel6D later casts it to int for the game manager.
            BLevel6.score6 = Mathf.Round(BLevel6.score6);
            Destroy(gameObject);
            starter.SetActive(true);
            starter.gameObject.GetComponent<Animator>().SetTrigger("end");
            BLevel6.game6 = false;
        }
    }
}
