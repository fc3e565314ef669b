/*
 * Keeps one lazily created shared instance holding a list of collider GameObjects and a count.
 * QuitGamePlay drops that instance, so the next GetInstance starts with an empty list and a zero
 * count.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GameInfoSingleton
{
	[System.NonSerialized]
 	private static GameInfoSingleton instance; 
	
	private UnityScript.Lang.Array cols;
	private int count;
	
	private GameInfoSingleton() {
		cols = new UnityScript.Lang.Array();
	}

	// create instance
	public static GameInfoSingleton GetInstance() {
		if(instance == null)
			instance = new GameInfoSingleton();
		return instance;
	}

	public virtual UnityScript.Lang.Array GetColliders()
	{
		return cols;
	}
	
	public virtual void SetColliders(GameObject col)
	{
		// Duplicates are stored again, since nothing checks for them.
		cols.Add(col);
	}
	
	public virtual void QuitGamePlay()
	{
		instance = null;
	}
	
	public virtual void SetCount(int curCount)
	{
		count = curCount;
	}
	
	public virtual int GetCount()
	{
		return count;
	}
}
