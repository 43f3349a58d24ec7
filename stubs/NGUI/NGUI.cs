// Stand-in for the NGUI UI library: the widgets hold what the game's scripts set, nothing is
// drawn, and of the tweens only TweenPosition moves its object.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = new Color(1, 1, 1);
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
	public Color color = new Color(1, 1, 1);
	public int width = 100;
	public int height = 100;
	public int depth;
}

public class UIButton : MonoBehaviour {
	public Color defaultColor = new Color(1, 1, 1);
	public string normalSprite = "";
}

public class UIGrid : MonoBehaviour { }

// Tweens are added idle; enabling one plays it.
public class UITweener : MonoBehaviour {
	public float duration = 1f;
	public UITweener() { enabled = false; }
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;
	float factor;

	public void SetEndToCurrentValue() { to = transform.position; }

	public void PlayForward() {
		factor = 0;
		enabled = true;
	}

	void Update() {
		factor += Time.deltaTime / duration;
		if (factor >= 1) {
			factor = 1;
			enabled = false;
		}
		transform.position = from + (to - from) * factor;
	}
}

public class TweenRotation : UITweener { }

public class TweenScale : UITweener { }

// The text shows whole at once: there is no renderer to type it out.
public class TypewriterEffect : MonoBehaviour {
	public void Finish() { }
	public void ResetToBeginning() { }
}
