// The hub's signs that CARTELES_HUB slides in: the missions panel with its tab, the level-up banner and the last jackpot winner's sign
// with their texts.
using UnityEngine;

public static partial class Scene
{
	static void BuildSigns(CARTELES_HUB signs, Transform hud)
	{
		// The panel rests past the right edge with its tab in sight; EVENTOS_SHOW slides it in and out again.
		signs.GO_EVENTOS = Obj("GO_EVENTOS", hud, 10.6f, -2, 1);
		Transform panel = signs.GO_EVENTOS.transform;
		Button("EVENTOS_SHOW", panel, -2, 0, -1, 0.6f, 1.2f);
		signs.TX_EVENT_MSG = Text("TX_EVENT_MSG", panel);
		signs.TX_EVENT_WIN_CR = Text("TX_EVENT_WIN_CR", panel);
		signs.TX_EVENT_MINI_POR = Text("TX_EVENT_MINI_POR", panel);
		signs.TX_EVENT_MINI_TIME = Text("TX_EVENT_MINI_TIME", panel);
		signs.EVENT_BARRA = Obj("EVENT_BARRA", panel);
		// The banner slides down from above the screen, as the achievement toast does.
		signs.GO_LEVEL = Obj("GO_LEVEL", Obj("LEVEL_HOLDER", hud, 0, 6.4f).transform, 0, 0, 1);
		signs.TX_LEVEL_TITULO = Text("TX_LEVEL_TITULO", signs.GO_LEVEL.transform);
		signs.TX_LEVEL_WIN = Text("TX_LEVEL_WIN", signs.GO_LEVEL.transform);
		// The last jackpot winner's sign slides in from past the right edge and back, as the next tournament's sign does.
		signs.GO_JACKPOT = Obj("GO_JACKPOT", Obj("JACKPOT_SIGN", hud, -4.84f, 0).transform, 15.4f, -4.45f, 0, false);
		signs.TX_JACKPOT_NAME = Text("TX_JACKPOT_NAME", signs.GO_JACKPOT.transform);
		signs.TX_JACKPOT_COIN = Text("TX_JACKPOT_COIN", signs.GO_JACKPOT.transform);
	}
}
