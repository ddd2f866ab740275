/*
 * Runs a two-player matching round: a centre image is shown, and each player has a left and a
 * right image, one matching it and one not. Start clears the scores; once LaunchTime opens the
 * round, Update deals the first picture. Each answer through Button scores or penalises and then
 * closes the round, and unless the end screen is showing, Lag hides every image for a random pause
 * before dealing the next picture. The first player to reach score_to_reach triggers End, and the
 * centre ring spins every frame in any state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MLevel2 : MonoBehaviour {


	public int score_to_reach;

	public Image rondPrincipal;
	public Image rondGauche1;
	public Image rondDroite1;
	public Image rondGauche2;
	public Image rondDroite2;
	public Sprite point_interogation;

	public GameObject starter;
	public int rotate_speed;
	public GameObject rond_middle;
	public Text score_text1;
	public Text score_text2;

	public Animator anim;

	public static int scoreM2_1 = 0;
	public static int scoreM2_2;

	public static bool gameM2;
	public Camera cam;
	public Color brun;

	public Sprite[] choixImage = new Sprite[15];


	void Start () {
		scoreM2_1 = 0;
		scoreM2_2 = 0;
		score_text1.text = "0";
		score_text2.text = "0";
		gameM2 = false;

	}


	// variable ele-mentaire pour imageChoix()
	private int num; 
	private int numDiff;
	private int numTab;

	private int locker;
	void Update () {

		
		// locker makes the first picture round start only once; later rounds are started by Lag.
		if (gameM2 && locker == 0)
		{
			imageChoix();
			locker++;
		}
		

		rond_middle.transform.Rotate(new Vector3(0f, 0f, rotate_speed*Time.deltaTime));


	}


	/// <summary>
	/// Picks a matching index and a decoy index. If the two draws collide, the decoy moves down by
	/// one, or up when both are 0, so with 15 sprites a draw of 7 and 7 gives a decoy of 6.
	/// </summary>
	public void imageChoix()
	{
		numTab = Random.Range(0, choixImage.Length);
		numDiff = Random.Range(0, choixImage.Length);

		Sprite matching = choixImage[numTab];
		num = Random.Range(0, 2);


		if (numTab == numDiff && numTab == 0)
		{
			numDiff++;
		}else if (numTab == numDiff)
		{
			numDiff--;
		}

		rondPrincipal.sprite = matching;

		// The int overload of Random.Range excludes its upper bound, so num is 0 (match on both
		// left images) or 1 (match on both right images).
		if (num == 0)
		{
			rondGauche1.sprite = matching;
			rondGauche2.sprite = matching;
			Sprite random = choixImage[numDiff];
			rondDroite1.sprite = random;
			rondDroite2.sprite = random;

		}else if (num == 1)
		{
			rondDroite1.sprite = matching;
			rondDroite2.sprite = matching;
			Sprite random = choixImage[numDiff];
			rondGauche1.sprite = random;
			rondGauche2.sprite = random;

		}

		StartCoroutine(Grow());

		// Reopens answering, which Button closes after each answer.
		gameM2 = true;
	}

	public void Button(Image button)
	{
		// Only the first tap per picture counts, because gameM2 is cleared below. The first
		// character of the button's name, "1" or "2", says which player pressed it.
		if (gameM2)
		{
			if (button.sprite == rondPrincipal.sprite)
			{

				if (button.name.Substring(0,1) == "1")
				{
					scoreM2_1 ++;
					score_text1.text = scoreM2_1.ToString();
					// Exact equality is enough because a correct tap raises the score by one.
					if (scoreM2_1 == score_to_reach)
					{
						End();
					}
				}
				if (button.name.Substring(0,1) == "2")
				{
					scoreM2_2 ++;
					score_text2.text = scoreM2_2.ToString();
					if (scoreM2_2 == score_to_reach)
					{
						End();
					}
				}
				
			}else
			{
			
					StartCoroutine(Flash());
					if (button.name.Substring(0, 1) == "1")
					{
						// A wrong tap costs two points but never drops the score below zero, so 5
						// becomes 3 and 1 becomes 0.
						if (scoreM2_1 <= 2)
						{
							scoreM2_1 = 0;
						}else if (scoreM2_1 > 2)
						{
							scoreM2_1 -= 2;
						}
						
						score_text1.text = scoreM2_1.ToString();

					}
					if (button.name.Substring(0, 1) == "2")
					{
						if (scoreM2_2 <= 2)
						{
							scoreM2_2 = 0;
						}else if (scoreM2_2 > 2)
						{
							scoreM2_2 -= 2;
						}
						score_text2.text = scoreM2_2.ToString();
					}
				
			}

			// No next picture once End has shown the end screen.
			if (!starter.activeSelf)
			{
				StartCoroutine(Lag());
			}

			gameM2 = false;
		}
	}

	public static void LaunchTime()
	{
		gameM2 = true;
	}

	/// <summary>
	/// Activating starter shows the end screen, and its activeSelf also stops Button from dealing
	/// more pictures.
	/// </summary>
	private void End()
	{
		starter.SetActive(true);
		starter.gameObject.GetComponent<Animator>().SetTrigger("end");
		gameM2 = false;
	}


	private IEnumerator Flash()
	{
		cam.backgroundColor = Color.black;
		yield return new WaitForSeconds(0.2f);
		cam.backgroundColor = brun;
	}

	private IEnumerator Lag()
	{
		rondDroite1.sprite = point_interogation;
		rondDroite2.sprite = point_interogation;
		rondGauche1.sprite = point_interogation;
		rondGauche2.sprite = point_interogation;
		rondPrincipal.sprite = point_interogation;
		// The float overload gives a pause between 0.3 and 2 seconds before the next deal.
		yield return new WaitForSeconds(Random.Range(0.3f, 2));
		imageChoix();
	}


	/// <summary>
	/// Pulses the centre ring to 110% for 0.1 s as each picture appears.
	/// </summary>
	private IEnumerator Grow()
	{
		rond_middle.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		yield return new WaitForSeconds(0.1f);
		rond_middle.transform.localScale = new Vector3(1f, 1f, 1f);

	}
	




}
