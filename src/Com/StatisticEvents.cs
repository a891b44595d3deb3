/*
 * Translates the enum identifiers used by game code into the string names sent to analytics, then
 * hands those strings to StatisticBinding. Event names come from one table and parameter names
 * from another. GetStatisticParamKey only looks up a parameter name; callers build the string
 * dictionary for LogEventWithParam themselves. InitStatistic starts the backends and logs the
 * session start. Enum values missing from a table are dropped or mapped to an empty string instead
 * of raising an error.
 */
using System.Collections.Generic;
using Assets.Scripts.Com.Services.Statistic;

namespace Assets.Scripts.Com
{
    public class StatisticEvents
    {
        /// <summary>
        /// Maps each event enum value to the name sent to the backends. The strings are spelled
        /// like the member names, so renaming a member does not change what is reported unless this
        /// entry is edited too. An event missing from this table is silently skipped by LogEvent
        /// and LogEventWithParam, so a new StatisticEvent member also needs an entry here.
        /// </summary>
        private static Dictionary<StatisticEvent, string> _events = new Dictionary<StatisticEvent, string>()
        {
            {StatisticEvent.StartSession, "StartSession"},
            {StatisticEvent.StartAchiveScreen, "StartAchiveScreen"},
            {StatisticEvent.TapApp, "TapApp"},
            {StatisticEvent.GameLevel, "GameLevel"},
            {StatisticEvent.Achives, "Achives"},
            {StatisticEvent.GameLevelHelpButtonClick, "GameLevelHelpButtonClick"},
            {StatisticEvent.GameLevelPlayCartoonPlay, "GameLevelPlayCartoonPlay"},
            {StatisticEvent.RoomInteractive, "RoomInteractive"},
            {StatisticEvent.InAppPurchases, "InAppPurchases"},
            {StatisticEvent.FirstLaunch, "FirstLaunch"}
        };

