using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class HubButtonsTests
{
	// The tour's hint cone over the machine room stays at level 1 and goes at level 3; then the elevator's sound,
	// the new-app card, its link and its close.
	[Fact]
	public void TheConeTheElevatorAndTheNewAppCard()
	{
		Player player = FirstRunTests.Wheels();
		Drag lobby = GameObject.Find("LOBBY").GetComponent<Drag>();
		ObscuredPrefs.SetInt("LEVEL", 1);
		player.Run("tap CONO");
		Assert.NotNull(GameObject.Find("CONO_GO"));
		float angle = lobby.ESCENARIO.transform.localEulerAngles.y;
		player.Run("drag 300");
		player.Run("wait 2");
		Assert.Equal(angle, lobby.ESCENARIO.transform.localEulerAngles.y);
		ObscuredPrefs.SetInt("LEVEL", 3);
		player.Run("tap CONO");
		Assert.Null(GameObject.Find("CONO_GO"));
		player.Run("drag 300");
		player.Run("wait 2");
		Assert.NotEqual(angle, lobby.ESCENARIO.transform.localEulerAngles.y);

		// Effects are on as the menu's checkbox leaves them.
		ObscuredPrefs.SetBool("MENU_EFECTOS", true);
		int last = AndroidNativeAudio.streams.Select(s => s.id).DefaultIfEmpty().Max();
		player.Run("tap ASCENSOR");
		Assert.Contains(AndroidNativeAudio.streams, s => s.id > last && s.file == "SONIDOS/whoosh.ogg");

		player.Run("tap NEWAPP");
		player.Run("wait 2");
		Assert.NotNull(GameObject.Find("NEWAPP_FULL"));
		player.Run("tap URLVEGASTOWER");
		Assert.Contains("OpenURL: https://example.com/vegastower", Play.Log.ToString());
		player.Run("wait 2");
		player.Run("tap NEWAPP");
		player.Run("wait 2");
		player.Run("tap EXIT_FULL");
		player.Run("wait 2");
		Assert.Null(GameObject.Find("NEWAPP_FULL"));
		Play.NoException();
	}
}
