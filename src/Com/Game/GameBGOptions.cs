/*
 * Holds inspector-set colours for the camera background and for the top and main panels in each of
 * three phases. It has no logic of its own; other code reads these fields.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class GameBGOptions : MonoBehaviour
    {
        [SerializeField]
        public Color CameraSkyBoxColor;
        [SerializeField]
        public Color PanelTopPhaseOneColor;
        [SerializeField]
        public Color PanelTopPhaseTwoColor;
        [SerializeField]
        public Color PanelTopPhaseThreeColor;
        [SerializeField]
        public Color PanelPhaseOneColor;
        [SerializeField]
        public Color PanelPhaseTwoColor;
        [SerializeField]
        public Color PanelPhaseThreeColor;
    }
}
