// Stand-in for the NGUI widgets the scripts use: labels, sprites, buttons, the scroll view, the
// tweens and EventDelegate. Nothing is drawn; a tap is the host's OnClick message, and a tween only
// keeps time (TweenScale also sets the scale).
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate {
	public delegate void Callback ();

	Callback callback;

	public EventDelegate (Callback callback) {
		this.callback = callback;
	}

	public static void Add (List<EventDelegate> list, Callback callback) {
		if (!list.Exists(e => e.callback == callback)) {
			list.Add(new EventDelegate(callback));
		}
	}

	public static void Remove (List<EventDelegate> list, Callback callback) {
		list.RemoveAll(e => e.callback == callback);
	}

	public static void Execute (List<EventDelegate> list) {
		foreach (EventDelegate e in list.ToArray()) {
			e.callback();
		}
	}
}

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UIButton : MonoBehaviour {
	public string normalSprite;
	public Color defaultColor = new Color(1, 1, 1, 1);
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick () {
		EventDelegate.Execute(onClick);
	}
}

public class UIScrollView : MonoBehaviour {
	public void MoveRelative (Vector3 relative) {
		transform.localPosition = transform.localPosition + relative;
	}
}

/// <summary>
/// Enabled means playing, forward or back, while its object is active; at its end it stops and
/// runs onFinished from a copy of the list.
/// </summary>
public class UITweener : MonoBehaviour {
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	int direction = 1;

	public void PlayForward () {
		direction = 1;
		enabled = true;
	}

	public void PlayReverse () {
		direction = -1;
		enabled = true;
	}

	void Update () {
		factor += duration > 0 ? direction * Time.deltaTime / duration : direction;
		bool done = direction > 0 ? factor >= 1 : factor <= 0;
		factor = Mathf.Lerp(0, 1, factor);
		OnUpdate(factor);
		if (done) {
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected virtual void OnUpdate (float factor) {
	}
}

public class TweenAlpha : UITweener {
}

public class TweenPosition : UITweener {
}

public class TweenTransform : UITweener {
}

public class TweenScale : UITweener {
	public Vector3 from = new Vector3(1, 1, 1);
	public Vector3 to = new Vector3(1, 1, 1);

	protected override void OnUpdate (float factor) {
		transform.localScale = from + (to - from) * factor;
	}
}
