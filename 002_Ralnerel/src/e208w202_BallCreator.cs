/*
 * Spawns an active ball clone at the origin and tells it to Throw. Fly, RemoveClone and
 * GetCloneBall all act on the most recent clone held in cloneBall.
 */
using UnityEngine;

public class e208w202_BallCreator : MonoBehaviour
{
	public GameObject controller;
	public GameObject ball;

	GameObject	cloneBall;

	void Create()
	{
		cloneBall = Instantiate( ball, Vector3.zero, Quaternion.identity ) as GameObject;
		cloneBall.SetActive( true );

		cloneBall.SendMessage( "Throw", SendMessageOptions.DontRequireReceiver );
	}

	void Fly()
	{
		cloneBall.SendMessage( "Fly", SendMessageOptions.RequireReceiver );
	}

	void RemoveClone()
	{
		Destroy( cloneBall, 0 );
	}

	public GameObject GetCloneBall()
	{
		return cloneBall;
	}
}
