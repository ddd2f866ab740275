/*
 * Spawns pickups for a two-player round. Start launches SpawnObject and keeps the round closed
 * until LaunchTime opens it. While gameM3 is true, the coroutine repeats a cycle of one bidon and
 * then two botte, 1.5 s apart. InstantOut picks a random point in the play area at least 1.3 units
 * from both players and instantiates the object there; the static scores are reset in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MLevel3 : MonoBehaviour {


	public static int score_to_reach = 10;


	public static bool gameM3;

	public GameObject bidon; 
	public GameObject botte;

	public Transform player1;
	public Transform player2;


    Quaternion rotation;


    public static int scoreM3_1;
    public static int scoreM3_2;


    // Use this for initialization
    void Start () {
		StartCoroutine(SpawnObject());
		gameM3 = false;
		scoreM3_1 = 0;
		scoreM3_2 = 0;
	}
	
	float dist1;
	float dist2;

	float horizontal;
	float vertical;

	IEnumerator SpawnObject()
	{
		while (true)
		{
			// Waits 0.1 s per pass while the round is closed, so the outer loop always yields
			// between checks.
			yield return new WaitForSeconds(0.1f);
			while (gameM3)
			{

				yield return new WaitForSeconds(1.5f);

				
							try {
								rotation = player1.rotation;

							} catch {

								rotation = Quaternion.Euler(0f, 0f, 0f);

							}

				InstantOut(bidon);

				yield return new WaitForSeconds(1.5f);

				rotation = Quaternion.Euler(0f, 0f, 0f);

				InstantOut(botte);

				yield return new WaitForSeconds(1.5f);

				rotation = Quaternion.Euler(0f, 0f, 0f);

				InstantOut(botte);

				

					

			}
		}
	}



	void InstantOut(GameObject bidon_botte)
	{
		

		if (gameM3)
		{
			dist1 = 0f;
			dist2 = 0f;
			// Redraws until both distances reach 1.3, so a point only 1.0 from player 1 is
			// rejected.
			while(dist1 < 1.3f ||  dist2 < 1.3f)
			{
				horizontal = Random.Range (-2.8f, 2.8f);
				vertical = Random.Range (-4.9f, 4.9f);
				float x1 = player1.transform.position.x;
				float y1 = player1.transform.position.y;
				float x2 = player2.transform.position.x;
				float y2 = player2.transform.position.y;

				dist1 = Mathf.Sqrt(Mathf.Pow(Mathf.Abs(horizontal- x1),2) + Mathf.Pow(Mathf.Abs(vertical - y1),2));
				dist2 = Mathf.Sqrt(Mathf.Pow(Mathf.Abs(horizontal- x2),2) + Mathf.Pow(Mathf.Abs(vertical - y2),2));
			}
			
		}
		

		    // If gameM3 has closed, the object still spawns, at the last drawn point.
		    Instantiate (bidon_botte, new Vector2 (horizontal, vertical), rotation);
	}




	public static void LaunchTime()
	{
		gameM3 = true;
	}





}
