// Stand-in for the Unity engine's sound and social services (UnityEngine): no sound is played and
// no sign-in service is reached; the leaderboards keep the scores posted to them.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object { }

	public class AudioSource : Component {
		public bool isPlaying;
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { isPlaying = false; }
	}

	public static class Social {
		public static Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (!scores.ContainsKey(board)) scores[board] = new List<long>();
			scores[board].Add(score);
			callback(true);
		}
	}
}
