// The bonus panel of machines 10, 11 and 13 (DATA.BONUS, PREF_BONUS): DATA clones it above the reels and MECANIC_SLOT slides the
// machine down to show it while bonus_10 plays the round its MAQUINA names: the offer (10), the door ladder (11), the hydra (12, on ID 13).
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	// A bonus machine: its last symbol is the BONUS one (the one a forced bonus draws), and the round comes up by three BONUS
	// on the line, by three anywhere on the three rows (for3), or forced in porcentaje of the spins.
	static GameObject Bonus(GameObject machine, int maquina, bool for3, float porcentaje)
	{
		DATA d = machine.GetComponent<DATA>();
		d.BONUS = true;
		d.BONUS_for_3 = for3;
		d.BONUS_PORCENTAJE = porcentaje;
		d.SYMBOLOS.Last().MODO = "BONUS";
		d.PREF_BONUS = Panel(maquina);
		return machine;
	}

	// GO_TODO stays a child of the bonus_10 object: the round's payout runs on bonus_10 after MOSTRAR(false) hides GO_TODO.
	// Its content sits where the slid machine brings it to the middle of the screen.
	static GameObject Panel(int maquina)
	{
		GameObject go = Prefab("BONUS_" + maquina);
		bonus_10 b = go.AddComponent<bonus_10>();
		b.MAQUINA = maquina;
		b.GO_TODO = Obj("TODO", go.transform, -1.2f, 0.8f, 0, false);
		Transform todo = b.GO_TODO.transform;
		b.S_LED = Sprites("LED", 14);
		b.PANTALLA_LED = SpriteObj("PANTALLA_LED", todo, 0, 2.4f);
		b.PANTALLA_LED_L = SpriteObj("PANTALLA_LED_L", todo, -2.5f, 2.4f);
		b.PANTALLA_LED_R = SpriteObj("PANTALLA_LED_R", todo, 2.5f, 2.4f);
		if (maquina == 10) Offer(b, todo);
		else if (maquina == 11) Ladder(b, todo);
		else Hydra(b, todo);
		return go;
	}

	// Ten banknotes (their art shows the bet multiple that bonus_10.Start gives each), the offer texts and the two answers.
	static void Offer(bonus_10 b, Transform todo)
	{
		int[] notes = { 200, 2, 5, 3, 10, 3, 2, 5, 10, 25 };
		b.billetes_GO = notes.Select((n, i) =>
		{
			GameObject note = Obj("BILLETE_" + i, todo, -2.4f + 1.2f * (i % 5), 1.2f - i / 5, 0, false);
			Text("TX_BILLETE", note.transform).text = "x" + n;
			return note;
		}).ToArray();
		b.TX_CURRENT = Text("TX_CURRENT", todo);
		b.TX_LEFT = Text("TX_LEFT", todo);
		b.TX_FINAL = Text("TX_FINAL", todo);
		string[] answers = { "TAKE_OFFER", "TRY_AGAIN" };
		b.botones_GO = answers.Select((a, i) =>
		{
			Transform button = Button(a, todo, i * 3.6f - 1.8f, -1, 0, 2.2f, 0.8f).transform;
			Text("TX_" + a, button).text = a.Replace('_', ' ');
			return Obj("LUZ", button, 0, 0, 0, false);
		}).ToArray();
	}

	// Five doors: each shows its digit times the bet (PREMIO_11) or THE END (GAMEOVER_11) when opened; the total on TX_WINER_11.
	static void Ladder(bonus_10 b, Transform todo)
	{
		BoxCollider2D[] doors = Enumerable.Range(1, 5).Select(i => Button("PUERTA_" + i, todo, -3.2f + 1.6f * (i - 1), 0.3f, 0, 1.4f, 1.8f)).ToArray();
		b.TX_PUERTAS = doors.Select(d => Text("TX_PUERTA", d.transform)).ToArray();
		b.PUERTAS = doors.Select(d => Obj("ABIERTA", d.transform, 0, 0, 0, false)).ToArray();
		b.PREMIO_11 = b.PUERTAS.Select(p => SpriteObj("PREMIO", p.transform)).ToArray();
		b.GAMEOVER_11 = b.PUERTAS.Select(p => SpriteObj("GAMEOVER", p.transform)).ToArray();
		b.TX_WINER_11 = Text("TX_WINER_11", todo);
	}

	// Three screens: the intro, three doors that give the swings, the hydra's fourteen heads (tagged split, HYDRACABEZA_n) and the sword.
	static void Hydra(bonus_10 b, Transform todo)
	{
		b.billetes_GO = Objs("PANTALLA", todo, 3, false);
		b.TX_CURRENT = Text("TX_CURRENT", b.billetes_GO[0].transform);
		b.TX_CURRENT.text = "SLAY THE HYDRA";
		BoxCollider2D[] doors = Enumerable.Range(1, 3).Select(i => Button("PUERTA_" + i, b.billetes_GO[1].transform, -2.4f * (2 - i), 0.3f, 0, 2, 2)).ToArray();
		b.GAMEOVER_11 = doors.Select(d => d.gameObject.AddComponent<SpriteRenderer>()).ToArray();
		b.TX_PUERTAS = doors.Select(d => Text("TX_PUERTA", d.transform)).ToArray();
		b.TX_PICK = Text("TX_PICK", todo);
		b.TX_WINER_11 = Text("TX_WINER_11", todo);

		CUERPO_HYDRA hydra = Obj("HYDRA", b.billetes_GO[2].transform, 0, 0, -0.6f).AddComponent<CUERPO_HYDRA>();
		hydra.CABEZA = Sprites("CABEZA", 10);
		hydra.CABEZA2 = Enumerable.Range(0, 14).Select(i =>
		{
			BoxCollider2D head = Button("HYDRACABEZA_" + i, hydra.transform, -3.3f + 1.1f * (i % 7), i < 7 ? 0.8f : -0.7f);
			head.tag = "split";
			ANIMA_CABEZA a = head.gameObject.AddComponent<ANIMA_CABEZA>();
			a.CUERPO_HYDRA = hydra;
			a.head = head.gameObject.AddComponent<SpriteRenderer>();
			return head.gameObject;
		}).ToArray();

		ESPADA e = b.ESPADA = Obj("ESPADA", todo, 0, 0, -0.2f).AddComponent<ESPADA>();
		e.bonus_10 = b;
		e.GO_TODO_ESPADA = Obj("GO_TODO_ESPADA", e.transform, 0, 0, 0, false);
		e.GO_ESPADA = Obj("GO_ESPADA", e.GO_TODO_ESPADA.transform, 0, 0, 0, false);
		e.SR_ESPADA = e.GO_ESPADA.AddComponent<SpriteRenderer>();
		e.TX_ESPADA = Text("TX_ESPADA", e.GO_TODO_ESPADA.transform);
		e.SANGRE = Obj("SANGRE", e.GO_TODO_ESPADA.transform).AddComponent<ParticleSystem>();
	}
}
