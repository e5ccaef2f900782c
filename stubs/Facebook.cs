// Stands in for the Facebook SDK for Unity (sign-in, share dialog, Graph API): nobody is signed in, dialogs come back cancelled and the Graph API answers "not logged in".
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
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			callback(new Result { Cancelled = true });
		}

		public static void FeedShare(string toId = "", Uri link = null, string linkName = "", string linkCaption = "", string linkDescription = "", Uri picture = null, string mediaSource = "", FacebookDelegate<IShareResult> callback = null)
		{
			if (callback != null) callback(new Result { Cancelled = true });
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			callback(new Result { Error = "not logged in" });
		}

		class Result : ILoginResult, IShareResult, IGraphResult
		{
			public string Error { get; set; }
			public bool Cancelled { get; set; }
			public IDictionary<string, object> ResultDictionary { get { return new Dictionary<string, object>(); } }
			public AccessToken AccessToken { get { return null; } }
			public Texture2D Texture { get { return null; } }
		}
	}
}
