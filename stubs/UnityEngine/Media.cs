// Stand-in for Unity's sprites and sound. Nothing is drawn or heard: sprites and clips are blank
// placeholders with a name, and a renderer or an audio source keeps its state.
namespace UnityEngine {
	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Pause () {
			isPlaying = false;
		}

		public void Stop () {
			isPlaying = false;
		}
	}
}
