// Stands in for iTween, the tween library the scripts animate objects with. Written from how the
// scripts call it: each call adds one iTween component to the target, which animates position,
// scale, euler angles or material colour in scaled time (Update with Time.deltaTime), after "delay",
// over "time". All ease curves are linear.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInSine, easeInOutSine, easeInCubic, easeOutExpo, easeInBack, easeOutBack, easeInOutBack }
	public enum LoopType { none, loop, pingPong }

	// A newer tween of the same kind on an object stops the one running there.
	private enum Kind { Move, Scale, Rotate, Color }

	private Kind kind;
	private string method;
	private Hashtable args;
	private float delay;
	private float time;
	private float elapsed;
	private bool isLocal;
	private LoopType loopType;
	private bool started;
	private bool stopped;
	private bool captured;

	// Move, scale and rotate: the start value, any path points, then the end value.
	private Vector3[] points;
	// ShakeScale: the largest jitter on each axis.
	private Vector3 shake;
	// Colour and fade: the renderers of the object and its children, with their start and end colours.
	private Renderer[] renderers;
	private Color[] fromColors;
	private Color[] toColors;

	public static Hashtable Hash(params object[] args){
		Hashtable table = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2){
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args){ Launch(target, Kind.Move, "MoveTo", args); }
	public static void MoveFrom(GameObject target, Hashtable args){ Launch(target, Kind.Move, "MoveFrom", args); }
	public static void MoveAdd(GameObject target, Hashtable args){ Launch(target, Kind.Move, "MoveAdd", args); }
	public static void MoveBy(GameObject target, Hashtable args){ Launch(target, Kind.Move, "MoveBy", args); }

	public static void ScaleTo(GameObject target, Hashtable args){ Launch(target, Kind.Scale, "ScaleTo", args); }
	public static void ScaleFrom(GameObject target, Hashtable args){ Launch(target, Kind.Scale, "ScaleFrom", args); }
	public static void ScaleAdd(GameObject target, Hashtable args){ Launch(target, Kind.Scale, "ScaleAdd", args); }
	public static void ScaleBy(GameObject target, Hashtable args){ Launch(target, Kind.Scale, "ScaleBy", args); }

	public static void RotateTo(GameObject target, Hashtable args){ Launch(target, Kind.Rotate, "RotateTo", args); }
	public static void RotateAdd(GameObject target, Hashtable args){ Launch(target, Kind.Rotate, "RotateAdd", args); }
	public static void RotateBy(GameObject target, Hashtable args){ Launch(target, Kind.Rotate, "RotateBy", args); }

	public static void FadeTo(GameObject target, Hashtable args){ Launch(target, Kind.Color, "FadeTo", args); }
	public static void FadeTo(GameObject target, float alpha, float time){ FadeTo(target, Hash("alpha", alpha, "time", time)); }
	public static void FadeFrom(GameObject target, Hashtable args){ Launch(target, Kind.Color, "FadeFrom", args); }
	public static void FadeFrom(GameObject target, float alpha, float time){ FadeFrom(target, Hash("alpha", alpha, "time", time)); }
	public static void ColorTo(GameObject target, Hashtable args){ Launch(target, Kind.Color, "ColorTo", args); }

	/// <summary>
	/// The scale jitters by up to amount on each axis, less and less, and ends at the original scale.
	/// </summary>
	public static void ShakeScale(GameObject target, Vector3 amount, float time){
		Launch(target, Kind.Scale, "ShakeScale", Hash("amount", amount, "time", time));
	}

	/// <summary>
	/// Ends every tween on the object at once, without callbacks.
	/// </summary>
	public static void Stop(GameObject target){
		if(target == null){
			return;
		}
		foreach(iTween tween in target.GetComponents<iTween>()){
			tween.Kill();
		}
	}

	/// <summary>
	/// The tweens on the object that are running or waiting for their delay.
	/// </summary>
	public static int Count(GameObject target){
		int count = 0;
		if(target == null){
			return count;
		}
		foreach(iTween tween in target.GetComponents<iTween>()){
			if(!tween.stopped){
				count++;
			}
		}
		return count;
	}

	private static void Launch(GameObject target, Kind kind, string method, Hashtable args){
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.method = method;
		// Keys are matched in lower case, so "isLocal" and "islocal" are the same key.
		tween.args = new Hashtable();
		foreach(DictionaryEntry entry in args){
			tween.args[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
		}
		tween.delay = tween.Number("delay", 0);
		tween.time = tween.Number("time", 1);
		// MoveBy always works on the world position, offset in the object's own axes.
		tween.isLocal = method != "MoveBy" && tween.Flag("islocal", false);
		object loop = tween.args["looptype"];
		if(loop is LoopType){
			tween.loopType = (LoopType)loop;
		}

		// A From tween takes its values at the call, jumps to the given value and animates back.
		if(method.EndsWith("From")){
			tween.Capture();
			if(kind == Kind.Color){
				Color[] swap = tween.fromColors;
				tween.fromColors = tween.toColors;
				tween.toColors = swap;
			} else {
				System.Array.Reverse(tween.points);
			}
			tween.Apply(0);
		}
	}

	void Update(){
		if(stopped){
			return;
		}
		float dt = Time.deltaTime;
		if(!started){
			delay -= dt;
			if(delay > 0.00001f){
				return;
			}
			// The part of this frame after the delay already counts.
			dt = delay < 0 ? -delay : 0;
			Begin();
		}

		elapsed += dt;
		bool done = time <= 0 || elapsed + 0.00001f >= time;
		float p = time > 0 ? elapsed / time : 1;
		if(loopType == LoopType.loop){
			p = time > 0 ? p % 1 : 1;
		} else if(loopType == LoopType.pingPong){
			p = p % 2;
			if(p > 1){
				p = 2 - p;
			}
		} else if(done){
			p = 1;
		}
		Apply(p);
		Send("onupdate");

		// Loops never complete; a callback may have stopped this tween.
		if(loopType == LoopType.none && done && !stopped){
			Kill();
			Send("oncomplete");
		}
	}

	private void Begin(){
		started = true;
		foreach(iTween other in GetComponents<iTween>()){
			if(other != this && other.started && !other.stopped && other.kind == kind){
				other.Kill();
			}
		}
		if(!captured){
			Capture();
		}
	}

	private void Kill(){
		if(!stopped){
			stopped = true;
			Destroy(this);
		}
	}

	/// <summary>
	/// Takes the start value from the object and works out the end value from the arguments.
	/// </summary>
	private void Capture(){
		captured = true;
		if(kind == Kind.Color){
			CaptureColors();
			return;
		}
		Vector3 start = Read(transform);
		Vector3 amount = args["amount"] is Vector3 ? (Vector3)args["amount"] : Vector3.zero;
		Vector3 end = start;
		switch(method){
		case "MoveTo":
		case "MoveFrom":
			if(args["path"] != null){
				points = PathPoints(start);
			} else {
				end = Target("position", start);
			}
			break;
		case "ScaleTo":
		case "ScaleFrom":
			end = Target("scale", start);
			break;
		case "RotateTo":
			end = Target("rotation", start);
			// The shorter way round on each axis: the start moves by whole turns, the end stays exact.
			start = new Vector3(Nearest(end.x, start.x), Nearest(end.y, start.y), Nearest(end.z, start.z));
			break;
		case "MoveAdd":
		case "ScaleAdd":
		case "RotateAdd":
			end = start + amount;
			break;
		case "MoveBy":
			end = start + transform.rotation * amount;
			break;
		case "ScaleBy":
			end = new Vector3(start.x * amount.x, start.y * amount.y, start.z * amount.z);
			break;
		case "RotateBy":
			end = start + amount * 360f;
			break;
		case "ShakeScale":
			shake = amount;
			break;
		}
		if(points == null){
			points = new Vector3[] { start, end };
		}
		if(kind == Kind.Move && args["speed"] != null && Number("speed", 0) > 0){
			time = Length() / Number("speed", 0);
		}
	}

	private void CaptureColors(){
		List<Renderer> list = new List<Renderer>();
		CollectRenderers(transform, list);
		renderers = list.ToArray();
		fromColors = new Color[renderers.Length];
		toColors = new Color[renderers.Length];
		for(int i = 0; i < renderers.Length; i++){
			Color color = renderers[i].material.color;
			fromColors[i] = color;
			if(method == "ColorTo"){
				if(args["color"] is Color){
					color = (Color)args["color"];
				}
			} else {
				color.a = Number(args["alpha"] != null ? "alpha" : "amount", color.a);
			}
			toColors[i] = color;
		}
	}

	// Inactive children are faded too, so they show the final colour when activated.
	private static void CollectRenderers(Transform t, List<Renderer> list){
		Renderer r = t.gameObject.renderer;
		if(r != null){
			list.Add(r);
		}
		foreach(Transform child in t){
			CollectRenderers(child, list);
		}
	}

	private Vector3[] PathPoints(Vector3 start){
		List<Vector3> list = new List<Vector3>();
		object path = args["path"];
		// By default the object first moves from where it is to the path's first point.
		if(Flag("movetopath", true)){
			list.Add(start);
		}
		if(path is Vector3[]){
			list.AddRange((Vector3[])path);
		} else if(path is Transform[]){
			foreach(Transform t in (Transform[])path){
				list.Add(Read(t));
			}
		}
		while(list.Count < 2){
			list.Add(list.Count == 0 ? start : list[0]);
		}
		return list.ToArray();
	}

	/// <summary>
	/// The value of key (a Vector3 or a Transform), else start, with "x" and "y" replacing single axes.
	/// </summary>
	private Vector3 Target(string key, Vector3 start){
		object value = args[key];
		Vector3 end = start;
		if(value is Vector3){
			end = (Vector3)value;
		} else if(value is Transform){
			end = Read((Transform)value);
		}
		if(args["x"] != null){
			end.x = Number("x", 0);
		}
		if(args["y"] != null){
			end.y = Number("y", 0);
		}
		return end;
	}

	private Vector3 Read(Transform t){
		switch(kind){
		case Kind.Move:
			return isLocal ? t.localPosition : t.position;
		case Kind.Rotate:
			return isLocal ? t.localEulerAngles : t.eulerAngles;
		default:
			return t.localScale;
		}
	}

	private void Write(Vector3 value){
		switch(kind){
		case Kind.Move:
			if(isLocal){
				transform.localPosition = value;
			} else {
				transform.position = value;
			}
			break;
		case Kind.Rotate:
			if(isLocal){
				transform.localEulerAngles = value;
			} else {
				transform.eulerAngles = value;
			}
			break;
		default:
			transform.localScale = value;
			break;
		}
	}

	/// <summary>
	/// Sets the object to the tween's value at p (0 start, 1 end); 1 gives the exact end value.
	/// </summary>
	private void Apply(float p){
		if(kind == Kind.Color){
			for(int i = 0; i < renderers.Length; i++){
				if(renderers[i] != null){
					renderers[i].material.color = p >= 1 ? toColors[i] : Color.Lerp(fromColors[i], toColors[i], p);
				}
			}
			return;
		}
		if(method == "ShakeScale"){
			Vector3 jitter = Vector3.zero;
			if(p < 1){
				jitter = new Vector3(Jitter(shake.x), Jitter(shake.y), Jitter(shake.z)) * (1 - p);
			}
			Write(points[0] + jitter);
			return;
		}
		Write(At(p));
	}

	// Along the points, piecewise linear, at an even speed.
	private Vector3 At(float p){
		int last = points.Length - 1;
		if(p >= 1){
			return points[last];
		}
		if(last == 1){
			return Vector3.Lerp(points[0], points[1], p);
		}
		float d = p * Length();
		for(int i = 0; i < last; i++){
			float segment = Vector3.Distance(points[i], points[i + 1]);
			if(d <= segment){
				return segment > 0 ? Vector3.Lerp(points[i], points[i + 1], d / segment) : points[i + 1];
			}
			d -= segment;
		}
		return points[last];
	}

	private float Length(){
		float length = 0;
		for(int i = 0; i + 1 < points.Length; i++){
			length += Vector3.Distance(points[i], points[i + 1]);
		}
		return length;
	}

	private void Send(string key){
		string message = args[key] as string;
		if(message == null){
			return;
		}
		object targetArg = args[key + "target"];
		GameObject target = targetArg == null ? gameObject : targetArg as GameObject;
		if(target == null){
			return;
		}
		object param = args[key + "params"];
		if(param == null){
			target.SendMessage(message);
		} else {
			target.SendMessage(message, param);
		}
	}

	private float Number(string key, float fallback){
		object value = args[key];
		return value == null ? fallback : System.Convert.ToSingle(value);
	}

	private bool Flag(string key, bool fallback){
		object value = args[key];
		return value is bool ? (bool)value : fallback;
	}

	// The angle, moved by whole turns to within 180 degrees of near.
	private static float Nearest(float near, float angle){
		float d = (angle - near) % 360f;
		if(d > 180f){
			d -= 360f;
		} else if(d < -180f){
			d += 360f;
		}
		return near + d;
	}

	private static float Jitter(float amount){
		amount = Mathf.Abs(amount);
		return UnityEngine.Random.Range(-amount, amount);
	}
}
