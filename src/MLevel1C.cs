/*
 * Player one's tap handler: while MLevel1's round is open, each tap adds a point, refreshes its
 * label and plays the grow animation and particles.
 */
using UnityEngine;
using UnityEngine.UI;

public class MLevel1C : MonoBehaviour {

	public ParticleSystem poule_particule1;
	public ParticleSystem plume_particule1;
	public Text score1;
	public Animator anim1;

	public void Mouse()
	{
		if (MLevel1.gameM1)
		{

			MLevel1.scoreM1_1 += 1;
			score1.text = MLevel1.scoreM1_1.ToString();
			anim1.SetTrigger("grow");
			poule_particule1.Play();
			plume_particule1.Play();


		}
	}
}
