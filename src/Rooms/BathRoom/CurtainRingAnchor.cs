/*
 * Makes a curtain ring follow its anchor in x and y every frame while keeping its own z.
 */
using UnityEngine;

namespace Assets.Scripts.Rooms.BathRoom
{
    public class CurtainRingAnchor : MonoBehaviour
    {
        [SerializeField]
        private Transform _anchor;

        private Transform _cachedTransform;

        private void Awake()
        {
            _cachedTransform = transform;
        }

        private void Update()
        {
            _cachedTransform.position = new Vector3(_anchor.position.x, _anchor.position.y, _cachedTransform.position.z);
        }
    }
}
