/*
 * Player two's counterpart of MLevel1C: while the round is open, a tap adds to scoreM1_2, logs to
 * the console, updates the label and plays the effects.
 */
using UnityEngine;
using UnityEngine.UI;

public class MLevel1Cbis : MonoBehaviour {


	public ParticleSystem poule_particule2;
	public ParticleSystem plume_particule2;
	public Text score2;
	public Animator anim2;


	
	public void Mouse()
	{
		if (MLevel1.gameM1)
		{
            print("button 2");
            MLevel1.scoreM1_2 += 1;
			score2.text = MLevel1.scoreM1_2.ToString();
			anim2.SetTrigger("grow2");
			poule_particule2.Play();
			plume_particule2.Play();


		}
	}
}
