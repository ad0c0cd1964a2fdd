// Stand-in for the phone's Java AdWhirl banner layout (com.galbelor.plugins.AdWhirlLayout): keeps its
// position, visibility and maximum size; no ads are fetched (the ad service is not rebuilt).
namespace com.galbelor.plugins {
	public class AdWhirlLayout {
		public static readonly AdWhirlLayout Instance = new AdWhirlLayout();

		public int X { get; private set; }
		public int Y { get; private set; }
		public bool Visible { get; private set; }
		int MaxWidth { get; set; }
		int MaxHeight { get; set; }

		static AdWhirlLayout() {
			UnityEngine.Host.OnReset += Instance.Clear;
		}

		AdWhirlLayout() { Clear(); }

		void Clear() {
			// The layout sits in the activity from launch: shown at the top-left corner.
			X = 0; Y = 0;
			Visible = true;
			MaxWidth = 320; MaxHeight = 50;
		}

		public void setPosition(int x, int y) { X = x; Y = y; }
		public void setVisible(bool visible) { Visible = visible; }
		public bool isVisible() { return Visible; }

		public void setMaxSize(int maxWidth, int maxHeight, bool calcScreenDensity) {
			// Screen density is 1 here, so the flag changes nothing.
			MaxWidth = maxWidth; MaxHeight = maxHeight;
		}

		public int getMaxWidth(bool calcScreenDensity) { return MaxWidth; }
		public int getMaxHeight(bool calcScreenDensity) { return MaxHeight; }

		public void rotateThreadedNow() { }
	}
}
