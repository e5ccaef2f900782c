// The tournament panel (TOURNAMENT) and the next-tournament sign (CARTELES_HUB): the time left and, in INFO, the players, the pool
// and the tournament's name; the qualifying points in the START state; the player's row and the four rows around it in the RANKING
// state; the prize drawer with the prize list and the next tournaments; the tabs and the sign's NEXT_SHOW tab at the upper right.
using System.Linq;
using CatlikeCoding.TextBox;
using UnityEngine;

public static partial class Scene
{
	static void BuildTournament(Transform hud)
	{
		TOURNAMENT t = Single<TOURNAMENT>("TOURNAMENT");
		t.TX_INFO = Texts("TX_INFO", t.transform, 5);
		t.INFO = Obj("INFO", t.transform, 0, 0, 0, false);
		foreach (TextBox info in t.TX_INFO.Skip(1)) info.transform.parent = t.INFO.transform;
		t.GO_ESTADO_LOADING = Obj("GO_ESTADO_LOADING", t.transform);
		t.GO_ESTADO_START = Obj("GO_ESTADO_START", t.transform, 0, 0, 0, false);
		t.TX_START = Texts("TX_START", t.GO_ESTADO_START.transform, 2);
		t.GO_TORRE = Obj("GO_TORRE", t.GO_ESTADO_START.transform);
		// Row 0 is the player's own (GO_CELDA_MIA, moved to the player's place), rows 1 to 4 the entrants shown.
		t.GO_ESTADO_RANKING = Obj("GO_ESTADO_RANKING", t.transform, 0, 0, 0, false);
		t.GO_CELDA_MIA = Obj("GO_CELDA_MIA", t.GO_ESTADO_RANKING.transform);
		t.GO_CELDA_MIA_SOMBRA = Obj("GO_CELDA_MIA_SOMBRA", t.GO_CELDA_MIA.transform);
		t.TX_VIP = Text("TX_VIP", t.GO_CELDA_MIA.transform);
		Transform[] rows = new[] { t.GO_CELDA_MIA.transform }.Concat(Enumerable.Range(1, 4).Select(i => Obj("CELDA" + i, t.GO_ESTADO_RANKING.transform, 0, (i - 1) * -2).transform)).ToArray();
		t.TX_POSITION = Cells("TX_POSITION", rows);
		t.TX_PRIZE = Cells("TX_PRIZE", rows);
		t.TX_NAME = Cells("TX_NAME", rows);
		t.TX_PUNTOS = Cells("TX_PUNTOS", rows);
		t.SR_AVATAR = rows.Select((r, i) => Obj("SR_AVATAR" + i, r).AddComponent<SpriteRenderer>()).ToArray();
		t.SR_MARCO = rows.Select((r, i) => Obj("SR_MARCO" + i, r).AddComponent<SpriteRenderer>()).ToArray();
		// The prize drawer slides in from the left; its tabs switch the prize list and the next tournaments.
		t.GO_PRIZE = Obj("GO_PRIZE", t.transform, -15, -0.27f, -0.3f);
		t.G_PRIZES = Obj("G_PRIZES", t.GO_PRIZE.transform);
		t.TX_POOL = Text("TX_POOL", t.G_PRIZES.transform);
		t.G_NEXT = Obj("G_NEXT", t.GO_PRIZE.transform, 0, 0, 0, false);
		t.TX_NEXT_TORNEO = Texts("TX_NEXT_TORNEO", t.G_NEXT.transform, 6);
		Button("TORNEO_CURRENT", t.transform, 5.2f, 3.2f, 0.5f, 1.2f, 0.6f);
		Button("TORNEO_NEXT", t.transform, 6.6f, 3.2f, 0.5f, 1.2f, 0.6f);
		Button("HUB_PRIZE", t.transform, 8, 3.2f, 0.5f, 1.2f, 0.6f);

		// The sign slides between x 14.34 and 10.7 of its anchor: NEXT_SHOW sticks out at the right edge, under the tabs.
		CARTELES_HUB carteles = (CARTELES_HUB)singles[typeof(CARTELES_HUB)];
		carteles.GO_NEXT = Obj("GO_NEXT", Obj("NEXT_SIGN", hud, -4.84f, 0.9f).transform, 14.34f, 1.5f, 0, false);
		carteles.TX_NEXT_NAME = Text("TX_NEXT_NAME", carteles.GO_NEXT.transform);
		carteles.TX_TIME_COIN = Text("TX_TIME_COIN", carteles.GO_NEXT.transform);
		Button("NEXT_SHOW", carteles.GO_NEXT.transform, -1.5f, 0, 0.5f, 1.2f, 0.6f);
	}

	static TextBox[] Cells(string name, Transform[] rows) { return rows.Select((r, i) => Text(name + i, r)).ToArray(); }
}
