// Stands in for the Unity engine: cameras, colliders, renderers, meshes, textures and sound, only as
// this game calls them. There is no drawing and no sound device: each keeps its state.
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer {
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);

		public float aspect {
			get { return Screen.width * rect.width / (Screen.height * rect.height); }
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray { origin = position };
		}
	}

	/// <summary>
	/// A box of size around the transform's position; a ray hits when its x and y fall inside.
	/// </summary>
	public class Collider : Component {
		public Vector3 size;

		public bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			Vector3 p = transform.position;
			return System.Math.Abs(ray.origin.x - p.x) <= size.x / 2 && System.Math.Abs(ray.origin.y - p.y) <= size.y / 2;
		}
	}

	public class Mesh : Object {
		Vector3[] _vertices = new Vector3[0];

		public Vector3[] vertices {
			get { return (Vector3[])_vertices.Clone(); }
			set { _vertices = (Vector3[])value.Clone(); }
		}
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public class Shader : Object {
	}

	public class Material : Object {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Pause() {
			isPlaying = false;
		}

		public void Stop() {
			isPlaying = false;
		}
	}
}
