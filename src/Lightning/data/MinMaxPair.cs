using System;

namespace Assets.Scripts.Lightning.data
{
    /// <summary>
    /// A range set in the inspector and read with Random.Range(Min, Max).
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
