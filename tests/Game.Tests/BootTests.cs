/*
 * Starts the game, sets the balance to 2500 through VALUES after one second, then checks the saved
 * BALANCE and the header text with no further wait.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void ABalanceChangeIsSavedAndShownInTheHeaderAtOnce()
	{
		Player player = Play.Start();
		player.Wait(1);
		GameObject.Find("VALUES").GetComponent<VALUES>().CHANGE_BALANCE(2500);
		Assert.Equal(2500, ObscuredPrefs.GetLong("BALANCE"));
		Assert.Contains("2,500", GameObject.Find("TX_HEADER1").GetComponent<CatlikeCoding.TextBox.TextBox>().text);
	}
}