        /// <summary>
        /// Maps each parameter enum value to its reported name and is read only through
        /// GetStatisticParamKey. The dictionary is keyed by the enum's numeric value. If two
        /// members ever shared a number, the collection initializer would throw on the duplicate
        /// key, and every method of this class would then throw TypeInitializationException on
        /// first use.
        /// </summary>
        private static Dictionary<StatisticEventParams, string> _eventsParams = new Dictionary<StatisticEventParams, string>()
        {
            {StatisticEventParams.ItemBotleWithShip, "ItemBotleWithShip"},
            {StatisticEventParams.ItemCamera, "ItemCamera"},
            {StatisticEventParams.ItemCasket, "ItemCasket"},
            {StatisticEventParams.ItemFlashlight, "ItemFlashlight"},
            {StatisticEventParams.ItemVacuumCleaner, "ItemVacuumCleaner"},
            {StatisticEventParams.ItemIron, "ItemIron"},
            {StatisticEventParams.ItemFan, "ItemFan"},
            {StatisticEventParams.ItemFridge, "ItemFridge"},
            {StatisticEventParams.ItemMixer, "ItemMixer"},
            {StatisticEventParams.ItemOven, "ItemOven"},
            {StatisticEventParams.ItemWashingMachine, "ItemWashingMachine"},
            {StatisticEventParams.ItemKoffeeMachine, "ItemKoffeeMachine"},
            {StatisticEventParams.ItemAquarium, "ItemAquarium"},
            {StatisticEventParams.ItemComputer, "ItemComputer"},
            {StatisticEventParams.ItemHeadphones, "ItemHeadphones"},
            {StatisticEventParams.ItemKeyboard, "ItemKeyboard"},
            {StatisticEventParams.ItemPhone, "ItemPhone"},
            {StatisticEventParams.ItemElectricMeter, "ItemElectricMeter"},
            {StatisticEventParams.ItemDryerFeet, "ItemDryerFeet"},
            {StatisticEventParams.ItemBell, "ItemBell"},
            {StatisticEventParams.ItemLocker, "ItemLocker"},
            {StatisticEventParams.ItemUmbrella, "ItemUmbrella"},
            {StatisticEventParams.ItemPrinter, "ItemPrinter"},
            {StatisticEventParams.ItemWaterFaucet, "ItemWaterFaucet"},
            {StatisticEventParams.ItemWaterHeater, "ItemWaterHeater"},
            {StatisticEventParams.ItemToothbrush, "ItemToothbrush"},
            {StatisticEventParams.ItemDryerHand, "ItemDryerHand"},
            {StatisticEventParams.ItemBathtub, "ItemBathtub"},
            {StatisticEventParams.ItemDrill, "ItemDrill"},
            {StatisticEventParams.ItemRobot, "ItemRobot"},
            {StatisticEventParams.ItemConsole, "ItemConsole"},
            {StatisticEventParams.ItemRadioBabysitter, "ItemRadioBabysitter"},
            {StatisticEventParams.ItemReadingLamp, "ItemReadingLamp"},
            {StatisticEventParams.ItemNewYearTree, "ItemNewYearTree"},
            {StatisticEventParams.ItemAutosaw, "ItemAutosaw"},
            {StatisticEventParams.ItemCutter, "ItemCutter"},
            {StatisticEventParams.ItemRobohand, "ItemRobohand"},
            {StatisticEventParams.ItemFlaskSystem, "ItemFlaskSystem"},
            {StatisticEventParams.ItemMicroscope, "ItemMicroscope"},
            {StatisticEventParams.ItemQuadrocopter, "ItemQuadrocopter"},
            {StatisticEventParams.ItemCyberdog, "ItemCyberdog"},
            {StatisticEventParams.ItemPasteMachine, "ItemPasteMachine"},
            {StatisticEventParams.AchiveBotleWithShip, "AchiveBotleWithShip"},
            {StatisticEventParams.AchiveCamera, "AchiveCamera"},
            {StatisticEventParams.AchiveCasket, "AchiveCasket"},
            {StatisticEventParams.AchiveFlashlight, "AchiveFlashlight"},
            {StatisticEventParams.AchiveVacuumCleaner, "AchiveVacuumCleaner"},
            {StatisticEventParams.AchiveIron, "AchiveIron"},
            {StatisticEventParams.AchiveFan, "AchiveFan"},
            {StatisticEventParams.AchiveFridge, "AchiveFridge"},
            {StatisticEventParams.AchiveMixer, "AchiveMixer"},
            {StatisticEventParams.AchiveOven, "AchiveOven"},
            {StatisticEventParams.AchiveWashingMachine, "AchiveWashingMachine"},
            {StatisticEventParams.AchiveKoffeeMachine, "AchiveKoffeeMachine"},
            {StatisticEventParams.AchiveAquarium, "AchiveAquarium"},
            {StatisticEventParams.AchiveComputer, "AchiveComputer"},
            {StatisticEventParams.AchiveHeadphones, "AchiveHeadphones"},
            {StatisticEventParams.AchiveKeyboard, "AchiveKeyboard"},
            {StatisticEventParams.AchivePhone, "AchivePhone"},
            {StatisticEventParams.AchiveBell, "AchiveBell"},
            {StatisticEventParams.AchiveLocker, "AchiveLocker"},
            {StatisticEventParams.AchiveDryerFeet, "AchiveDryerFeet"},
            {StatisticEventParams.AchiveElectricMeter, "AchiveElectricMeter"},
            {StatisticEventParams.AchiveUmbrella, "AchiveUmbrella"},
            {StatisticEventParams.AchivePrinter, "AchivePrinter"},
            {StatisticEventParams.AchiveWaterFaucet, "AchiveWaterFaucet"},
            {StatisticEventParams.AchiveWaterHeater, "AchiveWaterHeater"},
            {StatisticEventParams.AchiveToothbrush, "AchiveToothbrush"},
            {StatisticEventParams.AchiveDryerHand, "AchiveDryerHand"},
            {StatisticEventParams.AchiveBathtub, "AchiveBathtub"},
            {StatisticEventParams.AchiveDrill, "AchiveDrill"},
            {StatisticEventParams.AchiveRobot, "AchiveRobot"},
            {StatisticEventParams.AchiveConsole, "AchiveConsole"},
            {StatisticEventParams.AchiveRadioBabysitter, "AchiveRadioBabysitter"},
            {StatisticEventParams.AchiveReadingLamp, "AchiveReadingLamp"},
            {StatisticEventParams.AchiveNewYearTree, "AchiveNewYearTree"},
            {StatisticEventParams.AchiveAutosaw, "AchiveAutosaw"},
            {StatisticEventParams.AchiveCutter, "AchiveCutter"},
            {StatisticEventParams.AchiveRobohand, "AchiveRobohand"},
            {StatisticEventParams.AchiveFlaskSystem, "AchiveFlaskSystem"},
            {StatisticEventParams.AchiveMicroscope, "AchiveMicroscope"},
            {StatisticEventParams.AchiveQuadrocopter, "AchiveQuadrocopter"},
            {StatisticEventParams.AchiveCyberdog, "AchiveCyberdog"},
            {StatisticEventParams.AchivePasteMachine, "AchivePasteMachine"},
            {StatisticEventParams.AchiveFixikRank1, "AchiveFixikRank1"},
            {StatisticEventParams.AchiveFixikRank2, "AchiveFixikRank2"},
            {StatisticEventParams.AchiveFixikRank3, "AchiveFixikRank3"},
            {StatisticEventParams.AchiveFixikRank4, "AchiveFixikRank4"},
            {StatisticEventParams.AchiveAllItems, "AchiveAllItems"},
            {StatisticEventParams.AchiveSpider, "AchiveSpider"},
            {StatisticEventParams.AchiveBolt, "AchiveBolt"},
            {StatisticEventParams.AchiveCoin, "AchiveCoin"},
            {StatisticEventParams.AchiveGodCow, "AchiveGodCow"},
            {StatisticEventParams.AchiveMagnets, "AchiveMagnets"},
            {StatisticEventParams.RoomFixicBolt, "RoomFixicBolt"},
            {StatisticEventParams.RoomSpider, "RoomSpider"},
            {StatisticEventParams.InAppPurchaseRemoveAd, "InAppPurchaseRemoveAd"},
            {StatisticEventParams.InAppPurchaseTips, "InAppPurchaseTips"},
            {StatisticEventParams.InAppPurchaseBatteryPack1, "InAppPurchaseBatteryPack1"},
            {StatisticEventParams.InAppPurchaseBatteryPack2, "InAppPurchaseBatteryPack2"},
            {StatisticEventParams.InAppPurchaseBatteryPack1Sale, "InAppPurchaseBatteryPack1Sale"},
            {StatisticEventParams.InAppPurchaseBatteryPack2Sale, "InAppPurchaseBatteryPack2Sale"}
        };

