// Stand-in for the WebMediator web-view plug-in: records what the scripts ask of the web view.
public static class WebMediator
{
	public static bool Installed, Visible;
	public static string Url = "";
	public static int MarginLeft, MarginTop, MarginRight, MarginBottom;

	public static void Install() { Installed = true; }
	public static void LoadUrl(string url) { Url = url; UnityEngine.Debug.Log("WebMediator: load " + url); }
	public static void SetMargin(int left, int top, int right, int bottom)
	{
		MarginLeft = left; MarginTop = top; MarginRight = right; MarginBottom = bottom;
	}
	public static void Show() { Visible = true; UnityEngine.Debug.Log("WebMediator: shown"); }
	public static void Hide() { Visible = false; UnityEngine.Debug.Log("WebMediator: hidden"); }
}
