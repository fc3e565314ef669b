/*
 * After waiting delayTime seconds, moves this object by height along the axis named in
 * rotationAxis and back again without end. It uses linear iTween ping-pong motion over moveTime
 * seconds.
 */
using System.Collections;

public class SwingObjectController : UnityEngine.MonoBehaviour
{
	public float delayTime;

	public string rotationAxis;

	public float height;

	public float moveTime;

	public SwingObjectController()
	{
		this.rotationAxis = "y";
	}

	private System.Collections.IEnumerator Start()
	{
		yield return new UnityEngine.WaitForSeconds(this.delayTime);
		iTween.MoveBy(this.gameObject, iTween.Hash(this.rotationAxis, this.height, "time", this.moveTime, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
	}
}
