using System;

namespace Assets.Scripts.Lightning.data
{
    /// <summary>
    /// A range set in the inspector; both Min and Max can be drawn.
    /// </summary>
    [Serializable]
    public class MinMaxPairInt
    {
        public int Min;
        public int Max;
    }

    [Serializable]
    public class MinMaxPairFloat
    {
        public float Min;
        public float Max;
    }
}
