// The scene's own small components: SONIDO with its music sources, the screen layout, HUB's loading spinner and the lobby's decorations.
using System.Linq;
using PelviNia.AndroidNativeAudio;
using UnityEngine;

public static partial class Scene
{
	// SONIDO plays effects and spin loops through the native plugin and music through its sources: MUSIC_MUSIC (off until the music
	// setting turns it on) holds the music, which starts with the lobby's track and takes the machines' tracks, and the ambience;
	// the 5-reel spin loop is beside it. OIDO is the ear, which SONIDO moves away with the music off.
	static void Sonido()
	{
		SONIDO sonido = Single<SONIDO>("SONIDO");
		sonido.gameObject.AddComponent<ANAMusicBackgroundPause>();
		sonido.SONIDOS = Clips("SONIDO", 78);
		sonido.SPINS = Clips("SPIN", 22);
		sonido.MUSICA = Clips("MUSICA", 5);
		sonido.OIDO = Obj("OIDO", sonido.transform);
		sonido.MUSIC_MUSIC = Obj("MUSIC_MUSIC", sonido.transform, 0, 0, 0, false);
		sonido.MUSIC_MAQ = Source(Obj("MUSIC_MAQ", sonido.MUSIC_MUSIC.transform), "LOBBY", 0.2f);
		sonido.MUSIC_AMB = Obj("MUSIC_AMB", sonido.MUSIC_MUSIC.transform);
		sonido.MUSIC_AMB_AS = Source(sonido.MUSIC_AMB, "AMBIENTE", 0.4f);
		sonido.MUSIC_SPIN = Source(Obj("MUSIC_SPIN", sonido.transform), null, 1);
	}

	// A looping source; one with its own clip starts when its object turns active.
	static AudioSource Source(GameObject go, string clip, float volume)
	{
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = clip == null ? null : new AudioClip { name = clip, length = 60 };
		a.playOnAwake = clip != null;
		a.loop = true;
		a.volume = volume;
		return a;
	}

