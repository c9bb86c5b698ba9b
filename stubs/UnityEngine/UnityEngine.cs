// Stand-in for the Unity engine, which hosts these scripts and is not rebuilt here: only the
// members the scripts use, so that they build and run outside the engine.
namespace UnityEngine {

	public class MonoBehaviour {
	}

	public static class Debug {
		// Writes the message to standard output, one line.
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}
}
