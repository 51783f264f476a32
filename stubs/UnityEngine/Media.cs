// Stand-in for the Unity engine, which is not rebuilt: sound and line drawing. This machine has no
// sound device and nothing is drawn: a sound prints one line, and a line keeps its values.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		public void PlayOneShot(AudioClip clip)
		{
			System.Console.WriteLine("sound: " + clip.name + " at volume " + volume);
		}
	}

	public class LineRenderer : Component
	{
		public Material material;
		public float width;
		public Vector3[] positions = new Vector3[2];

		public void SetWidth(float start, float end) { width = start; }

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}
}
