using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class SoundTests
{
	static SONIDO Sonido { get { return GameObject.Find("SONIDO").GetComponent<SONIDO>(); } }
	static AudioSource MusicMaq { get { return Sonido.MUSIC_MAQ; } }
	static string[] Played(bool looping = false) { return AndroidNativeAudio.streams.Where(s => !looping || s.loop < 0).Select(s => s.file).ToArray(); }

	// A player past the tour with the settings given, in the lobby, and with coins to bet.
	static Player Lobby(bool effects, bool music)
	{
		return Play.Lobby(() =>
		{
			ObscuredPrefs.SetLong("BALANCE", 100000);
			ObscuredPrefs.SetBool("MENU_EFECTOS", effects);
			ObscuredPrefs.SetBool("MENU_MUSIC", music);
		});
	}

	static void EnterMachine(Player player)
	{
		player.Run("tap FOCUS_ROOM_2");
		player.Run("wait 5");
		player.Run("tap 01_MAQUINA(Clone)");
		player.Run("wait 5");
	}

	[Fact]
	public void ASpinPlaysItsEffectsWithEffectsOnAndNoneWithThemOff()
	{
		Player player = Lobby(true, false);
		EnterMachine(player);
		AndroidNativeAudio.streams.Clear();
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 6");
		Assert.Contains("SONIDOS/slot_spin.ogg", Played());
		Assert.Contains("SONIDOS/reel_stop.ogg", Played());
		AndroidNativeAudio.Stream loop = AndroidNativeAudio.streams.Single(s => s.loop < 0);
		Assert.Equal("SONIDOS/Spins/spin01.ogg", loop.file);
		Assert.True(loop.stopped);

		ObscuredPrefs.SetBool("MENU_EFECTOS", false);
		AndroidNativeAudio.streams.Clear();
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 6");
		Assert.Empty(AndroidNativeAudio.streams);
		Play.NoException();
	}

	// The menu's music box saves the setting and has SONIDO update the music, as HUB's CARGARMENU does.
	[Fact]
	public void MusicFollowsTheLobbyAndTheMachineAndGoesSilentWithTheSettingOff()
	{
		Player player = Lobby(false, false);
		Assert.False(Sonido.MUSIC_MUSIC.activeSelf);
		Assert.False(MusicMaq.isPlaying);
		ObscuredPrefs.SetBool("MENU_MUSIC", true);
		Sonido.UPDATE_MUSIC(false);
		Assert.True(MusicMaq.isPlaying);
		Assert.Equal("LOBBY", MusicMaq.clip.name);
		Assert.Equal(0.2f, MusicMaq.volume);
		Assert.Equal(0.4f, Sonido.MUSIC_AMB_AS.volume);
		Assert.True(Sonido.MUSIC_AMB_AS.isPlaying);

		EnterMachine(player);
		Assert.Equal("MUSICA0", MusicMaq.clip.name);
		Assert.True(MusicMaq.isPlaying);
		Assert.Equal(0.2f, MusicMaq.volume);
		ObscuredPrefs.SetBool("MENU_MUSIC", false);
		Sonido.UPDATE_MUSIC(false);
		Assert.Equal(0f, MusicMaq.volume);
		Assert.Equal(0f, Sonido.MUSIC_AMB_AS.volume);
		Assert.Equal(-50f, Sonido.OIDO.transform.localPosition.x);

		player.Run("tap SLOT_LOBBY");
		player.Run("wait 8");
		Assert.False(MusicMaq.isPlaying);
		Assert.Null(MusicMaq.clip);
		Play.NoException();
	}

	[Fact]
	public void PauseAndResumeReachTheNativeStreamsAndTheMusicPlayer()
	{
		Player player = Lobby(true, false);
		Assert.NotEmpty(AndroidNativeAudio.streams);
		player.Run("pause");
		Assert.All(AndroidNativeAudio.streams, s => Assert.True(s.paused));
		Assert.Contains("sound: music player paused", Play.Log.ToString());
		player.Run("resume");
		Assert.All(AndroidNativeAudio.streams, s => Assert.False(s.paused));
		Assert.Contains("sound: music player resumed", Play.Log.ToString());
	}

	// 5-reel machines loop their spin sound on MUSIC_SPIN (the next clip in free spins); the reels' stop fades it out and pauses it.
	[Fact]
	public void AFiveReelSpinLoopFadesOutAfterTheStop()
	{
		Player player = Lobby(true, false);
		Sonido.SPINER_5(true, "3", 2);
		Assert.True(Sonido.MUSIC_SPIN.isPlaying);
		Assert.Equal("SPIN4", Sonido.MUSIC_SPIN.clip.name);
		Sonido.SPINER_5(false, "3", 2);
		player.Wait(1);
		Assert.True(Sonido.MUSIC_SPIN.isPlaying);
		Assert.True(Sonido.MUSIC_SPIN.volume < 0.5f);
		player.Wait(1);
		Assert.False(Sonido.MUSIC_SPIN.isPlaying);
		Assert.Equal(1f, Sonido.MUSIC_SPIN.volume);
	}

	// Two TENSION symbols on one spin call EMOCIONAR twice: the first suspense loop stops, the reels' stop ends the second.
	[Fact]
	public void ASecondSuspenseReplacesTheFirstAndTheStopEndsIt()
	{
		Lobby(true, false);
		AndroidNativeAudio.streams.Clear();
		Sonido.SPINER(true, "1");
		Sonido.EMOCIONAR();
		Sonido.EMOCIONAR();
		Sonido.SPINER(false, "1");
		Assert.Equal(new[] { "SONIDOS/Spins/spin01.ogg", "SONIDOS/suspense.ogg", "SONIDOS/suspense.ogg" }, Played(true));
		Assert.All(AndroidNativeAudio.streams, s => Assert.True(s.stopped));
		// Machine 15's spin loop stopped by its own call after a suspense ends the suspense too.
		AndroidNativeAudio.streams.Clear();
		Sonido.SPINER_15(true, "15", 0);
		Sonido.EMOCIONAR();
		Sonido.SPINER_15(false, "15", 0);
		Assert.All(AndroidNativeAudio.streams, s => Assert.True(s.stopped));
	}
}

