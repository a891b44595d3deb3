// Stand-in for the tk2d (2D Toolkit) plug-in: sprites, text meshes and fonts keep the state they are given and draw nothing.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	[field: SerializeField] public int spriteId { get; set; }
	[field: SerializeField] public Color color { get; set; } = Color.white;

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dFontData : MonoBehaviour
{
}

/// <summary>Text, colour, scale, font and line spacing are kept as set; Commit has nothing left to apply.</summary>
public class tk2dTextMesh : MonoBehaviour
{
	[field: SerializeField] public string text { get; set; } = "";
	[field: SerializeField] public Color color { get; set; } = Color.white;
	[field: SerializeField] public Vector3 scale { get; set; } = Vector3.one;
	[field: SerializeField] public tk2dFontData font { get; set; }
	[field: SerializeField] public float LineSpacing { get; set; }

	public void Commit() { }
}

namespace tk2dRuntime.TileMap
{
	/// <summary>Placeholder: the scripts only name this namespace in a using.</summary>
	public static class Placeholder { }
}
