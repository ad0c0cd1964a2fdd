// Stand-in for the phone's Java class com.unity3d.player.UnityPlayer: UnitySendMessage is queued for the
// host loop.
namespace com.unity3d.player {
	public class UnityPlayer {
		public static void UnitySendMessage(string objectName, string method, string arg) {
			UnityEngine.Host.QueueMessage(objectName, method, arg);
		}
	}
}
