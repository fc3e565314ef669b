/*
 * Shows shot results and counts successes. SuccessShot plays the sound, shows the dialog for the
 * current count, swaps the number icon for the next one and ends the game when the last icon is
 * reached. FailShot shows a random fail dialog. Start places this object horizontally according to
 * the screen's aspect ratio.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_223C2 : MonoBehaviour
{
	public GameObject[] numberIcon;

	public GameController_223C2 GameController;

	public GameObject[] successDialog;

	public GameObject successSound;

	public GameObject[] failDialog;

	private int successCount;

	public UI_223C2()
	{
	}

	public virtual void Start()
	{
		Get_Screen_Rate();
	}

	public virtual void Update()
	{
	}

	public virtual void Get_Screen_Rate()
	{
		// Height over width, e.g. 1080/1920 = 0.5625, falls in the 0.5–0.59 band and gives x =
		// -1.4; a ratio in a gap between bands, such as 0.595, gets the default -1.
		float ratio = UnityBuiltins.parseFloat(Screen.height) / UnityBuiltins.parseFloat(Screen.width);
		Vector3 pos;
		if (ratio >= 0.7f && ratio < 0.79f)
		{
			pos = transform.position;
			pos.x = -1f;
			transform.position = pos;
		}
		else if (ratio >= 0.5f && ratio < 0.59f)
		{
			pos = transform.position;
			pos.x = -1.4f;
			transform.position = pos;
		}
		else if (ratio >= 0.6f && ratio < 0.69f)
		{
			pos = transform.position;
			pos.x = -1.2f;
			transform.position = pos;
		}
		else
		{
			pos = transform.position;
			pos.x = -1f;
			transform.position = pos;
		}
	}

	public virtual void SuccessShot()
	{
		successSound.SetActive(true);
		successDialog[successCount].SetActive(true);
		numberIcon[successCount].SetActive(false);
		// The count is incremented before indexing, so the next icon is shown; with 4 icons, End
		// is called after the third success.
		numberIcon[successCount += 1].SetActive(true);
		if (successCount >= numberIcon.Length - 1)
		{
			GameController.End();
		}
	}

	public virtual void FailShot()
	{
		failDialog[UnityEngine.Random.Range(0, failDialog.Length)].SetActive(true);
	}

	public virtual void Main()
	{
	}
}
