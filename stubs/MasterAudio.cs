// Stand-in for the Master Audio plug-in, which no registry serves: the sound is the device's, so each
// call prints what it would play or stop.
using System;

namespace DarkTonic.MasterAudio {
	public class MasterAudio {
		public static void PlaySound (string sType) => Console.WriteLine ("[sound] " + sType);
		public static void StopBus (string busName) => Console.WriteLine ("[stop] " + busName);
	}
}
