// The keno room of the lobby drum: KENO_CS on the root, the table of 80 cells and five buttons (colliders tagged split,
// each at the origin of its place, as the press pose moves it), the 20 balls, the texts, and the hub's way back SLOT_LOBBYKENO.
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	static GameObject RoomKeno()
	{
		GameObject room = Prefab("ROOM_KENO");
		KENO_CS k = room.AddComponent<KENO_CS>();
		// The table as KENO_CS leaves it in lobby mode; game mode lowers GENERAL and raises and shrinks MESA.
		k.GO_MODOJUEGO_GENERAL = Obj("GO_MODOJUEGO_GENERAL", Obj("KENO", room.transform, 0, 0, 8.25f).transform);
		k.GO_MODOJUEGO_MESA = Obj("GO_MODOJUEGO_MESA", k.GO_MODOJUEGO_GENERAL.transform, 0, 0, 1.75f);
		k.GO_MODOJUEGO_MESA.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		Transform mesa = k.GO_MODOJUEGO_MESA.transform;
		string[] mats = { "KENO_OFF", "KENO_ON", "KENO_WIN", "KENO_LOSSER", "BALL_BLANCO", "BALL_VERDE" };
		Material[] m = mats.Select(n => new Material { name = n }).ToArray();
		k.KENO_OFF = m[0]; k.KENO_ON = m[1]; k.KENO_WIN = m[2]; k.KENO_LOSSER = m[3]; k.BALL_BLANCO = m[4]; k.BALL_VERDE = m[5];
		// Cells 1..80 in rows of ten; MESH_KENO runs from cell 80 down to cell 1.
		k.MESH_KENO = Enumerable.Range(0, 80).Select(i =>
		{
			int n = 80 - i;
			BoxCollider cell = Box("KENO_CASILLA_" + n, mesa, -2.25f + 0.5f * ((n - 1) % 10), 1.6f - 0.35f * ((n - 1) / 10), 0, 0.3f);
			cell.tag = "split";
			SpriteRenderer sr = cell.gameObject.AddComponent<SpriteRenderer>();
			sr.sharedMaterial = k.KENO_OFF;
			return sr;
		}).ToArray();
		string[] buttons = { "RESET", "RANDOM", "BETMENOS", "BETMAS", "PLAY" };
		GameObject[] bt = buttons.Select((b, i) =>
		{
			BoxCollider c = Box("KENO_BUTTON_" + b, Obj("BT_" + b, mesa, -2 + i, -1.4f, 0).transform, 0, 0, 0, 0.5f);
			c.tag = "split";
			return c.gameObject;
		}).ToArray();
		k.BT_RESET = bt[0]; k.BT_RAND = bt[1]; k.BT_BETMENOS = bt[2]; k.BT_BETMAS = bt[3];
		// The drawn balls, hidden until the draw grows them.
		Transform balls = Obj("BALLS", k.GO_MODOJUEGO_GENERAL.transform, 0, 2, 1.5f).transform;
		k.BALL = Enumerable.Range(0, 20).Select(i => Obj("BALL" + i, balls, -2.375f + 0.25f * i, 0, 0)).ToArray();
		foreach (GameObject b in k.BALL) b.transform.localScale = Vector3.zero;
		k.BALL_NUMBER = k.BALL.Select((b, i) => Text("BALL_NUMBER" + i, b.transform)).ToArray();
		k.BALL_CIRCLE = k.BALL.Select(b => SpriteObj("BALL_CIRCLE", b.transform)).ToArray();
		foreach (SpriteRenderer c in k.BALL_CIRCLE) c.sharedMaterial = k.BALL_BLANCO;
		k.CURVA_bola = Linear();
		k.TX_DENOM = Text("TX_DENOM", mesa);
		k.TX_HITS = Text("TX_HITS", mesa);
		k.TX_WIN = Text("TX_WIN", mesa);
		k.TX_SELECT = Text("TX_SELECT", mesa);
		// The hub's way back to the lobby, out of sight until KENO_CS brings LOBBY_KENO in.
		Button("SLOT_LOBBYKENO", Obj("LOBBY_KENO", GameObject.Find("HUD").transform, -800.055f, 2, -0.02f).transform, 0, 2, 1);
		return room;
	}
}
