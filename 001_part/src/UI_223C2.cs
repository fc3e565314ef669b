using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Shows the score icons and the success and fail dialogs.
/// </summary>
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

	/// <summary>
	/// Sets the UI's x position from the aspect ratio. Ratios in the gaps between bands, such as
	/// 0.59–0.6, fall through to -1.
	/// </summary>
	public virtual void Get_Screen_Rate()
	{
		float num = UnityBuiltins.parseFloat(Screen.height) / UnityBuiltins.parseFloat(Screen.width);
		float num2;
		Vector3 vector;
		float num3;
		Vector3 vector2;
		float num4;
		Vector3 vector3;
		float num5;
		Vector3 vector4;
		if (num >= 0.7f && num < 0.79f)
		{
			num2 = -1f;
			vector = transform.position;
			vector.x = num2;
			transform.position = vector;
		}
		else if (num >= 0.5f && num < 0.59f)
		{
			num3 = -1.4f;
			vector2 = transform.position;
			vector2.x = num3;
			transform.position = vector2;
		}
		else if (num >= 0.6f && num < 0.69f)
		{
			num4 = -1.2f;
			vector3 = transform.position;
			vector3.x = num4;
			transform.position = vector3;
		}
		else
		{
			num5 = -1f;
			vector4 = transform.position;
			vector4.x = num5;
			transform.position = vector4;
		}
	}

	public virtual void SuccessShot()
	{
		successSound.SetActive(true);
		// numberIcon must have one more entry than the number of goals, because the next icon is
		// shown.
		successDialog[successCount].SetActive(true);
		numberIcon[successCount].SetActive(false);
		numberIcon[successCount += 1].SetActive(true);
		// The game ends once the last icon is reached.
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
