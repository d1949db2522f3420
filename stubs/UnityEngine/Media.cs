// Stand-in for the Unity engine (namespace UnityEngine): sounds, animations, particles and texts.
// Nothing is played or drawn; what would be is kept in PlayerLoop's record for the host to print.
namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {

		public void PlayOneShot (AudioClip clip) {
			PlayerLoop.Record("sounds", clip.name);
		}
	}

	public class Animation : Behaviour {

		public void Play (string animation) {
			PlayerLoop.Record("animations", animation);
		}
	}

	public class ParticleSystem : Component {

		public void Emit (int count) {
			for (int i = 0; i < count; i++) {
				PlayerLoop.Record("particles", name);
			}
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}
}
