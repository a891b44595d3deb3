using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Com.Rooms.LivingRoom
{
    public partial class NewYearGarland
    {
        /// <summary>
        /// The glow jumps to a random bulb of the garland with a random tint twice a second, for as
        /// long as the room is open.
        /// </summary>
        private IEnumerator GarlandAnim()
        {
            while (true)
            {
                _glowingTransform.position = _garlandWps[Random.Range(0, _garlandWps.Count)].position;
                _glowingSprite.color = new Color(Random.value, Random.value, Random.value, 1f);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