        /// <summary>
        /// Members take implicit values in declaration order, starting at 0 for StartSession.
        /// Inserting a member in the middle shifts the numbers of every member after it.
        /// </summary>
        public enum StatisticEvent
        {
            StartSession,
            StartAchiveScreen,
            TapApp,
            GameLevel,
            Achives,
            GameLevelHelpButtonClick,
            GameLevelPlayCartoonPlay,
            RoomInteractive,
            InAppPurchases,
            FirstLaunch
        }

        /// <summary>
        /// Every member has an explicit number, and the numbers do not follow declaration order:
        /// ItemIron is 56, while its neighbours ItemVacuumCleaner and ItemFan are 4 and 5.
        /// Reordering members therefore keeps their values. A new member needs a number no other
        /// member uses, both because of the duplicate-key rule on the table above and so that
        /// existing values keep their meaning.
        /// </summary>
        public enum StatisticEventParams
        {
            ItemBotleWithShip = 0,
            ItemCamera = 1,
            ItemCasket = 2,
            ItemFlashlight = 3,
            ItemVacuumCleaner = 4,
            ItemIron = 56,
            ItemFan = 5,
            ItemFridge = 6,
            ItemMixer = 7,
            ItemOven = 8,
            ItemWashingMachine = 9,
            ItemKoffeeMachine = 58,
            ItemAquarium = 10,
            ItemComputer = 11,
            ItemHeadphones = 12,
            ItemKeyboard = 13,
            ItemPhone = 14,
            ItemElectricMeter = 44,
            ItemDryerFeet = 45,
            ItemBell = 46,
            ItemLocker = 47,
            ItemUmbrella = 48,
            ItemPrinter = 55,
            ItemWaterFaucet = 60,
            ItemWaterHeater = 61,
            ItemToothbrush = 62,
            ItemDryerHand = 63,
            ItemBathtub = 64,
            ItemDrill = 75,
            ItemRobot = 76,
            ItemConsole = 77,
            ItemRadioBabysitter = 78,
            ItemReadingLamp = 79,
            ItemNewYearTree = 80,
            ItemAutosaw = 83,
            ItemFlaskSystem = 84,
            ItemRobohand = 85,
            ItemMicroscope = 86,
            ItemCutter = 87,
            ItemQuadrocopter = 93,
            ItemCyberdog = 95,
            ItemPasteMachine = 97,

