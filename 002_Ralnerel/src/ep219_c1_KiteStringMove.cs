/*
 * Animates a kite string as a LineRenderer whose ends follow two transforms each frame while its
 * inner points swing along x between originPositions and destPositions. PullLine and ReleaseLine
 * take turns: each moves the inner points one way and, when a point reaches its limit, starts the
 * other and stops itself.
 */
using UnityEngine;
using System.Collections;

public class ep219_c1_KiteStringMove : MonoBehaviour
{
	// Pull 처리
	private LineRenderer lineRenderer;		// 선
	public Transform startTrans;			// 시작지점
	public Transform endTrans;				// 도착지점
	public Vector3[] originPositions;		// 선 원래 위치
	public Vector3[] destPositions;			// 선 당겨진 위치
	private float[] tempXPositions;			// 선 중간 값

	void Start()
	{
		lineRenderer = this.gameObject.GetComponent<LineRenderer>();
		// Only the inner points are tracked, so originPositions needs at least two entries; Update
		// writes the last point at index originPositions.Length - 1.
		tempXPositions = new float[originPositions.Length - 2];

		StartCoroutine("PullLine");
	}
	
	void Update()
	{
		lineRenderer.SetPosition(0, startTrans.position);
		lineRenderer.SetPosition(originPositions.Length - 1, endTrans.position);
	}

	IEnumerator PullLine()
	{
		// 선이 늘어지는 속도는 동일하기 때문에 x 값만 따로 계산
		for (int i = 0; i < tempXPositions.Length; i++)
			tempXPositions[i] = originPositions[(i + 1)].x;
		
		while (true)
		{
			for (int i = 0; i < tempXPositions.Length; i++)
			{
				if (tempXPositions[i] < destPositions[(i + 1)].x)
				{
					// Each point covers the full gap between origin and destination in about 0.218
					// s; with a gap of 0.5 and a 0.016 s frame it moves about 0.037 per frame, or
					// about 14 frames. y and z stay at the origin values.
					tempXPositions[i] += Time.deltaTime * (destPositions[(i + 1)].x - originPositions[(i + 1)].x) / 0.218f;
					lineRenderer.SetPosition((i + 1), new Vector3(tempXPositions[i], originPositions[(i + 1)].y, originPositions[(i + 1)].z));
				}
				else
				{
					// When any inner point reaches its destination, ReleaseLine takes over and
					// restarts every inner point from its destination x.
					StartCoroutine("ReleaseLine");
					StopCoroutine("PullLine");
				}
			}
			
			yield return null;
		}
	}
	
	IEnumerator ReleaseLine()
	{
		// 선이 늘어지는 속도는 동일하기 때문에 x 값만 따로 계산
		for (int i = 0; i < tempXPositions.Length; i++)
		{
			tempXPositions[i] = destPositions[(i + 1)].x;
		}

		while (true)
		{
			for (int i = 0; i < tempXPositions.Length; i++)
			{
				// Moves back at the same rate until a point is back at its origin x, then hands
				// over to PullLine, which restarts every point from its origin x.
				if (tempXPositions[i] > originPositions[(i + 1)].x)
				{
					tempXPositions[i] -= Time.deltaTime * (destPositions[(i + 1)].x - originPositions[(i + 1)].x) / 0.218f;
					lineRenderer.SetPosition((i + 1), new Vector3(tempXPositions[i], originPositions[(i + 1)].y, originPositions[(i + 1)].z));
				}
				else
				{
					StartCoroutine("PullLine");
					StopCoroutine("ReleaseLine");
				}
			}
			
			yield return null;
		}
	}
}
