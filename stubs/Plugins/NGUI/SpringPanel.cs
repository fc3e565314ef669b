// Stand-in for NGUI's SpringPanel: eases a panel to a target over frame time, then calls onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target;
	public float strength = 10f;
	public OnFinished onFinished;

	void Update()
	{
		UIPanel panel = GetComponent<UIPanel>();
		Vector3 before = transform.localPosition;
		// Time.deltaTime follows Time.timeScale here, whereas NGUI's SpringPanel steps with its
		// unscaled RealTime.deltaTime.
		Vector3 after = Vector3.Lerp(before, target, SpringFactor(strength, Time.deltaTime));
		bool arrived = (after - target).sqrMagnitude < 0.01f;
		if (arrived)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		if (panel != null)
		{
			Vector3 offset = after - before;
			panel.clipOffset = new Vector2(panel.clipOffset.x - offset.x, panel.clipOffset.y - offset.y);
		}
		if (arrived && onFinished != null) onFinished();
	}

	// NGUI's spring: a millisecond-step exponential approach.
	static float SpringFactor(float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		return 1f - Mathf.Pow(1f - 0.001f * strength, ms);
	}

	internal static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
