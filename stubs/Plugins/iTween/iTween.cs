// Stand-in for the iTween plug-in: tweens run as a component on the frame loop, with easing, loops and callbacks.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
		easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
		easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring,
		easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack,
		easeInElastic, easeOutElastic, easeInOutElastic, punch, easeSpring
	}

	public enum LoopType { none, loop, pingPong }

	static readonly List<iTween> tweens = new List<iTween>();
	static GameObject cameraFade;

	public float time;

	string type, method, _name;
	EaseType easeType;
	LoopType loopType;
	float delay;
	bool isRunning, isPaused;

	Hashtable args;
	bool isLocal, useRealTime, reverse, orientToPath, started, looping;
	float runningTime, percentage, delayLeft, lookAhead;
	Space space;
	Vector3 from, to, last, lastPunch;
	Vector3[] path;
	Color fromColor, toColor;
	Renderer[] renderers;
	object valueFrom, valueTo;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		// An odd last argument is dropped without a word here; iTween's Hash logs an error and
		// returns null for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// Launching.
	static Hashtable CleanArgs(Hashtable args)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry item in args)
		{
			object value = item.Value;
			if (value is int i) value = (float)i;
			else if (value is double d) value = (float)d;
			clean[item.Key.ToString().ToLower()] = value;
		}
		return clean;
	}

	static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		args["type"] = type;
		args["method"] = method;
		target.AddComponent<iTween>().Setup(args);
	}

	// A running tween of the same kind gives way to the new one, unless both were asked alike.
	void ConflictCheck()
	{
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other == this || other.args == null || !other.isRunning || other.type == "value" || other.type != type || other.method != method) continue;
			if (SameArgs(other.args, args)) { Dispose(); return; }
			other.Dispose();
		}
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry item in a)
			if (!b.Contains(item.Key) || !Equals(b[item.Key], item.Value)) return false;
		return true;
	}

	void Setup(Hashtable args)
	{
		this.args = args;
		tweens.Add(this);
		type = (string)args["type"];
		method = (string)args["method"];
		_name = args.Contains("name") ? (string)args["name"] : null;
		time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		delayLeft = delay;
		easeType = args.Contains("easetype") ? ParseEnum(args["easetype"], EaseType.easeOutExpo) : EaseType.easeOutExpo;
		loopType = args.Contains("looptype") ? ParseEnum(args["looptype"], LoopType.none) : LoopType.none;
		space = args.Contains("space") ? (Space)args["space"] : Space.Self;
		isLocal = args.Contains("islocal") && (bool)args["islocal"];
		useRealTime = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
		orientToPath = args.Contains("orienttopath") && (bool)args["orienttopath"];
		lookAhead = args.Contains("lookahead") ? Convert.ToSingle(args["lookahead"]) : 0.05f;
	}

	static T ParseEnum<T>(object value, T fallback) where T : struct
	{
		if (value is T t) return t;
		if (value is string s && Enum.TryParse(s, true, out T parsed)) return parsed;
		return fallback;
	}

	// Frame loop.
	void Update()
	{
		if (args == null || isPaused) return;
		float dt = useRealTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!started)
		{
			if (delayLeft > 0f) { delayLeft -= dt; if (delayLeft > 0f) return; }
			TweenStart();
			if (args == null) return;
		}
		if (reverse ? percentage > 0f : percentage < 1f)
		{
			Apply();
			CallBack("onupdate");
			runningTime += dt;
			float p = time > 0f ? runningTime / time : 1f;
			percentage = reverse ? 1f - p : p;
		}
		else TweenComplete();
	}

	void TweenStart()
	{
		started = true;
		CallBack("onstart");
		if (!looping)
		{
			ConflictCheck();
			if (args == null) return;
			GenerateTargets();
		}
		isRunning = true;
	}

	void TweenComplete()
	{
		isRunning = false;
		percentage = percentage > 0.5f ? 1f : 0f;
		Apply();
		if (type == "value") CallBack("onupdate");
		if (loopType == LoopType.none) { CallBack("oncomplete"); Dispose(); return; }
		runningTime = 0f;
		if (loopType == LoopType.loop) { percentage = 0f; Apply(); }
		else reverse = !reverse;
		looping = true;
		started = false;
		delayLeft = delay;
		CallBack("oncomplete");
	}

	void Dispose()
	{
		tweens.Remove(this);
		args = null;
		isRunning = false;
		Destroy(this);
	}

	void CallBack(string callbackType)
	{
		if (args == null || !args.Contains(callbackType) || args.Contains("ischild")) return;
		GameObject target = args.Contains(callbackType + "target") ? args[callbackType + "target"] as GameObject : gameObject;
		if (target == null) return;
		object param = callbackType == "onupdate" && type == "value" ? CurrentValue() : args[callbackType + "params"];
		target.SendMessage((string)args[callbackType], param, SendMessageOptions.DontRequireReceiver);
	}

	// Targets.
	Vector3 ArgVector(string key, Vector3 start)
	{
		Vector3 v = start;
		if (args.Contains(key))
		{
			object value = args[key];
			if (value is Transform t) v = key == "rotation" ? t.eulerAngles : key == "scale" ? t.localScale : t.position;
			else v = (Vector3)value;
		}
		else
		{
			if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
			if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
			if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
		}
		return v;
	}

	Vector3 Amount()
	{
		if (args.Contains("amount")) return (Vector3)args["amount"];
		return ArgVector("__none", Vector3.zero);
	}

	Vector3 Position { get { return isLocal ? transform.localPosition : transform.position; } set { if (isLocal) transform.localPosition = value; else transform.position = value; } }
	Vector3 Euler { get { return isLocal ? transform.localEulerAngles : transform.eulerAngles; } set { if (isLocal) transform.localEulerAngles = value; else transform.eulerAngles = value; } }

	void GenerateTargets()
	{
		switch (type + method)
		{
			case "moveto":
				if (args.Contains("path"))
				{
					List<Vector3> points = new List<Vector3>(PathPoints(args["path"], isLocal));
					if ((!args.Contains("movetopath") || (bool)args["movetopath"]) && Position != points[0]) points.Insert(0, Position);
					path = ControlPoints(points.ToArray());
					if (args.Contains("speed")) time = PathLength(points.ToArray()) / Convert.ToSingle(args["speed"]);
					return;
				}
				from = Position; to = ArgVector("position", from); break;
			case "moveby": case "moveadd": case "rotateadd":
				from = last = Vector3.zero; to = Amount(); break;
			case "rotateby":
				from = last = Vector3.zero; to = Amount() * 360f; break;
			case "scaleto":
				from = transform.localScale; to = ArgVector("scale", from); break;
			case "scaleby":
				from = transform.localScale;
				to = args.Contains("amount") ? Vector3.Scale(from, (Vector3)args["amount"]) : Vector3.Scale(from, ArgVector("__none", Vector3.one)); break;
			case "scaleadd":
				from = transform.localScale; to = from + Amount(); break;
			case "rotateto":
				from = Euler; to = ArgVector("rotation", from);
				to = new Vector3(Clerp(from.x, to.x, 1f), Clerp(from.y, to.y, 1f), Clerp(from.z, to.z, 1f)); break;
			case "shakeposition": from = Position; to = Amount(); break;
			case "shakerotation": from = transform.eulerAngles; to = Amount(); break;
			case "shakescale": from = transform.localScale; to = Amount(); break;
			case "punchposition": case "punchrotation": to = Amount(); lastPunch = Vector3.zero; break;
			case "punchscale": from = transform.localScale; to = Amount(); break;
			case "colorto":
				// Only Renderer materials are coloured here; iTween's ColorTo also colours a
				// GUITexture, GUIText or Light on the object, and can pick another shader colour
				// through namedcolorvalue.
				renderers = gameObject.GetComponents<Renderer>();
				fromColor = renderers.Length > 0 ? renderers[0].material.color : Color.white;
				toColor = fromColor;
				if (args.Contains("color")) toColor = (Color)args["color"];
				else
				{
					if (args.Contains("r")) toColor.r = Convert.ToSingle(args["r"]);
					if (args.Contains("g")) toColor.g = Convert.ToSingle(args["g"]);
					if (args.Contains("b")) toColor.b = Convert.ToSingle(args["b"]);
					if (args.Contains("a")) toColor.a = Convert.ToSingle(args["a"]);
				}
				break;
			case "valueto":
				valueFrom = args["from"]; valueTo = args["to"]; break;
		}
		if (args.Contains("speed") && (type == "move" || type == "scale" || type == "rotate"))
			time = Vector3.Distance(from, to) / Convert.ToSingle(args["speed"]);
	}

	// Applying the eased value at the current percentage.
	void Apply()
	{
		float t = Ease(easeType, percentage);
		switch (type + method)
		{
			case "moveto":
				if (path != null)
				{
					Position = Interp(path, t);
					if (orientToPath) transform.LookAt(isLocal && transform.parent != null ? transform.parent.TransformPoint(Interp(path, Mathf.Min(1f, t + lookAhead))) : Interp(path, Mathf.Min(1f, t + lookAhead)));
				}
				else Position = Lerp(from, to, t);
				break;
			case "moveby": case "moveadd":
				{ Vector3 v = Lerp(from, to, t); transform.Translate(v - last, space); last = v; break; }
			case "rotateby": case "rotateadd":
				{ Vector3 v = Lerp(from, to, t); transform.Rotate(v - last, space); last = v; break; }
			case "scaleto": case "scaleby": case "scaleadd":
				transform.localScale = Lerp(from, to, t); break;
			case "rotateto":
				Euler = Lerp(from, to, t); break;
			case "shakeposition":
				Position = from + (percentage >= 1f ? Vector3.zero : Shake(to, 1f - percentage)); break;
			case "shakerotation":
				transform.eulerAngles = from + (percentage >= 1f ? Vector3.zero : Shake(to, 1f - percentage)); break;
			case "shakescale":
				transform.localScale = from + (percentage >= 1f ? Vector3.zero : Shake(to, 1f - percentage)); break;
			case "punchposition": case "punchrotation":
				{
					Vector3 v = Punch(to, percentage);
					if (method == "position") transform.Translate(v - lastPunch, space); else transform.Rotate(v - lastPunch, space);
					lastPunch = v; break;
				}
			case "punchscale":
				transform.localScale = from + Punch(to, percentage); break;
			case "colorto":
				foreach (Renderer r in renderers) r.material.color = Color.Lerp(fromColor, toColor, t);
				break;
		}
		if (args != null && args.Contains("looktarget") && path == null) LookAtTarget(args["looktarget"]);
	}

	void LookAtTarget(object target)
	{
		// Turns at once with LookAt here, ignoring looktime and axis; iTween turns the object
		// toward looktarget over looktime.
		if (target is Transform tr) transform.LookAt(tr);
		else if (target is Vector3 v) transform.LookAt(v);
	}

	object CurrentValue()
	{
		// Both ends go through Convert.ToSingle, so only numbers can be tweened here; iTween's
		// ValueTo also tweens Vector2, Vector3, Color and Rect values.
		float from = Convert.ToSingle(valueFrom), to = Convert.ToSingle(valueTo);
		return from + (to - from) * Ease(easeType, percentage);
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }

	static Vector3 Shake(Vector3 amount, float strength)
	{
		return new Vector3(UnityEngine.Random.Range(-amount.x * strength, amount.x * strength), UnityEngine.Random.Range(-amount.y * strength, amount.y * strength), UnityEngine.Random.Range(-amount.z * strength, amount.z * strength));
	}

	static Vector3 Punch(Vector3 amount, float t)
	{
		return new Vector3(PunchAxis(amount.x, t), PunchAxis(amount.y, t), PunchAxis(amount.z, t));
	}

	static float PunchAxis(float amplitude, float t)
	{
		if (t <= 0f || t >= 1f) return 0f;
		return amplitude * Mathf.Pow(2f, -10f * t) * Mathf.Sin(t * (2f * Mathf.PI) / 0.3f);
	}

	static float Clerp(float start, float end, float t)
	{
		float diff = Mathf.Repeat(end - start + 180f, 360f) - 180f;
		return start + diff * t;
	}

	// Penner's easing equations over t in [0,1].
	static float Ease(EaseType ease, float t)
	{
		const float c1 = 1.70158f, c2 = c1 * 1.525f;
		switch (ease)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return -t * (t - 2f);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: { float u = t - 1f; return u * u * u + 1f; }
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f + (t - 1f) * (2f * t - 2f) * (2f * t - 2f);
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeOutQuart: { float u = t - 1f; return 1f - u * u * u * u; }
			case EaseType.easeInOutQuart: { if (t < 0.5f) return 8f * t * t * t * t; float u = t - 1f; return 1f - 8f * u * u * u * u; }
			case EaseType.easeInQuint: return t * t * t * t * t;
			case EaseType.easeOutQuint: { float u = t - 1f; return 1f + u * u * u * u * u; }
			case EaseType.easeInOutQuint: { if (t < 0.5f) return 16f * t * t * t * t * t; float u = t - 1f; return 1f + 16f * u * u * u * u * u; }
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
			case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
			case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f) return t;
				return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
			case EaseType.easeInCirc: return 1f - Mathf.Sqrt(1f - t * t);
			case EaseType.easeOutCirc: { float u = t - 1f; return Mathf.Sqrt(1f - u * u); }
			case EaseType.easeInOutCirc:
				return t < 0.5f ? 0.5f * (1f - Mathf.Sqrt(1f - 4f * t * t)) : 0.5f * (Mathf.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f);
			case EaseType.spring: case EaseType.easeSpring:
				return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
			case EaseType.easeInBounce: return 1f - Bounce(1f - t);
			case EaseType.easeOutBounce: return Bounce(t);
			case EaseType.easeInOutBounce: return t < 0.5f ? 0.5f * (1f - Bounce(1f - 2f * t)) : 0.5f * Bounce(2f * t - 1f) + 0.5f;
			case EaseType.easeInBack: return t * t * ((c1 + 1f) * t - c1);
			case EaseType.easeOutBack: { float u = t - 1f; return u * u * ((c1 + 1f) * u + c1) + 1f; }
			case EaseType.easeInOutBack:
				return t < 0.5f ? 2f * t * t * ((c2 + 1f) * 2f * t - c2) : 0.5f * ((2f * t - 2f) * (2f * t - 2f) * ((c2 + 1f) * (2f * t - 2f) + c2) + 2f);
			case EaseType.easeInElastic:
				if (t <= 0f || t >= 1f) return t;
				return -Mathf.Pow(2f, 10f * t - 10f) * Mathf.Sin((10f * t - 10.75f) * (2f * Mathf.PI / 3f));
			case EaseType.easeOutElastic:
				if (t <= 0f || t >= 1f) return t;
				return Mathf.Pow(2f, -10f * t) * Mathf.Sin((10f * t - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
			case EaseType.easeInOutElastic:
				if (t <= 0f || t >= 1f) return t;
				return t < 0.5f
					? -0.5f * Mathf.Pow(2f, 20f * t - 10f) * Mathf.Sin((20f * t - 11.125f) * (2f * Mathf.PI / 4.5f))
					: 0.5f * Mathf.Pow(2f, -20f * t + 10f) * Mathf.Sin((20f * t - 11.125f) * (2f * Mathf.PI / 4.5f)) + 1f;
			case EaseType.punch: return PunchAxis(1f, t);
			default: return t;
		}
	}

	static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1f / d) return n * t * t;
		if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
		t -= 2.625f / d; return n * t * t + 0.984375f;
	}

	// Paths (Catmull-Rom through the nodes).
	static Vector3[] PathPoints(object path, bool local)
	{
		if (path is Transform[] nodes) return Array.ConvertAll(nodes, n => local ? n.localPosition : n.position);
		return (Vector3[])path;
	}

	static Vector3[] ControlPoints(Vector3[] path)
	{
		int n = path.Length;
		Vector3[] pts = new Vector3[n + 2];
		Array.Copy(path, 0, pts, 1, n);
		if (n < 2) { pts[0] = pts[n + 1] = path[0]; return pts; }
		pts[0] = pts[1] + (pts[1] - pts[2]);
		pts[n + 1] = pts[n] + (pts[n] - pts[n - 1]);
		if (pts[1] == pts[n] && n > 2) { pts[0] = pts[n - 1]; pts[n + 1] = pts[2]; }
		return pts;
	}

	static Vector3 Interp(Vector3[] pts, float t)
	{
		int sections = pts.Length - 3;
		if (sections < 1) return pts[1];
		int i = Mathf.Min(Mathf.FloorToInt(Mathf.Clamp01(t) * sections), sections - 1);
		float u = Mathf.Clamp01(t) * sections - i;
		Vector3 a = pts[i], b = pts[i + 1], c = pts[i + 2], d = pts[i + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
	}

	static float PathLength(Vector3[] path)
	{
		Vector3[] pts = ControlPoints(path);
		float length = 0f;
		Vector3 prev = Interp(pts, 0f);
		int steps = path.Length * 20;
		for (int i = 1; i <= steps; i++) { Vector3 p = Interp(pts, (float)i / steps); length += Vector3.Distance(prev, p); prev = p; }
		return length;
	}

	public static Vector3 PointOnPath(Vector3[] path, float percent) { return Interp(ControlPoints(path), percent); }
	public static Vector3 PointOnPath(Transform[] path, float percent) { return PointOnPath(PathPoints(path, false), percent); }
	public static void PutOnPath(GameObject target, Transform[] path, float percent) { target.transform.position = PointOnPath(path, percent); }

	// Move.
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, CleanArgs(args), "move", "to"); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		Vector3 original = local ? target.transform.localPosition : target.transform.position, start = original;
		if (args.Contains("position")) start = args["position"] is Transform t ? t.position : (Vector3)args["position"];
		else
		{
			if (args.Contains("x")) start.x = (float)args["x"];
			if (args.Contains("y")) start.y = (float)args["y"];
			if (args.Contains("z")) start.z = (float)args["z"];
		}
		if (local) target.transform.localPosition = start; else target.transform.position = start;
		args.Remove("x"); args.Remove("y"); args.Remove("z");
		args["position"] = original;
		Launch(target, args, "move", "to");
	}
	public static void MoveFrom(GameObject target, Vector3 position, float time) { MoveFrom(target, Hash("position", position, "time", time)); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, CleanArgs(args), "move", "by"); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, CleanArgs(args), "move", "add"); }
	public static void MoveAdd(GameObject target, Vector3 amount, float time) { MoveAdd(target, Hash("amount", amount, "time", time)); }

	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		float time = (args.Contains("time") ? (float)args["time"] : 1f) * 0.05f;
		Transform tr = target.transform;
		Vector3 current = local ? tr.localPosition : tr.position, goal = current;
		if (args.Contains("position")) goal = args["position"] is Transform t ? t.position : (Vector3)args["position"];
		else
		{
			if (args.Contains("x")) goal.x = (float)args["x"];
			if (args.Contains("y")) goal.y = (float)args["y"];
			if (args.Contains("z")) goal.z = (float)args["z"];
		}
		Vector3 v = Vector3.zero;
		Vector3 next = new Vector3(Mathf.SmoothDamp(current.x, goal.x, ref v.x, time), Mathf.SmoothDamp(current.y, goal.y, ref v.y, time), Mathf.SmoothDamp(current.z, goal.z, ref v.z, time));
		if (local) tr.localPosition = next; else tr.position = next;
		// Turns at once here; iTween's MoveUpdate eases the turn toward looktarget over looktime.
		if (args.Contains("looktarget")) { if (args["looktarget"] is Transform lt) tr.LookAt(lt); else tr.LookAt((Vector3)args["looktarget"]); }
	}

	// Scale.
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, CleanArgs(args), "scale", "to"); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		Vector3 original = target.transform.localScale, start = original;
		if (args.Contains("scale")) start = args["scale"] is Transform t ? t.localScale : (Vector3)args["scale"];
		else
		{
			if (args.Contains("x")) start.x = (float)args["x"];
			if (args.Contains("y")) start.y = (float)args["y"];
			if (args.Contains("z")) start.z = (float)args["z"];
		}
		target.transform.localScale = start;
		args.Remove("x"); args.Remove("y"); args.Remove("z");
		args["scale"] = original;
		Launch(target, args, "scale", "to");
	}
	public static void ScaleFrom(GameObject target, Vector3 scale, float time) { ScaleFrom(target, Hash("scale", scale, "time", time)); }
	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, CleanArgs(args), "scale", "by"); }
	public static void ScaleAdd(GameObject target, Hashtable args) { Launch(target, CleanArgs(args), "scale", "add"); }
	public static void ScaleAdd(GameObject target, Vector3 amount, float time) { ScaleAdd(target, Hash("amount", amount, "time", time)); }

	// Rotate.
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, CleanArgs(args), "rotate", "to"); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void RotateFrom(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		Vector3 original = local ? target.transform.localEulerAngles : target.transform.eulerAngles, start = original;
		if (args.Contains("rotation")) start = args["rotation"] is Transform t ? t.eulerAngles : (Vector3)args["rotation"];
		else
		{
			if (args.Contains("x")) start.x = (float)args["x"];
			if (args.Contains("y")) start.y = (float)args["y"];
			if (args.Contains("z")) start.z = (float)args["z"];
		}
		if (local) target.transform.localEulerAngles = start; else target.transform.eulerAngles = start;
		args.Remove("x"); args.Remove("y"); args.Remove("z");
		args["rotation"] = original;
		Launch(target, args, "rotate", "to");
	}
	public static void RotateFrom(GameObject target, Vector3 rotation, float time) { RotateFrom(target, Hash("rotation", rotation, "time", time)); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, CleanArgs(args), "rotate", "by"); }
	public static void RotateBy(GameObject target, Vector3 amount, float time) { RotateBy(target, Hash("amount", amount, "time", time)); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, CleanArgs(args), "rotate", "add"); }
	public static void RotateAdd(GameObject target, Vector3 amount, float time) { RotateAdd(target, Hash("amount", amount, "time", time)); }

	public static void RotateUpdate(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		float time = (args.Contains("time") ? (float)args["time"] : 1f) * 0.05f;
		Transform tr = target.transform;
		Vector3 current = local ? tr.localEulerAngles : tr.eulerAngles, goal = current;
		if (args.Contains("rotation")) goal = args["rotation"] is Transform t ? t.eulerAngles : (Vector3)args["rotation"];
		else
		{
			if (args.Contains("x")) goal.x = (float)args["x"];
			if (args.Contains("y")) goal.y = (float)args["y"];
			if (args.Contains("z")) goal.z = (float)args["z"];
		}
		Vector3 v = Vector3.zero;
		Vector3 next = new Vector3(Mathf.SmoothDamp(current.x, Clerp(current.x, goal.x, 1f), ref v.x, time), Mathf.SmoothDamp(current.y, Clerp(current.y, goal.y, 1f), ref v.y, time), Mathf.SmoothDamp(current.z, Clerp(current.z, goal.z, 1f), ref v.z, time));
		if (local) tr.localEulerAngles = next; else tr.eulerAngles = next;
	}

	public static void LookTo(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		Transform tr = target.transform;
		Vector3 saved = tr.eulerAngles;
		if (args["looktarget"] is Transform lt) tr.LookAt(lt); else tr.LookAt((Vector3)args["looktarget"]);
		Vector3 goal = tr.eulerAngles;
		tr.eulerAngles = saved;
		if (args.Contains("axis"))
		{
			string axis = (string)args["axis"];
			if (axis != "x") goal.x = saved.x;
			if (axis != "y") goal.y = saved.y;
			if (axis != "z") goal.z = saved.z;
		}
		args.Remove("looktarget");
		args["rotation"] = goal;
		Launch(target, args, "rotate", "to");
	}
	public static void LookTo(GameObject target, Vector3 looktarget, float time) { LookTo(target, Hash("looktarget", looktarget, "time", time)); }

	// Color, fade and values.
	public static void ColorTo(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		if (!args.Contains("includechildren") || (bool)args["includechildren"])
			foreach (Transform child in target.transform)
			{
				Hashtable childArgs = (Hashtable)args.Clone();
				childArgs["ischild"] = true;
				ColorTo(child.gameObject, childArgs);
			}
		Launch(target, args, "color", "to");
	}
	public static void FadeTo(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		if (args.Contains("amount")) args["a"] = args["amount"];
		if (args.Contains("alpha")) args["a"] = args["alpha"];
		ColorTo(target, args);
	}
	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, CleanArgs(args), "value", "to"); }

	public static GameObject CameraFadeAdd()
	{
		// Only an empty GameObject here, so nothing covers the screen; iTween's CameraFadeAdd
		// builds a full-screen texture, black by default.
		if (cameraFade == null) cameraFade = new GameObject("iTween Camera Fade");
		return cameraFade;
	}
	public static void CameraFadeFrom(Hashtable args)
	{
		// Returns without a word when CameraFadeAdd has not run; iTween logs an error in that
		// case.
		if (cameraFade == null) return;
		args = CleanArgs(args);
		Launch(cameraFade, args, "color", "to");
	}

	// Shake and punch.
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Linear(args), "shake", "position"); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, Linear(args), "shake", "rotation"); }
	public static void ShakeRotation(GameObject target, Vector3 amount, float time) { ShakeRotation(target, Hash("amount", amount, "time", time)); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, Linear(args), "shake", "scale"); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, Linear(args), "punch", "position"); }
	public static void PunchPosition(GameObject target, Vector3 amount, float time) { PunchPosition(target, Hash("amount", amount, "time", time)); }
	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, Linear(args), "punch", "rotation"); }
	public static void PunchRotation(GameObject target, Vector3 amount, float time) { PunchRotation(target, Hash("amount", amount, "time", time)); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, Linear(args), "punch", "scale"); }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { PunchScale(target, Hash("amount", amount, "time", time)); }

	static Hashtable Linear(Hashtable args)
	{
		args = CleanArgs(args);
		args["easetype"] = EaseType.linear;
		return args;
	}

	// Control.
	static iTween[] On(GameObject target) { return Array.FindAll(target.GetComponents<iTween>(), item => item.args != null); }

	static iTween[] Live()
	{
		tweens.RemoveAll(item => item == null);
		return tweens.ToArray();
	}

	public static void Stop(GameObject target) { foreach (iTween item in On(target)) item.Dispose(); }
	public static void Stop(GameObject target, string type) { foreach (iTween item in On(target)) if (item.IsType(type)) item.Dispose(); }
	public static void StopByName(GameObject target, string name) { foreach (iTween item in On(target)) if (item._name == name) item.Dispose(); }

	public static void Pause() { foreach (iTween item in Live()) item.isPaused = true; }
	public static void Pause(GameObject target) { foreach (iTween item in On(target)) item.isPaused = true; }
	public static void Resume() { foreach (iTween item in Live()) item.isPaused = false; }
	public static void Resume(GameObject target) { foreach (iTween item in On(target)) item.isPaused = false; }

	public static int Count() { return Live().Length; }
	public static int Count(GameObject target, string type) { return Array.FindAll(On(target), item => item.IsType(type)).Length; }

	// A type names the tween's kind, or its kind and method ("scale", "scaleto").
	bool IsType(string type) { return (this.type + method).StartsWith(type, StringComparison.OrdinalIgnoreCase); }

	// A copy made by Instantiate carries the arguments but is no tween of its own.
	void Awake() { if (args != null && !tweens.Contains(this)) Destroy(this); }

	void OnDestroy() { tweens.Remove(this); }
}
