/*
 * Four integer counter thresholds, one per achievement rank from 1 to 4, set in constructor order
 * and left publicly writable.
 */
namespace Assets.Scripts.Com.Achives
{
    public class AchiveRequirements
    {
        public int AchiveRank1;
        public int AchiveRank2;
        public int AchiveRank3;
        public int AchiveRank4;

        public AchiveRequirements(int achiveRank1, int achiveRank2, int achiveRank3, int achiveRank4)
        {
            AchiveRank1 = achiveRank1;
            AchiveRank2 = achiveRank2;
            AchiveRank3 = achiveRank3;
            AchiveRank4 = achiveRank4;
        }
    }
}
