// CARTEL_INGAME, the cards over the machine: BIG, MEGA and BONUS WIN banners, 5 OF A KIND, RESPIN and the free-spin start,
// retrigger and end cards, with their backgrounds, animators, particles, curves and sprites; on the machine, the jackpot sign,
// the winning-cell blink and the statistics panel with its DEBUG_PLAY and DEBUG_STOP buttons.
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	// SPRITES_CARTELES by the index CARTEL_INGAME shows: the free-spin cards of RUBY, GIRADOR42, TURBO_HOT and ENCHANTED,
	// TURBO_HOT's pay-all multipliers from 13 on (12 + one per retrigger), RESPIN at 20.
	static readonly string[] Carteles = { "5_OF_A_KIND", "ENCHANTED_RETRIGGER", "ENCHANTED_FREE_SPINS", "ENCHANTED_END", "GIRADOR_RETRIGGER",
		"GIRADOR_FREE_SPINS", "FREE_SPINS_END", "RUBY_FREE_SPINS", "", "", "", "TURBO_END", "TURBO_RETRIGGER", "PAY_ALL_X2", "PAY_ALL_X4",
		"PAY_ALL_X8", "PAY_ALL_X12", "PAY_ALL_X20", "TURBO_FREE_SPINS", "", "RESPIN" };

	static void BuildIngame()
	{
		CARTEL_INGAME c = Single<CARTEL_INGAME>("CARTEL_INGAME");
		Transform t = c.transform;
		// A card's life runs over 0..1000: it grows in as the screen behind darkens, holds, then shrinks away.
		c.CV_VIDA_SCALE = new AnimationCurve(new Keyframe(0, 0), new Keyframe(150, 1), new Keyframe(850, 1), new Keyframe(1000, 0));
		c.CV_VIDA_COLOR = new AnimationCurve(new Keyframe(0, 0), new Keyframe(150, 0.7f), new Keyframe(850, 0.7f), new Keyframe(1000, 0));
		c.CV_STANDAR = Linear();
		c.FONDO_SR = SpriteObj("FONDO", t, 0, 0, 1);
		c.FONDO = Hidden(c.FONDO_SR);
		c.FONDO_SR_WIN = SpriteObj("FONDO_WIN", t, 0, 0, 1);
		c.FONDO_WIN = Hidden(c.FONDO_SR_WIN);
		c.SPRITE_SR_WIN = SpriteObj("SPRITE_WIN", t);
		c.SPRITE_WIN = Hidden(c.SPRITE_SR_WIN);
		c.TX_COINS_WIN = Text("TX_COINS_WIN", c.SPRITE_WIN.transform);
		c.BIGWIN = Banner("BIGWIN", t, out c.A_BIGWIN, out c.TX_COINS_WIN_BW);
		c.MEGAWIN = Banner("MEGAWIN", t, out c.A_MEGAWIN, out c.TX_COINS_WIN_MW);
		c.BONUSWIN = Banner("BONUSWIN", t, out c.A_BONUSWIN, out c.TX_COINS_WIN_BONUSW);
		c.MONEDAS = Obj("MONEDAS", t).AddComponent<ParticleSystem>();
		c.MONEDAS2 = Obj("MONEDAS2", t).AddComponent<ParticleSystem>();
		c.FUEGOS = Obj("FUEGOS", t).AddComponent<ParticleSystem>();
		c.SPRITE_SR = SpriteObj("SPRITE", t, 0, 0, -0.1f);
		c.SPRITE = Hidden(c.SPRITE_SR);
		c.SPRITE_SR2 = SpriteObj("SPRITE_2", t, 0, -2, -0.1f);
		c.SPRITE_2 = Hidden(c.SPRITE_SR2);
		c.TX_COINS = Text("TX_COINS", t);
		// The two halves that slide in from the sides behind a free-spin card, two background pieces each.
		c.FONDO_COMPUESTO = Objs("FONDO_COMPUESTO", t, 2, false);
		c.SPRITE_COMPUESTO = Enumerable.Range(0, 4).Select(i => SpriteObj("SPRITE_COMPUESTO" + i, c.FONDO_COMPUESTO[i % 2].transform, 0, i / 2 * 2 - 1)).ToArray();
		c.SPRITES_CARTELES = Carteles.Select(n => new Sprite { name = "CARTEL_" + n }).ToArray();
		c.SPRITES_FONDOS = new[] { "ENCHANTED", "GIRADOR", "TURBO" }.Select(n => new Sprite { name = "FONDO_" + n }).ToArray();
	}

	// The machine's parts of a win: the jackpot sign JACKPOT machines put up, the blink of a winning cell's light, and the
	// statistics panel with its buttons at the machine's left edge.
	static void BuildWinParts()
	{
		MECANIC_SLOT maq = (MECANIC_SLOT)singles[typeof(MECANIC_SLOT)];
		maq.PFJACKPOT = Prefab("PFJACKPOT");
		maq.PFJACKPOT.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "JACKPOT" };
		maq.curva_luz = new AnimationCurve(new Keyframe(0, 0.2f), new Keyframe(0.5f, 1), new Keyframe(1, 0.2f));
		maq.curva_luz_2 = AnimationCurve.Linear(0, 1, 1, 1);
		DEBUG_SLOT debug = (DEBUG_SLOT)singles[typeof(DEBUG_SLOT)];
		debug.tx_debugslot = Text("TX_DEBUGSLOT", debug.transform);
		Transform bar = MaqRoot.transform.Find("HUD_SLOT");
		Button("DEBUG_PLAY", bar, -7.5f, 1.5f, 1, 1, 1);
		Button("DEBUG_STOP", bar, -7.5f, 0, 1, 1, 1);
	}

	static GameObject Banner(string name, Transform parent, out Animator animator, out CatlikeCoding.TextBox.TextBox coins)
	{
		GameObject go = Obj(name, parent, 0, 0, -0.2f, false);
		animator = go.AddComponent<Animator>();
		coins = Text("TX_COINS_WIN_" + name, go.transform);
		return go;
	}

	static GameObject Hidden(Component c)
	{
		c.gameObject.SetActive(false);
		return c.gameObject;
	}
}
