// Stands in for the Facebook SDK for Unity (sign-in, share dialog, Graph API), a sign-in service: one local account signs in, shares
// are posted, the Graph API answers the first name and a blank picture. Not Facebook: nothing leaves this machine.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface ILoginResult : IResult { AccessToken AccessToken { get; } }

	public interface IShareResult : IResult { }

	public interface IGraphResult : IResult { Texture2D Texture { get; } }

	public class AccessToken
	{
		public string UserId { get; set; }
	}

	public static class FB
	{
		// Host: the local account's id and first name (settings FACEBOOK_ID, FACEBOOK_NAME), and the setting FACEBOOK_CANCEL=1 that
		// makes the sign-in and share dialogs come back cancelled, as a player who cancels.
		public static string UserId = Environment.GetEnvironmentVariable("FACEBOOK_ID") ?? "1000001";
		public static string FirstName = Environment.GetEnvironmentVariable("FACEBOOK_NAME") ?? "Alex";
		public static bool Cancel = Environment.GetEnvironmentVariable("FACEBOOK_CANCEL") == "1";
		static bool loggedIn;

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			loggedIn |= !Cancel;
			callback(new Result { Cancelled = Cancel, Token = Cancel ? null : new AccessToken { UserId = UserId } });
		}

		public static void FeedShare(string toId = "", Uri link = null, string linkName = "", string linkCaption = "", string linkDescription = "", Uri picture = null, string mediaSource = "", FacebookDelegate<IShareResult> callback = null)
		{
			if (!Cancel) Debug.Log("Facebook: posted " + linkName + " " + link);
			if (callback != null) callback(new Result { Cancelled = Cancel });
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			if (!loggedIn) callback(new Result { Error = "not logged in" });
			else if (query.Contains("/picture")) callback(new Result { Picture = new Texture2D(128, 128) });
			else callback(new Result { Values = new Dictionary<string, object> { { "first_name", FirstName } } });
		}

		class Result : ILoginResult, IShareResult, IGraphResult
		{
			public string Error { get; set; }
			public bool Cancelled { get; set; }
			public AccessToken Token;
			public Dictionary<string, object> Values = new Dictionary<string, object>();
			public Texture2D Picture;
			public IDictionary<string, object> ResultDictionary { get { return Values; } }
			public AccessToken AccessToken { get { return Token; } }
			public Texture2D Texture { get { return Picture; } }
		}
	}
}
