// The two bonus rooms of the lobby drum: the daily wheel (RULETA_CS) and the hourly XL reels (BONUS_XL), content at local z = +10.
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	// Two wheels lying at x = -90 as RULETA_CS writes them (the spin reads the roll back in y), the spin button under them.
	static GameObject RoomRuleta()
	{
		GameObject room = Prefab("ROOM_RULETA");
		RULETA_CS r = Obj("RULETA", room.transform, 0, 0, 10).AddComponent<RULETA_CS>();
		r.RUEDA_PREMIOS = Obj("RUEDA_PREMIOS", r.transform, 0, 1, 0.2f);
		r.RUEDA_MULTI = Obj("RUEDA_MULTI", r.transform, 0, 1, 0.1f);
		r.RUEDA_PREMIOS.transform.localEulerAngles = r.RUEDA_MULTI.transform.localEulerAngles = new Vector3(-90, 0, 0);
		r.numeros_renderer = Many("NUMERO", r.RUEDA_MULTI.transform, 12, (s, p) => Obj(s, p).AddComponent<MeshRenderer>());
		r.numeros_tier = Enumerable.Range(0, 16).Select(i => new Material { name = "TIER" + i }).ToArray();
		r.material_multi = Enumerable.Range(0, 3).Select(i => new Material { name = "MULTI_LUZ" + i }).ToArray();
		r.PRESS = Obj("PRESS", Box("RULETA_SPIN", r.transform, 0, -1, 0, 1.5f).transform);
		r.BONUS_READY = Obj("BONUS_READY", r.transform, 0, 0, 0, false);
		r.GO_RACHA = Objs("GO_RACHA", r.transform, 10, false);
		r.TX_TEST = Text("TX_TEST", r.transform);
		r.TX_VIP1 = Text("TX_VIP1", r.transform);
		r.TX_VIP2 = Text("TX_VIP2", r.transform);
		r.acceleracion = Linear();
		r.GIRO_PITCH = Linear();
		r.paron = new AnimationCurve(new Keyframe(0, 0, 0, 2), new Keyframe(1, 1, 0, 0));
		return room;
	}

	// Four reels, each a material whose texture offset BONUS_XL scrolls, and the lever.
	static GameObject RoomXL()
	{
		GameObject room = Prefab("ROOM_XL");
		BONUS_XL xl = room.AddComponent<BONUS_XL>();
		xl.REELS_XL = Enumerable.Range(0, 4).Select(i => new Material { name = "REEL_XL" + i }).ToArray();
		for (int i = 0; i < 4; i++) Obj("REEL_XL" + i, room.transform, i - 1.5f, 1, 10.2f).AddComponent<MeshRenderer>().sharedMaterial = xl.REELS_XL[i];
		Box("XL_SPIN", room.transform, 0, -1, 10, 1.5f);
		xl.palanca = Obj("palanca", room.transform, 2.5f, 0, 10.2f);
		xl.READY = Obj("READY", room.transform, 0, 0, 10.2f, false);
		xl.GOODLUCK = Obj("GOODLUCK", room.transform, 0, 0, 10.2f, false);
		xl.TX_SUMA = Text("TX_SUMA", room.transform);
		xl.TX_VIP = Text("TX_VIP", room.transform);
		xl.TX_TOP = Text("TX_TOP", room.transform);
		xl.curva_palanca = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 45), new Keyframe(1, 0));
		return room;
	}
}
