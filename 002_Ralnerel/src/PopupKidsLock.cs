using System;
using UnityEngine;

public class PopupKidsLock : PopupUIView
{
	private KidsLockType kidsLockType;
	private Action<bool> callback;

	// Keeps what the parents' check guards and what runs once it is answered.
	public void ResetView(KidsLockType type, Action<bool> callback)
	{
		this.kidsLockType = type;
		this.callback = callback;
	}
}
