/*
 * Destroy opens MLevel2's round and hides this object. ChangeScene requests scene 0 and stores the
 * winner in ZGameManager.score_level (1 or 2, or 0 on a tie).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MLevel2B : MonoBehaviour {


	public void Destroy()
	{
		MLevel2.LaunchTime();
		gameObject.SetActive(false);
	}
	
	public void ChangeScene()
	{
		SceneManager.LoadScene(0);

		if (MLevel2.scoreM2_1 > MLevel2.scoreM2_2)
		{
			ZGameManager.score_level = 1;
		}
		else if (MLevel2.scoreM2_1 < MLevel2.scoreM2_2)
		{
			ZGameManager.score_level = 2;
		}
		else if (MLevel2.scoreM2_1 == MLevel2.scoreM2_2)
		{
			ZGameManager.score_level = 0;
		}
	}
}
