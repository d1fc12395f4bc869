// Stand-in for the Facebook SDK for Unity: init works, nobody is logged in, log-ins answer cancelled, graph calls answer with an error.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity {
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod {
		GET,
		POST
	}

	public interface IResult {
		string Error { get; }
		string RawResult { get; }
	}

	public interface IGraphResult : IResult {
		Texture2D Texture { get; }
	}

	public interface ILoginResult : IResult {
	}

	public interface IAppRequestResult : IResult {
	}

	public class AccessToken {
		// Nobody is logged in.
		public static AccessToken CurrentAccessToken {
			get { return null; }
		}

		public IEnumerable<string> Permissions { get; private set; }

		public string UserId { get; private set; }
	}

	public static class FB {
		static bool initialized;

		static FB() {
			Engine.Resetting += delegate {
				initialized = false;
			};
		}

		public static string AppId {
			// A fixed text here; the SDK reads the app id from the project's Facebook settings.
			get { return "FACEBOOK_APP_ID"; }
		}

		public static bool IsInitialized {
			get { return initialized; }
		}

		public static bool IsLoggedIn {
			get { return false; }
		}

		/// <summary>
		/// onHideUnity is never called here; the SDK calls it when its dialogs hide or show the
		/// game.
		/// </summary>
		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
			initialized = true;
			onInitComplete();
		}

		/// <summary>
		/// Does nothing here; the SDK logs an app activation event.
		/// </summary>
		public static void ActivateApp() {
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
			callback(Reply.Cancel());
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
			callback(Reply.Cancel());
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null) {
			if (callback != null) {
				callback(Reply.Fail("Not logged in"));
			}
		}

		public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback) {
			if (callback != null) {
				callback(Reply.Cancel());
			}
		}

		class Reply : IGraphResult, ILoginResult, IAppRequestResult {
			public string Error { get; private set; }
			public string RawResult { get; private set; }
			public Texture2D Texture { get; private set; }

			public static Reply Cancel() {
				Reply reply = new Reply();
				reply.RawResult = "{\"cancelled\":true}";
				return reply;
			}

			public static Reply Fail(string error) {
				Reply reply = new Reply();
				reply.Error = error;
				reply.RawResult = "{\"error\":{\"message\":\"" + error + "\"}}";
				return reply;
			}
		}
	}
}
