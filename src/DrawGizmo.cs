/*
 * Stores an inspector-set gizmo colour, red by default, and size, 0.3.
 */
using UnityEngine;

public class DrawGizmo : MonoBehaviour {

	public Color _gizmoColor = Color.red;

	public float _gizmoSize = 0.3f;
}
