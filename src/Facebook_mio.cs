/*
 * The game's use of the Facebook SDK: sign-in with the player's id and first name, the invite
 * share, and profile pictures for the jackpot banner and the tournament ranking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;

public class Facebook_mio : MonoBehaviour {
	/// <summary>
	/// Left by CONECTAR_FACEBOOK: the signed-in id, or "0" when the sign-in failed or was cancelled.
	/// </summary>
	public string ID_FACEBOOK = "0", NOMBRE_FACEBOOK = "";

	public IEnumerator CONECTAR_FACEBOOK () {
		ID_FACEBOOK = "0";
		bool ESPERANDO = true;
		FB.LogInWithReadPermissions (new List<string> { "public_profile" }, delegate (ILoginResult RESULTADO) {
			if (!RESULTADO.Cancelled && string.IsNullOrEmpty (RESULTADO.Error)) {
				ID_FACEBOOK = RESULTADO.AccessToken.UserId;
			}
			ESPERANDO = false;
		});
		while (ESPERANDO) {
			yield return null;
		}
		if (ID_FACEBOOK != "0") {
			ESPERANDO = true;
			FB.API ("/me?fields=first_name", HttpMethod.GET, delegate (IGraphResult RESULTADO) {
				NOMBRE_FACEBOOK = string.IsNullOrEmpty (RESULTADO.Error) ? RESULTADO.ResultDictionary ["first_name"].ToString () : "";
				ESPERANDO = false;
			});
			while (ESPERANDO) {
				yield return null;
			}
		}
	}
	/// <summary>
	/// A posted invite opens the REGALO_INVI pop-up (its reward is paid when it closes), a
	/// cancelled or failed one opens FAIL_INVI, whose button tries again.
	/// </summary>
	public void FEEDSHARE () {
		FB.FeedShare (link: new System.Uri ("https://example.com/"), linkName: "FREE COINS FOR YOU!", linkDescription: "Play with me, it is FREE!", callback: delegate (IShareResult RESULTADO) {
			StartCoroutine (RESPUESTA_INVITAR (!RESULTADO.Cancelled && string.IsNullOrEmpty (RESULTADO.Error)));
		});
	}
	/// <summary>
	/// Waits until the card or pop-up that asked for the share has left the screen (its dark
	/// backdrop is clear), so the answer does not slide in over it.
	/// </summary>
	IEnumerator RESPUESTA_INVITAR (bool OK) {
		HUB HUB = GameObject.Find ("SCRIPT").GetComponent<HUB> ();
		while (HUB.FONDO_FULL.color.a > 0) {
			yield return null;
		}
		if (OK) {
			HUB.StartCoroutine (HUB.CARGAR_POP ("REGALO_INVI", "THANK YOU!", "THANKS FOR INVITING YOUR FRIENDS. 100,000 <ICON>A</ICON> AND 2 HOURS OF DOUBLE XP ARE YOURS!", "COLLECT", true, false));
		} else {
			HUB.StartCoroutine (HUB.CARGAR_POP ("FAIL_INVI", "OOPS!", "THE INVITATION WAS NOT SENT. DO YOU WANT TO TRY AGAIN?", "TRY AGAIN", true, false));
		}
	}
	public IEnumerator CARGARAVATAR_JACPOT (string ID, SpriteRenderer SR) {
		yield return StartCoroutine (FOTO (ID, delegate (Sprite IMAGEN) {
			SR.sprite = IMAGEN;
		}));
	}
	/// <summary>
	/// TOURNAMENT indexes the cache by its list of ids as soon as this starts, so the entry is
	/// added at once and filled when the picture arrives.
	/// </summary>
	public IEnumerator CARGARAVATAR_TORNEO (long ID, List<Sprite> CACHE, SpriteRenderer SR) {
		int INDICE = CACHE.Count;
		CACHE.Add (null);
		yield return StartCoroutine (FOTO (ID.ToString (), delegate (Sprite IMAGEN) {
			CACHE [INDICE] = IMAGEN;
			SR.sprite = IMAGEN;
		}));
	}
	/// <summary>
	/// Asks the Graph API for the profile picture and hands it over as a sprite. Without a
	/// picture the renderer keeps the sprite it had.
	/// </summary>
	IEnumerator FOTO (string ID, System.Action<Sprite> PONER) {
		bool ESPERANDO = true;
		FB.API ("/" + ID + "/picture?type=square&width=128&height=128", HttpMethod.GET, delegate (IGraphResult RESULTADO) {
			if (RESULTADO.Texture != null) {
				PONER (Sprite.Create (RESULTADO.Texture, new Rect (0, 0, RESULTADO.Texture.width, RESULTADO.Texture.height), new Vector2 (0.5f, 0.5f)));
			}
			ESPERANDO = false;
		});
		while (ESPERANDO) {
			yield return null;
		}
	}
}
