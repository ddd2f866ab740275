/*
 * Drives one player in a two-player steering race: holding a button turns the player, which moves
 * forward while the round runs, and trigger contacts change the shared MLevel3 scores or end the
 * round. Update reads the button's animator state each frame, ramps a turn value, then moves the
 * player only while MLevel3.gameM3 is set. OnTriggerEnter2D scores on tag "Coca", costs two points
 * or ends the round on "Piège", and ends the round on "Enemi". Every ending shows the starter with
 * its "end" trigger, clears gameM3 and destroys the other player found by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class MLevel3B : MonoBehaviour
{
    public Text score_text;
    public float vitesse_rotation, vitesse;
    public GameObject starter, player;
    private float touch;
    public GameObject particule_explosion;
    public Rigidbody2D rigid;
    /// <summary>
    /// Turn amount from -10 to 10. It climbs by one per frame while the button is held and falls by
    /// one per frame when released, snapping to 0 first when the direction changes.
    /// </summary>
    private int axis;
    private bool on_mouse_click;
    public Animator anim_button;

    void Start()
    {
        axis = 0;
        touch = 0;
        on_mouse_click = false;
    }
    // Update is called once per frame
    void Update()
    {

        // The press is read from the button's Animator being in its "Pressed" state rather than
        // from an input event, so on_mouse_click is refreshed every frame.
        if (anim_button.GetCurrentAnimatorStateInfo(0).IsName("Pressed"))
        {
            on_mouse_click = true;
        }
        else
        {
            on_mouse_click = false;
        }
        if (on_mouse_click)
        {
            // Going from released to held resets a negative axis to 0 first, so the turn restarts
            // from straight instead of unwinding. For example, -10 becomes 0, then 1, 2 and so on,
            // reaching 10 ten frames later.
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
        else
        {
            // Releasing mirrors this: a positive axis drops straight to 0, then steps down to -10,
            // so with no input the player turns the other way.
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

        Deplacement();
    }

    void Deplacement()
    {
        // Movement happens only while MLevel3.gameM3 is set; the endings below clear it, which
        // freezes both players.
        if (MLevel3.gameM3)
        {
            // The axis changes once per frame but the angle is time-scaled. With vitesse_rotation
            // 180 and axis 10, the player turns 180 * 10 / 20 = 90 degrees per second; a negative
            // axis turns the other way.
            player.GetComponent<Transform>().Rotate(0, 0, vitesse_rotation * Time.deltaTime * axis / 20);
            // Translate with no space argument moves along the player's own up axis, so the
            // heading set by the rotation steers it.
            player.GetComponent<Transform>().Translate(0, Time.deltaTime * vitesse, 0);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "Coca")
        {
            Destroy(other.gameObject);

            // The score to raise is picked by this object's name. Player1 and Player2 each own one
            // of MLevel3's two static scores and their own score_text.
            if (this.gameObject.name == "Player1")
            {
                MLevel3.scoreM3_1 += 1;
                score_text.text = "" + MLevel3.scoreM3_1;
                // Reaching MLevel3.score_to_reach wins: the round ends and both players are
                // destroyed, leaving the winning score for MLevel3C to compare.
                if (MLevel3.scoreM3_1 >= MLevel3.score_to_reach)
                {
                    starter.SetActive(true);
                    starter.gameObject.GetComponent<Animator>().SetTrigger("end");
                    MLevel3.gameM3 = false;

                    Destroy(this.player);
                    Destroy(GameObject.Find("Player2"));
                }
            }
            else if (this.gameObject.name == "Player2")
            {
                MLevel3.scoreM3_2 += 1;
                score_text.text = "" + MLevel3.scoreM3_2;
                if (MLevel3.scoreM3_2 >= MLevel3.score_to_reach)
                {
                    starter.SetActive(true);
                    starter.gameObject.GetComponent<Animator>().SetTrigger("end");
                    MLevel3.gameM3 = false;

                    Destroy(this.player);
                    Destroy(GameObject.Find("Player1"));
                }
            }

            print("score p1 : " + MLevel3.scoreM3_1);
            print("score p2 : " + MLevel3.scoreM3_2);
        }

        if (other.gameObject.tag == "Piège")
        {
            // A trap costs two points when the player has them, so 5 becomes 3. With 0 or 1 point
            // it ends the round instead, with explosions at both the player and the trap.
            if (this.player.name == "Player1")
            {
                if (MLevel3.scoreM3_1 >= 2)
                {
                    MLevel3.scoreM3_1 = MLevel3.scoreM3_1 - 2;
                    score_text.text = "" + MLevel3.scoreM3_1;
                }
                else
                {
                    starter.SetActive(true);
                    starter.gameObject.GetComponent<Animator>().SetTrigger("end");
                    MLevel3.gameM3 = false;

                    Vector2 position = new Vector2(player.transform.position.x, player.transform.position.y);
                    Vector2 position2 = new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y);


                    Instantiate(particule_explosion, position, player.transform.rotation);
                    Instantiate(particule_explosion, position2, player.transform.rotation);
                    // The player who hit the trap with fewer than two points is set to 0, so when
                    // MLevel3C compares scores the other player wins unless its score is also 0.
                    MLevel3.scoreM3_1 = 0;
                    player.SetActive(false);
                    Destroy(GameObject.Find("Player2"));

                }
            }
            else if (this.player.name == "Player2")
            {
                if (MLevel3.scoreM3_2 >= 2)
                {
                    MLevel3.scoreM3_2 = MLevel3.scoreM3_2 - 2;
                    score_text.text = "" + MLevel3.scoreM3_2;
                }
                else
                {
                    starter.SetActive(true);
                    starter.gameObject.GetComponent<Animator>().SetTrigger("end");
                    MLevel3.gameM3 = false;

                    Vector2 position = new Vector2(player.transform.position.x, player.transform.position.y);
                    Vector2 position2 = new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y);


                    Instantiate(particule_explosion, position, player.transform.rotation);
                    Instantiate(particule_explosion, position2, player.transform.rotation);
                    MLevel3.scoreM3_2 = 0;
                    player.SetActive(false);
                    Destroy(GameObject.Find("Player1"));
                }
            }

            // The trap is turned off in every branch, so one contact counts once.
            other.gameObject.SetActive(false);
        }

        // Touching an enemy ends the round whatever the score, and sets this player's score to 0.
        if (other.gameObject.tag == "Enemi")
        {
            starter.SetActive(true);
            starter.gameObject.GetComponent<Animator>().SetTrigger("end");
            MLevel3.gameM3 = false;

            Vector2 position = new Vector2(player.transform.position.x, player.transform.position.y);
            Instantiate(particule_explosion, position, player.transform.rotation);
            player.SetActive(false);

            if (this.player.name == "Player1")
            {
                Destroy(GameObject.Find("Player2"));
                MLevel3.scoreM3_1 = 0;
            }
            else if (this.player.name == "Player2")
            {
                Destroy(GameObject.Find("Player1"));
                MLevel3.scoreM3_2 = 0;
            }
            other.gameObject.SetActive(false);
        }
    }
}
