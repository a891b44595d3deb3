/*
 * Holds how many batteries remain to be picked in one room level, and is serialized with the rest
 * of the battery data.
 */
using static Assets.Scripts.Com.Enums;
namespace Battery.Data
{
    public sealed class BatteryLevelData
    {
        public Level LevelType { get; set; }
        public int SpawnCount { get; set; }
        public BatteryLevelData(Level level, int spawnCount)
        {
            LevelType = level;
            SpawnCount = spawnCount;
        }
    }
}
