// Stand-in for the phone's Java analytics tracker, under the Java class name that src/GameAnalytics.cs
// gives: every call is kept in a list (the analytics service is not rebuilt).
using System.Collections.Generic;

namespace com.galbelor.plushwarstd {
	public class GameAnalytics {
		public static readonly GameAnalytics Instance = new GameAnalytics();

		// e.g. "trackEvent(In-App, Click, com.galbelor.plush.100_plushcredit, 1)", "trackPageView(Menu)".
		readonly List<string> calls = new List<string>();
		public IReadOnlyList<string> Calls { get { return calls; } }

		static GameAnalytics() {
			UnityEngine.Host.OnReset += Instance.calls.Clear;
		}

		public static GameAnalytics GetInstance() { return Instance; }

		public void trackEvent(string category, string action, string label, int value) {
			calls.Add("trackEvent(" + category + ", " + action + ", " + label + ", " + value + ")");
		}

		public void trackPageView(string page) {
			calls.Add("trackPageView(" + page + ")");
		}

		public void setCustomVariable(int index, string name, string value, int scope) {
			calls.Add("setCustomVariable(" + index + ", " + name + ", " + value + ", " + scope + ")");
		}
	}
}
