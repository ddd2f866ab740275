using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the per-level scores and their total for 12 levels.
/// </summary>
public class AStatsScore : MonoBehaviour {



    public Text somme_points;
    public Text[] textArrayLevel = new Text[12];


    public Animator anim;


	private void Start ()
	{
        CheckScore();
	}


    public void GoDestroy()
    {
        anim.SetTrigger("destroy");
    }


    public void Destroy()
    {
        Destroy(gameObject);
    }



    private void CheckScore()
    {
        int sommes = 0 ;


        for ( int i = 0; i < 12; i++ )
        {
            string score_string = PlayerPrefs.GetString ("score" + (i+1) + "" );
            // Reads the points from index 5 to the end, so every score string must hold points
            // after its dot or the parse fails.
            string str = score_string.Substring(5);
            int points = int.Parse(str);
            textArrayLevel[i].text = points.ToString();

            sommes = sommes + int.Parse (str); 

        }

        somme_points.text = sommes.ToString();
    }



}
