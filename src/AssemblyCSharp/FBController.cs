/*
 * Wraps the Facebook SDK for login. `init` initializes the SDK and activates the app, or only
 * activates it if the SDK is already initialized. `StartFacebookLogin` asks for public_profile and
 * email, then reads id, name, email and picture through one Graph call and hands them to
 * onSuccess. Every error or cancel along the way calls onFailure instead. `Read` walks the nested
 * result dictionaries without throwing when a level is missing.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Facebook login over the Facebook SDK.
	/// </summary>
	public class FBController
	{
		public void init ()
		{
			if (!FB.IsInitialized) {
				// ActivateApp is passed as the init callback, so activation happens only once
				// initialization has finished, not right after this call returns.
				FB.Init (FB.ActivateApp);
			} else {
				FB.ActivateApp ();
			}
		}

		/// <summary>
		/// Logs in and reads the profile; onSuccess gets (id, name, email, picture url).
		/// </summary>
		public void StartFacebookLogin (Action<string, string, string, string> onSuccess, Action onFailure)
		{
			// An error text, a cancelled dialog or a missing access token each end the login here
			// with one onFailure call; the profile request is never sent in those cases.
			FB.LogInWithReadPermissions (new[] { "public_profile", "email" }, result => {
				if (!string.IsNullOrEmpty (result.Error) || result.Cancelled || result.AccessToken == null) {
					Debug.Log ("Facebook login failed: " + result.Error);
					onFailure ();
					return;
				}
				// The profile request runs only after a successful login, inside its callback, so
				// onSuccess always comes after both SDK calls have returned.
				FB.API ("/me?fields=id,name,email,picture", HttpMethod.GET, graph => {
					if (!string.IsNullOrEmpty (graph.Error)) {
						Debug.Log ("Facebook profile failed: " + graph.Error);
						onFailure ();
						return;
					}
					IDictionary<string, object> profile = graph.ResultDictionary;
					// A key missing from the result makes Read return null, and `Convert.ToString`
					// turns a null object into an empty string. For example, a profile without
					// email passes "" as the third argument.
					onSuccess (Convert.ToString (Read (profile, "id")), Convert.ToString (Read (profile, "name")),
						Convert.ToString (Read (profile, "email")), Convert.ToString (Read (Read (Read (profile, "picture"), "data"), "url")));
				});
			});
		}

		public void Facebooklogout ()
		{
			if (FB.IsLoggedIn) {
				FB.LogOut ();
			}
		}

		/// <summary>
		/// Returns null when data is not a string-keyed dictionary or lacks the key. That lets
		/// picture → data → url be chained: a missing level gives null at every later step.
		/// </summary>
		private static object Read (object data, string key)
		{
			IDictionary<string, object> dictionary = data as IDictionary<string, object>;
			object value = null;
			if (dictionary != null) {
				dictionary.TryGetValue (key, out value);
			}
			return value;
		}
	}
}
