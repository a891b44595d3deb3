// Stand-in for the Unity engine: renderers keep the state they are given and draw nothing.

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] _positions = new Vector3[0];
		public int positionCount { get { return _positions.Length; } }
		public void SetVertexCount(int count) { System.Array.Resize(ref _positions, count); }
		public void SetPosition(int index, Vector3 position) { _positions[index] = position; }
		public Vector3 GetPosition(int index) { return _positions[index]; }
	}
}
