// The player's side of the host: taps, holds, drags and the back key as input frames, and what the screen shows.
using System;
using System.IO;
using System.Linq;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Player
{
	readonly TextWriter output;
	Vector3 pointer = new Vector3(Screen.width / 2, Screen.height / 2, 0);

	public Player(TextWriter output)
	{
		this.output = output;
		Scene.Build();
		Wait(0);
	}

	public void Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		string arg = w.Length > 1 ? w[1].Trim() : "";
		switch (w[0])
		{
			case "tap": Press(arg, 0.05f); break;
			case "hold": Press(arg, 1f); break;
			case "drag": Drag(float.Parse(arg)); break;
			case "back": Step(false, true); Wait(0.5f); break;
			case "wait": Wait(float.Parse(arg)); break;
			case "pause": Engine.Pause(true); break;
			case "resume": Engine.Pause(false); break;
			case "show": Show(); break;
			case "help":
				output.WriteLine("tap NAME | hold NAME | drag DX | back | wait SECONDS | pause | resume | show | quit");
				break;
			default: output.WriteLine("unknown command: " + w[0] + " (help lists the commands)"); break;
		}
	}

	// Press over the collider named NAME, keep it down for the given time, release and let half a second run.
	public void Press(string name, float seconds)
	{
		Vector3? at = Engine.AllGameObjects().Where(g => g.name == name).Select(ScreenPoint).FirstOrDefault(p => p != null);
		if (at == null) { output.WriteLine("nothing named " + name + " can be touched now"); return; }
		pointer = at.Value;
		for (int i = Mathf.CeilToInt(seconds / Engine.FrameSeconds); i >= 0; i--) Step(true, false);
		Wait(0.5f);
	}

	public void Drag(float dx)
	{
		Vector3 start = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		for (int i = 0; i <= 20; i++) { pointer = start + new Vector3(dx * i / 20, 0, 0); Step(true, false); }
		Wait(0.5f);
	}

	// Lets the game run with the finger up; the first frame after a press is the release.
	public void Wait(float seconds) { for (int i = Mathf.CeilToInt(seconds / Engine.FrameSeconds); i > 0; i--) Step(false, false); }

	void Step(bool held, bool back) { Input.SetState(pointer, held, back); Engine.Frame(); }

	// The screen point of an active object's enabled collider: 2D colliders through the hub camera, 3D ones in sight of the lobby camera.
	public static Vector3? ScreenPoint(GameObject go)
	{
		if (!go.activeInHierarchy) return null;
		BoxCollider2D b2 = go.GetComponent<BoxCollider2D>();
		if (b2 != null && b2.enabled) return Project(Scene.Camera2D, go.transform.TransformPoint(b2.offset));
		BoxCollider b3 = go.GetComponent<BoxCollider>();
		if (b3 == null || !b3.enabled) return null;
		Vector3 w = go.transform.TransformPoint(b3.center);
		// 3D objects behind the lobby camera are out of sight.
		return (Quaternion.Inverse(Scene.Camera3D.transform.rotation) * (w - Scene.Camera3D.transform.position)).z > 0 ? Project(Scene.Camera3D, w) : (Vector3?)null;
	}

	// Whether a tap on this object reaches it: the front-most 2D collider at its point, else the nearest 3D one.
	bool Hits(GameObject go)
	{
		Vector3? at = ScreenPoint(go);
		if (at == null || go.name.StartsWith("BLOQUE")) return false;
		RaycastHit2D h2 = Physics2D.Raycast(Scene.Camera2D.ScreenToWorldPoint(at.Value), Vector2.zero);
		if (h2.collider != null) return h2.collider.gameObject == go;
		return Physics.Raycast(Scene.Camera3D.ScreenPointToRay(at.Value), out RaycastHit h3) && h3.collider.gameObject == go;
	}

	// The HUD's texts that slid off screen (a closed pop-up, a parked panel) are not shown.
	static bool OnScreen(GameObject go)
	{
		Transform top = go.transform;
		while (top.parent != null) top = top.parent;
		return top.name != "HUD" || Project(Scene.Camera2D, go.transform.position) != null;
	}

	static Vector3? Project(Camera cam, Vector3 world)
	{
		Vector3 l = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
		float aspect = (float)Screen.width / Screen.height;
		float h = cam.orthographic ? cam.orthographicSize : l.z * (float)Math.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2);
		Vector3 p = new Vector3((l.x / (h * aspect) + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, 0);
		return p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height ? (Vector3?)null : p;
	}

	public void Show()
	{
		foreach (GameObject go in Engine.AllGameObjects().Where(g => g.activeInHierarchy))
			foreach (TextBox t in go.GetComponents<TextBox>())
				if (!string.IsNullOrEmpty(t.text) && OnScreen(go)) output.WriteLine("  " + go.name + ": " + t.text.Replace("\n", " | "));
		// Cards drawn as a sprite only (their art is the message) are named by their sprite.
		foreach (SpriteRenderer s in Engine.AllGameObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<SpriteRenderer>()))
			if (s != null && s.sprite != null && s.sprite.name.StartsWith("CARTEL_")) output.WriteLine("  card: " + s.sprite.name.Substring(7));
		// The main hand's playing cards by the rank and suit sprites they show (or their back) and the HOLD mark; the keno cells picked, by their look.
		foreach (CS_CARTA c in Engine.AllGameObjects().Where(g => g.activeInHierarchy && OnScreen(g)).Select(g => g.GetComponent<CS_CARTA>()).Where(c => c != null && c.primary))
			output.WriteLine("  " + c.name + ": " + (c.REVERSO.activeSelf ? "REVERSO" : c.SPRITES[3].sprite?.name + " " + c.SPRITES[1].sprite?.name) + (c.HOLD.activeSelf ? " HOLD" : ""));
		foreach (SpriteRenderer s in Engine.AllGameObjects().Where(g => g.name.StartsWith("KENO_CASILLA_") && ScreenPoint(g) != null).Select(g => g.GetComponent<SpriteRenderer>()))
			if (s.sharedMaterial.name.StartsWith("KENO_ON") || s.sharedMaterial.name.StartsWith("KENO_WIN")) output.WriteLine("  " + s.name + ": " + s.sharedMaterial.name);
		output.WriteLine("  touch: " + string.Join(" ", Engine.AllGameObjects().Where(Hits).Select(g => g.name).Distinct()));
		output.WriteLine("BALANCE " + ObscuredPrefs.GetLong("BALANCE").ToString("N0") + "  LEVEL " + ObscuredPrefs.GetInt("LEVEL"));
	}
}
