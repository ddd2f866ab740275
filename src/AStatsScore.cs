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
            string bebe = PlayerPrefs.GetString ("score" + (i+1) + "" );
            // Reads four characters from index 5, so every score string must be at least 9
            // characters long or Substring throws.
            string str = bebe.Substring(5,4);
            int richard = int.Parse(str);
            textArrayLevel[i].text = richard.ToString();

            sommes = sommes + int.Parse (str); 

        }

        somme_points.text = sommes.ToString();
    }



}
