// Stand-in for Steamworks.NET's callback pump: call results wait until SteamAPI.RunCallbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks {
	public static class SteamAPI {
		static ulong lastCall;
		static List<Action> queue = new List<Action>();
		static Dictionary<ulong, Action<object>> bound = new Dictionary<ulong, Action<object>>();

		static SteamAPI() {
			Engine.Resetting += delegate {
				lastCall = 0;
				queue.Clear();
				bound.Clear();
			};
		}

		// The result of a call: handed on by the next RunCallbacks to the CallResult set on that call.
		internal static SteamAPICall_t Queue(object result) {
			ulong id = ++lastCall;
			queue.Add(delegate {
				Action<object> handler;
				if (bound.TryGetValue(id, out handler)) {
					bound.Remove(id);
					handler(result);
				}
			});
			return new SteamAPICall_t(id);
		}

		internal static void Bind(ulong call, Action<object> handler) {
			bound[call] = handler;
		}

		internal static void Unbind(ulong call) {
			bound.Remove(call);
		}

		// Delivers what was queued before this call; what the handlers queue waits for the next one.
		public static void RunCallbacks() {
			List<Action> due = queue;
			queue = new List<Action>();
			foreach (Action delivery in due) {
				delivery();
			}
		}

		public static void Shutdown() {
		}
	}

	public sealed class CallResult<T> {
		public delegate void APIDispatchDelegate(T param, bool bIOFailure);

		APIDispatchDelegate func;
		ulong call;

		public static CallResult<T> Create(APIDispatchDelegate func) {
			CallResult<T> result = new CallResult<T>();
			result.func = func;
			return result;
		}

		// Waits for one call at a time: setting a new call drops the one set before.
		public void Set(SteamAPICall_t hAPICall) {
			if (call != 0) {
				SteamAPI.Unbind(call);
			}
			call = hAPICall.m_SteamAPICall;
			SteamAPI.Bind(call, delegate(object result) {
				call = 0;
				func((T)result, false);
			});
		}
	}

	public sealed class Callback<T> {
		public delegate void DispatchDelegate(T param);

		public static Callback<T> Create(DispatchDelegate func) {
			return new Callback<T>();
		}
	}
}
