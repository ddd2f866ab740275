/*
 * Scores a tapped money object while level 9 is running, then removes it. Points depend on the
 * object's tag and the upgrade level in BLevel9.lvl; theScore adds one more on top of any bonus
 * and refreshes the shared text. OnMouseDown needs a collider on the object.
 */
using UnityEngine;



public class BLevel9B : MonoBehaviour
{
    /// <summary>
    /// Taps count only while the game runs. Level 3 scores as level 2.
    /// </summary>
    private void OnMouseDown()
    {
        // Taps after BLevel9D ends the game (game9 false) do nothing.
        if(BLevel9.game9 == true)
        {
            switch (gameObject.tag)
            {
                // A coin is worth 1 point at every level.
                case "Pièce":
                    if (BLevel9.lvl == 0)
                    {
                        BLevel9.theScore();
                        Destroy(gameObject);
                    }

                    if (BLevel9.lvl == 1)
                    {
                        BLevel9.theScore();
                        Destroy(gameObject);
                    }

                    // Only one of the three level checks can match, so each tap scores and
                    // destroys once.
                    if (BLevel9.lvl >= 2)
                    {
                        BLevel9.theScore();
                        Destroy(gameObject);
                    }
                    break;

                // Bonus plus theScore's 1: levels 0, 1 and 2+ give 3, 5 and 7 points.
                case "Billet":
                    if (BLevel9.lvl == 0)
                    {
                        BLevel9.score9 = BLevel9.score9 + 2;
                        BLevel9.theScore();
                        Destroy(gameObject);
                    }

                    if (BLevel9.lvl == 1)
                    {
                        BLevel9.score9 = BLevel9.score9 + 4;
                        BLevel9.theScore();
                        Destroy(gameObject);
                    }

                    if (BLevel9.lvl >= 2)
                    {
                        BLevel9.score9 = BLevel9.score9 + 6;
                        BLevel9.theScore();
                        Destroy(gameObject);
                    }
                    break;

                // Levels 0, 1 and 2+ give 5, 7 and 10 points.
                case "Liasse":
                    if (BLevel9.lvl == 0)
                    {
                        BLevel9.score9 = BLevel9.score9 + 4;
                        BLevel9.theScore();
                        Destroy(gameObject);
                    }

                    if (BLevel9.lvl == 1)
                    {
                        BLevel9.score9 = BLevel9.score9 + 6;
                        BLevel9.theScore();
                        Destroy(gameObject);
                    }

                    if (BLevel9.lvl >= 2)
                    {
                        BLevel9.score9 = BLevel9.score9 + 9;
                        BLevel9.theScore();
                        Destroy(gameObject);
                    }
                    break;
            }
        }
    }
}