	static void Decor(HUB hub, Transform hud)
	{
		// RESOLUTION_C fits the hub camera, the hub's top and bottom anchors and the lobby's depth to the screen's aspect;
		// the far lobby camera zooms with the near one (HUB's C_3D2).
		RESOLUTION_C res = Obj("RESOLUTION").AddComponent<RESOLUTION_C>();
		res.CAMERA_HUB = Camera2D;
		res.CAMERA_3D = Camera3D;
		GameObject far = Obj("3D_CAMERA_LEJOS", hub.GO_3D.transform);
		far.transform.localEulerAngles = new Vector3(0, 180, 0);
		hub.C_3D2 = res.CAMERA_3D_LEJOS = far.AddComponent<Camera>();
		res.CAMERA_3D_LEJOS.depth = -1;
		res.CAMERA_3D_G = hub.GO_3D;
		res.HUB_TOP = Obj("HUB_TOP", hud);
		res.HUB_BOTTON = Obj("HUB_BOTTON", hud);
		// The drum inside LOBBY_G takes the depth: LOBBY_G itself stands where HUB's zoom-out puts the camera rig.
		res.LOBBY = hub.LOBBY_G.transform.Find("ESCENARIO").gameObject;
		Transform lobby = hub.LOBBY_G.transform;
		res.CARTELES3D = Obj("CARTELES3D", lobby);
		Transform signs = res.CARTELES3D.transform;

		// HUB's loading spinner: two halves that LOADING swings in turn while HUB.loading(true) shows it.
		hub.GIRO_LOADING = Obj("GIRO_LOADING", hud, 0, 0, -2, false);
		LOADING spinner = hub.GIRO_LOADING.AddComponent<LOADING>();
		spinner.DER = Obj("DER", hub.GIRO_LOADING.transform, 0.3f);
		spinner.IZQ = Obj("IZQ", hub.GIRO_LOADING.transform, -0.3f);
		spinner.DER.AddComponent<SpriteRenderer>();
		spinner.IZQ.AddComponent<SpriteRenderer>();
		spinner.CURVA = AnimationCurve.Linear(0, 0, 1, 180);

		// The signs and reel strips share the materials that OFFSET_MATERIAL scrolls and blinks.
		OFFSET_MATERIAL offset = res.CARTELES3D.AddComponent<OFFSET_MATERIAL>();
		offset.LETREROS = Signs("LETRERO", signs, 4, 3);
		offset.LETREROS2 = Signs("LETRERO2_", signs, 3, 1.5f);
		offset.REELS = Signs("REELS", signs, 1, 0)[0];
		offset.REELS2 = Signs("REELS2_", signs, 1, -1.5f)[0];
		GIRO turning = Obj("CARTEL_GIRO", signs, 6, 4).AddComponent<GIRO>();
		turning.salto = 2;
		turning.lapus = 0.02f;

		// A shine that sweeps over a sign, and the sale button that pulses while it shows.
		GameObject shineSign = Obj("CARTEL_DESTELLO", signs, -6, 4);
		shineSign.AddComponent<MeshRenderer>();
		ANIMA_DESTELLO shine = shineSign.AddComponent<ANIMA_DESTELLO>();
		shine.GO_ANI = Obj("DESTELLO", shineSign.transform);
		shine.SR_ANI = shine.GO_ANI.AddComponent<SpriteRenderer>();
		shine.PARTICLE_ANI = Obj("CHISPAS", shineSign.transform).AddComponent<ParticleSystem>();
		shine.LAPSUS_INI = 1;
		shine.LAPUS = 3;
		shine.VELOCIDAD = 0.02f;
		shine.FIN_GUIA = 4;
		shine.CURVA_ALPHA = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
		ANIMATION_RESALTO pulse = hub.SALE_HUB.AddComponent<ANIMATION_RESALTO>();
		pulse.GO_ANI = hub.SALE_HUB;
		pulse.LAPSUS_INI = 0.5f;
		pulse.LAPUS = 2;
		pulse.VELOCIDAD = 0.02f;
		pulse.CURVA_SCALA = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.5f, 1.15f), new Keyframe(1, 1));
		CARTELES_FLOAT floating = res.CARTELES3D.AddComponent<CARTELES_FLOAT>();
		floating.SPINXL = Obj("SPINXL", signs, 0, 5, 0, false);

		// Two spotlights sweeping over the lobby, each with the colour data of its light.
		for (int i = 0; i < 2; i++)
		{
			LOOK_FOCUS_VECTOR spot = Obj("FOCO" + i, lobby, 8 * i - 4, 6, -2).AddComponent<LOOK_FOCUS_VECTOR>();
			spot.LAPSUS = i;
			spot.POSICIONES = new[] { new Vector3(70, -30 + 60 * i, 0), new Vector3(50, 0, 0), new Vector3(70, 30 - 60 * i, 0) };
			ANIMAR_LUZ light = spot.gameObject.AddComponent<ANIMAR_LUZ>();
			light.curvacolor = Linear();
			light.intcolor = 1;
			light.pose = i;
		}

		// Tumbleweeds blown across the lobby floor, the inside-out dome over it and the strip of panels along it.
		CREADORMATOJOS weeds = Obj("MATOJOS", lobby).AddComponent<CREADORMATOJOS>();
		weeds.PF_MATOJO = Prefab("MATOJO");
		weeds.PF_MATOJO.transform.localPosition = new Vector3(-9, -3, -3);
		weeds.PF_MATOJO.AddComponent<MeshRenderer>();
		GameObject dome = Obj("CUPULA", lobby);
		Mesh mesh = dome.AddComponent<MeshFilter>().mesh;
		mesh.normals = new[] { Vector3.forward, Vector3.forward, Vector3.forward, Vector3.forward };
		mesh.SetTriangles(new[] { 0, 1, 2, 0, 2, 3 }, 0);
		dome.AddComponent<MeshRenderer>();
		dome.AddComponent<MeshCollider>();
		dome.AddComponent<ReverseNormals>();
		MODULAR strip = Obj("PANELES", lobby, 0, -4).AddComponent<MODULAR>();
		strip.parentmodulos = Obj("PARENT_PANELES", strip.transform);
		strip.SEPARADOR = 12.5f;
		strip.MODULOS = Enumerable.Range(0, 6).Select(i =>
		{
			GameObject panel = Prefab("PANEL_" + i);
			panel.AddComponent<MeshRenderer>();
			return panel;
		}).ToArray();
	}

	// N signs in a row at height Y under PARENT, each drawn with its own shared material.
	static Material[] Signs(string name, Transform parent, int n, float y)
	{
		return Enumerable.Range(0, n).Select(i =>
		{
			Material m = new Material { name = name + i };
			Obj(name + i, parent, 3 * i - 1.5f * (n - 1), y).AddComponent<MeshRenderer>().sharedMaterial = m;
			return m;
		}).ToArray();
	}
}
