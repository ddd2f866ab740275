/*
 * Steers the player from touch input and handles what it runs into. Each frame Update turns the
 * touched screen side into a steering axis, then Deplacement rotates by that axis and moves
 * forward at a speed set by BLevel3.lvl. Coca pickups raise the shared BLevel3.score3, while traps
 * and enemies end the run by clearing BLevel3.game3 and showing the starter's end animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BLevel3B : MonoBehaviour //Joueur
{
    public Text scoreText;
    public GameObject starter;
    public GameObject player;
    public GameObject particule_explosion;

    public float vitesse_rotation1;
    public float vitesse_rotation2;
    public float vitesse;

    float touch;
    /// <summary>
    /// Steering value kept within -10..10; it ramps by one step per frame in either direction.
    /// </summary>
    int axis;

    public Rigidbody2D rigid;

    // Start is called before the first frame update
    void Start()
    {
        axis = 0;
        touch = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Only a single touch steers; with none, or two or more, the axis falls back toward 0 by
        // one step per frame.
        if (Input.touchCount == 1)
        {
            touch = Input.GetTouch(0).position.x;

            // Screen.width / 2 is integer division; a touch exactly on that x matches neither half
            // and leaves the axis unchanged.
            if (touch < Screen.width / 2)
            {
                // Touching the other side first snaps the axis to 0 rather than reversing it
                // gradually.
                if (axis < 0)
                {
                    axis = 0;
                }
                else if (axis < 10)
                {
                    axis += 1;
                }
                else
                {
                    axis = 10;
                }
            }

            if (touch > Screen.width / 2)
            {
                if (axis > 0)
                {
                    axis = 0;
                }
                else if (axis > -10)
                {
                    axis -= 1;
                }
                else
                {
                    axis = -10;
                }
            }
        }
        else if (axis < 0)
        {
            axis += 1;
        }
        else if (axis > 0)
        {
            axis -= 1;
        }
        Deplacement();
    }

    void Deplacement()
    {
        switch (BLevel3.lvl)
        {
            case 0:
                // axis / 20 caps the turn at half the rotation speed; e.g. speed 100, axis 10 and
                // deltaTime 0.02 give 1 degree this frame.
                gameObject.transform.Rotate(0, 0, vitesse_rotation1 * Time.deltaTime * axis / 20);
                transform.Translate(0, Time.deltaTime * vitesse, 0);
                break;
            case 1:
                gameObject.transform.Rotate(0, 0, vitesse_rotation2 * Time.deltaTime * axis / 20);
                transform.Translate(0, Time.deltaTime * vitesse, 0);
                break;
            case 2:
                gameObject.transform.Rotate(0, 0, vitesse_rotation2 * Time.deltaTime * axis / 20);
                transform.Translate(0, Time.deltaTime * vitesse, 0);
                break;
            case 3:
                gameObject.transform.Rotate(0, 0, vitesse_rotation2 * Time.deltaTime * axis / 20);
                // At level 3 forward speed is 1.5 times vitesse; levels outside 0..3 neither turn
                // nor move.
                transform.Translate(0, Time.deltaTime * vitesse * 1.5f, 0);
                break;
            default:
                break;
        }
    }
    //Détection
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Coca")
        {
            Destroy(other.gameObject);
            BLevel3.score3++;
            scoreText.text = string.Empty + BLevel3.score3;
        }
        // A trap explodes at both the player and the trap; an enemy, below, explodes only at the
        // player.
        if (other.gameObject.tag == "Piège")
        {
            starter.SetActive(true);
            starter.gameObject.GetComponent<Animator>().SetTrigger("end");
            BLevel3.game3 = false;
            Vector2 _position1 = new Vector2(player.transform.position.x, player.transform.position.y);
            Vector2 _position2 = new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y);
            Instantiate(particule_explosion, _position1, player.transform.rotation);
            Instantiate(particule_explosion, _position2, player.transform.rotation);
            player.SetActive(false);
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "Enemi")
        {
            starter.SetActive(true);
            starter.gameObject.GetComponent<Animator>().SetTrigger("end");
            BLevel3.game3 = false;
            Vector2 _position1 = new Vector2(player.transform.position.x, player.transform.position.y);
            Instantiate(particule_explosion, _position1, player.transform.rotation);
            player.SetActive(false);
            other.gameObject.SetActive(false);
        }
    }
}