public class SceneComponentTests
{
	// On a 4:3 screen the hub camera widens, the hub's top and bottom move out and the lobby moves back, with the far camera's split.
	[Fact]
	public void TheLayoutFitsAFourByThreeScreen()
	{
		try
		{
			Screen.width = 1024;
			Screen.height = 768;
			Play.Start().Wait(0.1f);
			Assert.Equal(6.66f, Scene.Camera2D.orthographicSize);
			Assert.Equal(6.67f, GameObject.Find("HUB_TOP").transform.position.y);
			Assert.Equal(-6.67f, GameObject.Find("HUB_BOTTON").transform.position.y);
			Assert.Equal(1.845f, GameObject.Find("ESCENARIO").transform.localPosition.z, 3);
			Assert.Equal(15.222f + 1.845f, Scene.Camera3D.farClipPlane, 3);
			Assert.Equal(Scene.Camera3D.farClipPlane, GameObject.Find("3D_CAMERA_LEJOS").GetComponent<Camera>().nearClipPlane);
		}
		finally
		{
			Screen.width = 1280;
			Screen.height = 720;
		}
	}

	[Fact]
	public void TheSpinnerTurnsWhileLoadingAndTheReelStripsScroll()
	{
		Player player = Play.Start();
		player.Wait(1);
		HUB hub = GameObject.Find("SCRIPT").GetComponent<HUB>();
		hub.loading(true);
		player.Wait(0.1f);
		Assert.NotEqual(0f, GameObject.Find("GIRO_LOADING/DER").transform.eulerAngles.z);
		hub.loading(false);
		Assert.Null(GameObject.Find("GIRO_LOADING"));

		Material reels = GameObject.Find("CARTELES3D").GetComponent<OFFSET_MATERIAL>().REELS;
		float before = reels.mainTextureOffset.y;
		player.Wait(0.2f);
		Assert.NotEqual(before, reels.mainTextureOffset.y);
		Play.NoException();
	}
}