            /// <summary>
            /// Achievement members follow the same pattern of explicit, non-sequential numbers:
            /// AchiveCutter is 92, while AchiveRobohand, declared after it, is 90.
            /// </summary>
            AchiveBotleWithShip = 15,
            AchiveCamera = 16,
            AchiveCasket = 17,
            AchiveFlashlight = 18,
            AchiveVacuumCleaner = 19,
            AchiveIron = 57,
            AchiveFan = 20,
            AchiveFridge = 21,
            AchiveMixer = 22,
            AchiveOven = 23,
            AchiveWashingMachine = 24,
            AchiveKoffeeMachine = 59,
            AchiveAquarium = 25,
            AchiveComputer = 26,
            AchiveHeadphones = 27,
            AchiveKeyboard = 28,
            AchivePhone = 29,
            AchiveBell = 49,
            AchiveLocker = 50,
            AchiveDryerFeet = 51,
            AchiveElectricMeter = 52,
            AchiveUmbrella = 53,
            AchivePrinter = 54,
            AchiveWaterFaucet = 65,
            AchiveWaterHeater = 66,
            AchiveToothbrush = 67,
            AchiveDryerHand = 68,
            AchiveBathtub = 69,
            AchiveDrill = 70,
            AchiveRobot = 71,
            AchiveConsole = 72,
            AchiveRadioBabysitter = 73,
            AchiveReadingLamp = 74,
            AchiveNewYearTree = 81,
            AchiveAutosaw = 88,
            AchiveCutter = 92,
            AchiveRobohand = 90,
            AchiveFlaskSystem = 89,
            AchiveMicroscope = 91,
            AchiveQuadrocopter = 94,
            AchiveCyberdog = 96,
            AchivePasteMachine = 98,

            AchiveFixikRank1 = 30,
            AchiveFixikRank2 = 31,
            AchiveFixikRank3 = 32,
            AchiveFixikRank4 = 33,
            AchiveAllItems = 34,
            AchiveSpider = 35,
            AchiveBolt = 36,
            AchiveCoin = 37,
            AchiveGodCow = 38,
            AchiveMagnets = 39,

            RoomFixicBolt = 40,
            RoomSpider = 41,

            /// <summary>
            /// Purchase members sit in two separate ranges, 42 to 43 and 99 to 102, so the
            /// neighbouring values do not show which number is still unused.
            /// </summary>
            InAppPurchaseRemoveAd = 42,
            InAppPurchaseTips = 43,
            InAppPurchaseBatteryPack1 = 99,
            InAppPurchaseBatteryPack2 = 100,
            InAppPurchaseBatteryPack1Sale = 101,
            InAppPurchaseBatteryPack2Sale = 102
        }

        /// <summary>
        /// The backends must start before anything is logged, because StatisticBinding forwards
        /// only to a backend whose flag its init has set. On a first run the binding logs
        /// FirstLaunch during init, so FirstLaunch reaches the backends before StartSession does.
        /// </summary>
        public static void InitStatistic()
        {
            StatisticBinding.InitStatistic();

            LogEvent(StatisticEvent.StartSession);
        }

        /// <summary>
        /// Returns the table string for a parameter, or string.Empty when the value has no entry.
        /// For example, (StatisticEventParams)82 has no entry because no member uses 82.
        /// </summary>
        public static string GetStatisticParamKey(StatisticEventParams statisticEventParam)
        {
            string key;
            if (_eventsParams.TryGetValue(statisticEventParam, out key))
            {
                return key;
            }

            return string.Empty;
        }

        /// <summary>
        /// Unknown events produce no log output at all here, whereas StatisticBinding writes a
        /// debug line for each event it receives.
        /// </summary>
        public static void LogEvent(StatisticEvent statisticEvent)
        {
            string key;
            if (_events.TryGetValue(statisticEvent, out key))
            {
                StatisticBinding.LogEvent(key);
            }
        }

        public static void LogEventWithParam(StatisticEvent statisticEvent, Dictionary<string, string> statisticEventParams)
        {
            // TryGetValue overwrites this initial value either way. On a miss the key becomes null
            // rather than empty, but it is not used in that case.
            string key = string.Empty;
            if (_events.TryGetValue(statisticEvent, out key))
            {

                // The dictionary is passed through untouched. A null dictionary gets past this
                // method and fails only in StatisticBinding, and only when the event has a table
                // entry.
                StatisticBinding.LogEventWithParam(key, statisticEventParams);
            }
        }
    }
}
