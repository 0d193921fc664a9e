// Stand-in for the Facebook SDK for Unity (Facebook.Unity; sign-in is not available here): Init succeeds, nobody is ever logged in.
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	public interface IGraphResult : IResult
	{
	}

	public class AccessToken
	{
	}

	public static class FB
	{
		class Result : ILoginResult, IGraphResult
		{
			public string Error { get; set; }
			public bool Cancelled { get { return false; } }
			public IDictionary<string, object> ResultDictionary { get { return null; } }
			public AccessToken AccessToken { get { return null; } }
		}

		public static bool IsInitialized { get; private set; }

		/// <summary>
		/// Always false here; the SDK gives true once a user is logged in.
		/// </summary>
		public static bool IsLoggedIn { get { return false; } }

		public static void Init(InitDelegate onInitComplete = null)
		{
			IsInitialized = true;
			if (onInitComplete != null)
				onInitComplete();
		}

		public static void ActivateApp()
		{
		}

		/// <summary>
		/// Every login answers with an error and no token, unlike the SDK.
		/// </summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			if (callback != null)
				callback(new Result { Error = "Not logged in: sign-in is not available here" });
		}

		public static void LogOut()
		{
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
		{
			if (callback != null)
				callback(new Result { Error = "Not logged in" });
		}
	}
}
