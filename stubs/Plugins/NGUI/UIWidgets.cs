// Stand-in for NGUI 2.x: the widgets (UIWidget, UILabel, UISprite, UISlicedSprite, UITexture) and UIPanel,
// written from the game's calls. Nothing is drawn; each widget holds the state the scripts set and read.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }

	// Nothing is drawn, so there is no geometry to rebuild.
	public void MarkAsChanged () { }
}

public class UILabel : UIWidget
{
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }

	public string spriteName;
	Type mType = Type.Simple;
	float mFill = 1f;

	public virtual Type type { get { return mType; } set { mType = value; } }
	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UITexture : UIWidget
{
	public Material material;
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	float mAlpha = 1f;
	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}
