// Stand-in for NGUI 2.x: the controls (UIImageButton, UICheckbox, UISlider, UIDragCamera,
// UIDraggableCamera), written from the game's calls. Clicks arrive as the OnClick message the host sends.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	bool mEnabled = true;

	public bool isEnabled { get { return mEnabled; } set { mEnabled = value; UpdateImage(); } }

	void Awake () { if (target == null) target = GetComponentInChildren<UISprite>(); }
	void Start () { UpdateImage(); }

	void UpdateImage () { Show(mEnabled ? normalSprite : disabledSprite); }

	void Show (string sprite)
	{
		if (target == null) target = GetComponentInChildren<UISprite>();
		if (target != null && !string.IsNullOrEmpty(sprite)) { target.spriteName = sprite; target.MarkAsChanged(); }
	}

	void OnHover (bool isOver) { if (mEnabled) Show(isOver ? hoverSprite : normalSprite); }
	void OnPress (bool pressed) { if (mEnabled) Show(pressed ? pressedSprite : normalSprite); }
}

public class UICheckbox : MonoBehaviour
{
	public UISprite checkSprite;            // shown (alpha 1) while checked
	public Transform radioButtonRoot;       // if set: one checked box among its children, and a click cannot uncheck
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool mChecked = true;

	public bool isChecked { get { return mChecked; } set { Set(value); } }

	void Start () { UpdateSprite(mChecked); }

	void OnClick () { if (enabled && !(radioButtonRoot != null && isChecked)) isChecked = !isChecked; }

	void Set (bool state)
	{
		if (mChecked == state) return;
		mChecked = state;
		UpdateSprite(state);
		if (state && radioButtonRoot != null)
			foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>())
				if (other != this) other.isChecked = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}

	void UpdateSprite (bool state) { if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f; }
}

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;        // this object when none is set
	public string functionName = "OnSliderChange";
	float mValue = 1f;

	// Changes below this are float noise from a value read back, not a move.
	const float Noise = 1e-5f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (Mathf.Abs(v - mValue) <= Noise) return;
			mValue = v;
			GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
			if (!string.IsNullOrEmpty(functionName))
				receiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = Vector2.one;

	// Moves the camera against the drag, so the content follows the finger.
	public void Drag (Vector2 delta)
	{
		transform.localPosition -= new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
	}

	// No bounds are known here: nothing to pull back.
	public bool ConstrainToBounds (bool immediate) { return false; }
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	void OnDrag (Vector2 delta) { if (enabled && draggableCamera != null) draggableCamera.Drag(delta); }
}
