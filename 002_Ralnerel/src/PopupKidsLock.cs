using System;
using UnityEngine;

public class PopupKidsLock : PopupUIView
{
	public UILabel questionLabel;
	public UIInput answerInput;

	private KidsLockType kidsLockType;
	private Action<bool> callback;
	private int answer;

	// Keeps what the parents' check guards and what runs once it is answered, and asks a sum a young child can't do.
	public void ResetView(KidsLockType type, Action<bool> callback)
	{
		this.kidsLockType = type;
		this.callback = callback;
		int a = UnityEngine.Random.Range(11, 20);
		int b = UnityEngine.Random.Range(3, 10);
		answer = a * b;
		questionLabel.text = a + " x " + b;
		answerInput.value = string.Empty;
	}

	// A wrong answer keeps the lock; the right one closes it and lets the guarded step run.
	public void OnClickConfirm()
	{
		if (answerInput.value != answer.ToString())
		{
			answerInput.value = string.Empty;
			return;
		}

		CloseView();
		callback(true);
	}
}
