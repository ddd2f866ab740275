/*
 * Destroy starts MLevel1's timer and hides this object. ChangeScene stores the winner in
 * ZGameManager.score_level (1 or 2, or 0 on a tie), then loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MLevel1B : MonoBehaviour {

	
	public void Destroy()
	{
		MLevel1.LaunchTime();
		gameObject.SetActive(false);
	}
	
	public void ChangeScene()
	{
		if (MLevel1.scoreM1_1 > MLevel1.scoreM1_2)
		{
			ZGameManager.score_level = 1;
		}
		else if (MLevel1.scoreM1_1 < MLevel1.scoreM1_2)
		{
			ZGameManager.score_level = 2;
		}
		else if (MLevel1.scoreM1_1 == MLevel1.scoreM1_2)
		{
			ZGameManager.score_level = 0;
		}

        SceneManager.LoadScene(0);
	}
}
