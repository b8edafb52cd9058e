// The player: the host's part. Loads the first scene, fills every scene from DIR/<Scene>.txt,
// runs typed commands (see ../shared/DESIGN.md) and ticks frames; the game's log goes to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// While null, include finds no file and each scene stays as Unity loaded it.
	/// </summary>
	public static string ScenesDir;
	// Prefabs made by this load's scene file, and those of earlier loads: these stay assets, but a new load's
	// scene file builds its own objects, as a Unity scene does, so lookups pass them by.
	static readonly HashSet<GameObject> Prefabs = new HashSet<GameObject>(), EarlierPrefabs = new HashSet<GameObject>();

	/// <summary>
	/// Arguments are [--scenes DIR] [first scene]: --scenes s Menu sets ScenesDir to s and loads
	/// Menu, and with no scene named LoadingToMenu loads. Each input line then runs as a command
	/// until input ends.
	/// </summary>
	public static void Main(string[] args)
	{
		int i = 0;
		if (args.Length > 1 && args[0] == "--scenes") { ScenesDir = args[1]; i = 2; }
		Start(i < args.Length ? args[i] : "LoadingToMenu");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start(string firstScene)
	{
		// The hook is set before the first load so that scene is filled too. Each load first moves
		// the previous load's prefabs into EarlierPrefabs, so the scene file's lookups skip them
		// yet still see the prefabs it makes itself.
		EngineHost.SceneLoading = scene =>
		{
			EarlierPrefabs.UnionWith(Prefabs);
			Prefabs.Clear();
			Run("include " + scene);
		};
		EngineHost.LoadScene(firstScene);
	}

	/// <summary>
	/// A blank line, or one whose first word starts with #, does nothing. Any exception becomes one
	/// error line, so a failing command stops neither the input loop nor the rest of an included
	/// file, whose lines each come through here.
	/// </summary>
	public static void Run(string line)
	{
		string[] w = Word.Matches(line).Select(m => m.Value.Trim('"')).ToArray();
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		try
		{
			switch (w[0])
			{
				// Reuses the object at the path or makes it with its missing parents, then adds
				// one component per listed type, even on an object that already exists.
				case "new":
					GameObject go = Make(w[1]);
					foreach (string t in w.Skip(2)) go.AddComponent(TypeOf(t));
					break;
				// The value is the line from the fourth word on: set Menu/Title UILabel.text Hello
				// world sets Hello world.
				case "set": { var m = Member(w[1], w[2]); m.Set(Conv(Rest(line, 3), m.Type)); break; }
				case "get": { var m = Member(w[1], w[2]); Console.WriteLine(w[1] + " " + w[2] + " = " + Text(m.Get())); break; }
				case "prefab": { GameObject p = Find(w[1]); EngineHost.MakePrefab(p); Prefabs.Add(p); break; }
				case "include": // runs a scene file (a scene file may run another)
					string file = ScenesDir == null ? null : Path.Combine(ScenesDir, w[1] + ".txt");
					if (file != null && File.Exists(file)) foreach (string l in File.ReadAllLines(file)) Run(l);
					break;
				// As with a tap, nothing reaches an object inactive in the hierarchy or one with a
				// disabled UIImageButton.
				case "click":
					GameObject b = Find(w[1]);
					UIImageButton ib = b.GetComponent<UIImageButton>();
					if (!b.activeInHierarchy || (ib != null && !ib.isEnabled)) Console.WriteLine("not clickable: " + w[1]);
					else b.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					break;
				case "send":
					// A fourth word starts one argument, the rest of the line: 3@25 stays text,
					// int:5 becomes the number 5.
					if (w.Length > 3) Find(w[1]).SendMessage(w[2], Arg(Rest(line, 3)), SendMessageOptions.DontRequireReceiver);
					else Find(w[1]).SendMessage(w[2], SendMessageOptions.DontRequireReceiver);
					break;
				case "call":
					// Takes the static method of that name with the most parameters not above the
					// words given (a parameterless one only when no words follow); the last
					// parameter gets the rest of the line. call GrowthManagerKit.AddCoins 50
					// passes the int 50. With no match First throws, which Run reports.
					int dot = w[1].LastIndexOf('.');
					MethodInfo mi = TypeOf(w[1].Substring(0, dot)).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
						.Where(x => x.Name == w[1].Substring(dot + 1) && x.GetParameters().Length <= w.Length - 2 && (x.GetParameters().Length > 0 || w.Length == 2))
						.OrderByDescending(x => x.GetParameters().Length).First();
					ParameterInfo[] ps = mi.GetParameters();
					object r = mi.Invoke(null, ps.Select((p, k) => Conv(k == ps.Length - 1 ? Rest(line, k + 2) : w[k + 2], p.ParameterType)).ToArray());
					if (mi.ReturnType != typeof(void)) Console.WriteLine(w[1] + " = " + Text(r));
					break;
				case "tick": EngineHost.Tick(w.Length > 1 ? int.Parse(w[1]) : 1); break;
				case "wait": EngineHost.Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "show":
					foreach (GameObject root in w.Length > 1 ? new[] { Find(w[1]) } : Roots()) Show(root.transform, "");
					break;
				case "prefs": Console.Write(File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"))); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e)
		{
			// Invoke wraps a called method's exception in TargetInvocationException, so the inner
			// one gives the message.
			Console.WriteLine("error: " + line.Trim() + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
	}

	// Words are split at spaces; "a path with spaces" is one word.
	static readonly Regex Word = new Regex("\"[^\"]*\"|\\S+");

	/// <summary>
	/// Returns the line from word number words (counted from 0) on, trimmed; quotes go only when
	/// the remainder is one quoted text, so "Hi there" gives Hi there but "a" b stays as written.
	/// </summary>
	static string Rest(string line, int words)
	{
		string s = line.Substring(Word.Matches(line)[words].Index).Trim();
		return s.Length > 1 && s[0] == '"' && s.IndexOf('"', 1) == s.Length - 1 ? s.Substring(1, s.Length - 2) : s;
	}

	// A message argument is text, or a whole number when written int:N (e.g. a hit's damage).
	static object Arg(string v) { return v.StartsWith("int:") ? (object)int.Parse(v.Substring(4)) : v; }

	/// <summary>
	/// Top-level objects, inactive ones and assets included, less the prefabs of earlier loads,
	/// ordered by name.
	/// </summary>
	static IEnumerable<GameObject> Roots()
	{
		return Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().Where(g => g.transform.parent == null && !EarlierPrefabs.Contains(g)).OrderBy(g => g.name);
	}

	public static GameObject Find(string path)
	{
		GameObject go = TryFind(path);
		if (go == null) throw new Exception("no object " + path);
		return go;
	}

	/// <summary>
	/// The first segment names a root and the rest is searched below it; roots sharing a name are
	/// tried in turn and the first one holding the rest of the path wins.
	/// </summary>
	static GameObject TryFind(string path)
	{
		string[] parts = path.Split('/');
		foreach (GameObject root in Roots().Where(g => g.name == parts[0]))
		{
			Transform t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
			if (t != null) return t.gameObject;
		}
		return null;
	}

	/// <summary>
	/// For A/B/C with only A present, C is made, then Make(A/B) makes B under A, and C goes under
	/// B.
	/// </summary>
	static GameObject Make(string path)
	{
		GameObject go = TryFind(path);
		if (go != null) return go;
		int slash = path.LastIndexOf('/');
		go = new GameObject(path.Substring(slash + 1));
		if (slash > 0) go.transform.parent = Make(path.Substring(0, slash)).transform;
		return go;
	}

	/// <summary>
	/// A nested type may be written with a dot, as CNRConnectMenu.RoomEntry; a short name takes the
	/// first match found.
	/// </summary>
	public static Type TypeOf(string name)
	{
		Type t = new[] { typeof(Player).Assembly, typeof(GameObject).Assembly, typeof(UILabel).Assembly }
			.SelectMany(a => a.GetTypes()).FirstOrDefault(x => x.FullName.Replace('+', '.') == name || x.Name == name);
		if (t == null) throw new Exception("no type " + name);
		return t;
	}

	class Slot { public Type Type; public Func<object> Get; public Action<object> Set; }

	/// <summary>
	/// GameObject means the object itself, any other type its component. With more dots and no
	/// UnityEngine. prefix, the text before the last dot resolves first and owns the member:
	/// CRPlayer.m_Info.mHp reads mHp of the player's m_Info.
	/// </summary>
	static Slot Member(string path, string typeDotMember)
	{
		int dot = typeDotMember.LastIndexOf('.');
		string name = typeDotMember.Substring(dot + 1);
		Type type = dot > typeDotMember.IndexOf('.') && !typeDotMember.StartsWith("UnityEngine.") ? null : TypeOf(typeDotMember.Substring(0, dot));
		// Type.field.member: a member of the object a field holds
		object owner = type == null ? Member(path, typeDotMember.Substring(0, dot)).Get() : type == typeof(GameObject) ? Find(path) : (object)Find(path).GetComponent(type);
		type = type ?? owner.GetType();
		if (owner == null) throw new Exception(path + " has no " + type.Name);
		const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		// Private members of a base class are not found from a derived type, hence the walk up; at
		// each level a field wins over a property.
		for (Type t = type; t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, all);
			if (f != null) return new Slot { Type = f.FieldType, Get = () => f.GetValue(owner), Set = v => f.SetValue(owner, v) };
			PropertyInfo p = t.GetProperty(name, all);
			if (p != null) return new Slot { Type = p.PropertyType, Get = () => p.GetValue(owner), Set = v => p.SetValue(owner, v) };
		}
		throw new Exception(type.Name + " has no " + name);
	}

	static object Conv(string v, Type t)
	{
		if (v.StartsWith("@"))
		{
			string[] pc = v.Substring(1).Split(':');
			GameObject go = Find(pc[0]);
			if (pc.Length > 1) return go.GetComponent(TypeOf(pc[1]));
			return t == typeof(GameObject) || t == typeof(object) || t == typeof(UnityEngine.Object) ? go : (object)go.GetComponent(t);
		}
		if (v.StartsWith("[") && v.EndsWith("]"))
		{
			string[] items = v.Substring(1, v.Length - 2).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
			if (t == typeof(Vector3)) return new Vector3(F(items[0]), F(items[1]), F(items[2]));
			if (t == typeof(Vector2)) return new Vector2(F(items[0]), F(items[1]));
			if (t == typeof(Color)) return new Color(F(items[0]), F(items[1]), F(items[2]), items.Length > 3 ? F(items[3]) : 1f);
			Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
			Array a = Array.CreateInstance(e, items.Length);
			for (int k = 0; k < items.Length; k++) a.SetValue(Conv(items[k], e), k);
			if (t.IsArray) return a;
			IList list = (IList)Activator.CreateInstance(t);
			foreach (object o in a) list.Add(o);
			return list;
		}
		// A text for an asset (clip, material, texture...): a blank placeholder of that name, as missing art is.
		if (typeof(Texture).IsAssignableFrom(t)) return new Texture2D(8, 8) { name = v };
		if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
		{ var asset = (UnityEngine.Object)Activator.CreateInstance(t); asset.name = v; return asset; }
		// Enums go by member name; the rest by Convert with the invariant culture, so 1.5 becomes
		// a float on any locale.
		if (t.IsEnum) return Enum.Parse(t, v);
		if (t == typeof(string) || t == typeof(object)) return v;
		return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Collections print as [a, b] item by item, and a destroyed Unity object prints as null, since
	/// its == null holds.
	/// </summary>
	static string Text(object o)
	{
		if (o is IEnumerable && !(o is string)) return "[" + string.Join(", ", ((IEnumerable)o).Cast<object>().Select(Text)) + "]";
		if (o is float) return ((float)o).ToString(CultureInfo.InvariantCulture);
		return o is UnityEngine.Object && (UnityEngine.Object)o == null ? "null" : o == null ? "null" : o.ToString();
	}

	/// <summary>
	/// One line per object, two spaces deeper per level: name, (inactive) if its own flag is off,
	/// label text, sprite name, and a panel counted visible only when enabled, active in the
	/// hierarchy and above 0 alpha.
	/// </summary>
	static void Show(Transform t, string indent)
	{
		GameObject go = t.gameObject;
		string s = indent + go.name + (go.activeSelf ? "" : " (inactive)");
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) s += " label=\"" + label.text + "\"";
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null) s += " sprite=" + sprite.spriteName;
		UIPanel panel = go.GetComponent<UIPanel>();
		if (panel != null) s += panel.enabled && go.activeInHierarchy && panel.alpha > 0f ? " panel:visible" : " panel:hidden";
		Console.WriteLine(s);
		foreach (Transform c in t) Show(c, indent + "  ");
	}
}
