/*
 * Static catalogue of the items placed in each room, held in one list built by a collection
 * initializer the first time RoomItems is used. Each entry ties an Enums.ItemType to its room, a
 * name, a path under Game/Items, an achievement, a number, a statistics parameter and two flags.
 * FindItemViaEnum looks an entry up by its type.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Com.Scenes
{
    /// <summary>
    /// Holds only static members, so the list is shared by every caller for the life of the app.
    /// Adding, removing or reordering entries changes what every later lookup sees.
    /// </summary>
    public class RoomItems
    {
        private static bool isInitialized;

        /// <summary>
        /// Each row passes a flag, the room level, the item type, and a name equal to the type name
        /// without its room prefix. Then come Game/Items/ plus the full type name, the achievement
        /// of that name, an integer, the statistics parameter named Item plus that name, and a
        /// second flag. Prefixes follow the room: L_, K_, B_, H_, Ba_, C_ and La_. Of the 42 rows,
        /// seven are LivingRoom, five LaboratoryRoom and six each for the rest. The integers 1 to
        /// 16 appear once each, rising in list order, and all other rows have -1. The first flag is
        /// false only for NewYearTree; the last is true only for Quadrocopter, PasteMachine,
        /// Cyberdog and Robohand.
        /// </summary>
        public static List<RoomItem> Items = new List<RoomItem>
        {
            //Living
            new RoomItem(true, Enums.Level.LivingRoom, Enums.ItemType.L_VacuumCleaner,      "VacuumCleaner",      "Game/Items/L_VacuumCleaner",      Enums.Achives.VacuumCleaner,      1,  StatisticEvents.StatisticEventParams.ItemVacuumCleaner,      false),
            new RoomItem(true, Enums.Level.LivingRoom, Enums.ItemType.L_Casket,             "Casket",             "Game/Items/L_Casket",             Enums.Achives.Casket,             2,  StatisticEvents.StatisticEventParams.ItemCasket,             false),
            new RoomItem(true, Enums.Level.LivingRoom, Enums.ItemType.L_Flashlight,         "Flashlight",         "Game/Items/L_Flashlight",         Enums.Achives.Flashlight,         3,  StatisticEvents.StatisticEventParams.ItemFlashlight,         false),
            new RoomItem(true, Enums.Level.LivingRoom, Enums.ItemType.L_BotleWithShip,      "BotleWithShip",      "Game/Items/L_BotleWithShip",      Enums.Achives.BotleWithShip,      4,  StatisticEvents.StatisticEventParams.ItemBotleWithShip,      false),
            new RoomItem(true, Enums.Level.LivingRoom, Enums.ItemType.L_Camera,             "Camera",             "Game/Items/L_Camera",             Enums.Achives.Camera,             5,  StatisticEvents.StatisticEventParams.ItemCamera,             false),
            new RoomItem(true, Enums.Level.LivingRoom, Enums.ItemType.L_Iron,               "Iron",               "Game/Items/L_Iron",               Enums.Achives.Iron,               -1, StatisticEvents.StatisticEventParams.ItemIron,               false),
            new RoomItem(false, Enums.Level.LivingRoom, Enums.ItemType.L_NewYearTree,        "NewYearTree",        "Game/Items/L_NewYearTree",        Enums.Achives.NewYearTree,        -1, StatisticEvents.StatisticEventParams.ItemNewYearTree,        false),

            //Kithen
            new RoomItem(true, Enums.Level.KitchenRoom, Enums.ItemType.K_Fan,               "Fan",                "Game/Items/K_Fan",                Enums.Achives.Fan,                6,  StatisticEvents.StatisticEventParams.ItemFan,                false),
            new RoomItem(true, Enums.Level.KitchenRoom, Enums.ItemType.K_Fridge,            "Fridge",             "Game/Items/K_Fridge",             Enums.Achives.Fridge,             7,  StatisticEvents.StatisticEventParams.ItemFridge,             false),
            new RoomItem(true, Enums.Level.KitchenRoom, Enums.ItemType.K_Mixer,             "Mixer",              "Game/Items/K_Mixer",              Enums.Achives.Mixer,              8,  StatisticEvents.StatisticEventParams.ItemMixer,              false),
            new RoomItem(true, Enums.Level.KitchenRoom, Enums.ItemType.K_Oven,              "Oven",               "Game/Items/K_Oven",               Enums.Achives.Oven,               9,  StatisticEvents.StatisticEventParams.ItemOven,               false),
            new RoomItem(true, Enums.Level.KitchenRoom, Enums.ItemType.K_WashingMachine,    "WashingMachine",     "Game/Items/K_WashingMachine",     Enums.Achives.WashingMachine,     10, StatisticEvents.StatisticEventParams.ItemWashingMachine,     false),
            new RoomItem(true, Enums.Level.KitchenRoom, Enums.ItemType.K_KoffeeMachine,     "KoffeeMachine",      "Game/Items/K_KoffeeMachine",      Enums.Achives.KoffeeMachine,      -1, StatisticEvents.StatisticEventParams.ItemKoffeeMachine,      false),

            //Bed
            new RoomItem(true, Enums.Level.BedRoom, Enums.ItemType.B_Computer,              "Computer",           "Game/Items/B_Computer",           Enums.Achives.Computer,           11, StatisticEvents.StatisticEventParams.ItemComputer,           false),
            new RoomItem(true, Enums.Level.BedRoom, Enums.ItemType.B_Aquarium,              "Aquarium",           "Game/Items/B_Aquarium",           Enums.Achives.Aquarium,           12, StatisticEvents.StatisticEventParams.ItemAquarium,           false),
            new RoomItem(true, Enums.Level.BedRoom, Enums.ItemType.B_Headphones,            "Headphones",         "Game/Items/B_Headphones",         Enums.Achives.Headphones,         13, StatisticEvents.StatisticEventParams.ItemHeadphones,         false),
            new RoomItem(true, Enums.Level.BedRoom, Enums.ItemType.B_Keyboard,              "Keyboard",           "Game/Items/B_Keyboard",           Enums.Achives.Keyboard,           14, StatisticEvents.StatisticEventParams.ItemKeyboard,           false),
            new RoomItem(true, Enums.Level.BedRoom, Enums.ItemType.B_Phone,                 "Phone",              "Game/Items/B_Phone",              Enums.Achives.Phone,              15, StatisticEvents.StatisticEventParams.ItemPhone,              false),
            new RoomItem(true, Enums.Level.BedRoom, Enums.ItemType.B_Printer,               "Printer",            "Game/Items/B_Printer",            Enums.Achives.Printer,            -1, StatisticEvents.StatisticEventParams.ItemPrinter,            false),

            //Hall
            new RoomItem(true, Enums.Level.HallRoom, Enums.ItemType.H_ElectricMeter,        "ElectricMeter",      "Game/Items/H_ElectricMeter",      Enums.Achives.ElectricMeter,      -1, StatisticEvents.StatisticEventParams.ItemElectricMeter,      false),
            new RoomItem(true, Enums.Level.HallRoom, Enums.ItemType.H_DryerFeet,            "DryerFeet",          "Game/Items/H_DryerFeet",          Enums.Achives.DryerFeet,          -1, StatisticEvents.StatisticEventParams.ItemDryerFeet,          false),
            new RoomItem(true, Enums.Level.HallRoom, Enums.ItemType.H_Bell,                 "Bell",               "Game/Items/H_Bell",               Enums.Achives.Bell,               16, StatisticEvents.StatisticEventParams.ItemBell,               false),
            new RoomItem(true, Enums.Level.HallRoom, Enums.ItemType.H_Locker,               "Locker",             "Game/Items/H_Locker",             Enums.Achives.Locker,             -1, StatisticEvents.StatisticEventParams.ItemLocker,             false),
            new RoomItem(true, Enums.Level.HallRoom, Enums.ItemType.H_Umbrella,             "Umbrella",           "Game/Items/H_Umbrella",           Enums.Achives.Umbrella,           -1, StatisticEvents.StatisticEventParams.ItemUmbrella,           false),
            new RoomItem(true, Enums.Level.HallRoom, Enums.ItemType.H_Quadrocopter,         "Quadrocopter",       "Game/Items/H_Quadrocopter",       Enums.Achives.Quadrocopter,       -1, StatisticEvents.StatisticEventParams.ItemQuadrocopter,       true),

            //Bath
            new RoomItem(true, Enums.Level.BathRoom, Enums.ItemType.Ba_Bathtub,             "Bathtub",            "Game/Items/Ba_Bathtub",           Enums.Achives.Bathtub,            -1, StatisticEvents.StatisticEventParams.ItemBathtub,            false),
            new RoomItem(true, Enums.Level.BathRoom, Enums.ItemType.Ba_DryerHand,           "DryerHand",          "Game/Items/Ba_DryerHand",         Enums.Achives.DryerHand,          -1, StatisticEvents.StatisticEventParams.ItemDryerHand,          false),
            new RoomItem(true, Enums.Level.BathRoom, Enums.ItemType.Ba_Toothbrush,          "Toothbrush",         "Game/Items/Ba_Toothbrush",        Enums.Achives.Toothbrush,         -1, StatisticEvents.StatisticEventParams.ItemToothbrush,         false),
            new RoomItem(true, Enums.Level.BathRoom, Enums.ItemType.Ba_WaterFaucet,         "WaterFaucet",        "Game/Items/Ba_WaterFaucet",       Enums.Achives.WaterFaucet,        -1, StatisticEvents.StatisticEventParams.ItemWaterFaucet,        false),
            new RoomItem(true, Enums.Level.BathRoom, Enums.ItemType.Ba_WaterHeater,         "WaterHeater",        "Game/Items/Ba_WaterHeater",       Enums.Achives.WaterHeater,        -1, StatisticEvents.StatisticEventParams.ItemWaterHeater,        false),
            new RoomItem(true, Enums.Level.BathRoom, Enums.ItemType.Ba_PasteMachine,        "PasteMachine",       "Game/Items/Ba_PasteMachine",      Enums.Achives.PasteMachine,       -1, StatisticEvents.StatisticEventParams.ItemPasteMachine,       true),

            //Cabinet
            new RoomItem(true, Enums.Level.CabinetRoom, Enums.ItemType.C_Drill,             "Drill",              "Game/Items/C_Drill",              Enums.Achives.Drill,              -1, StatisticEvents.StatisticEventParams.ItemDrill,              false),
            new RoomItem(true, Enums.Level.CabinetRoom, Enums.ItemType.C_RadioBabysitter,   "RadioBabysitter",    "Game/Items/C_RadioBabysitter",    Enums.Achives.RadioBabysitter,    -1, StatisticEvents.StatisticEventParams.ItemRadioBabysitter,    false),
            new RoomItem(true, Enums.Level.CabinetRoom, Enums.ItemType.C_ReadingLamp,       "ReadingLamp",        "Game/Items/C_ReadingLamp",        Enums.Achives.ReadingLamp,        -1, StatisticEvents.StatisticEventParams.ItemReadingLamp,        false),
            new RoomItem(true, Enums.Level.CabinetRoom, Enums.ItemType.C_Console,           "Console",            "Game/Items/C_Console",            Enums.Achives.Console,            -1, StatisticEvents.StatisticEventParams.ItemConsole,            false),
            new RoomItem(true, Enums.Level.CabinetRoom, Enums.ItemType.C_Robot,             "Robot",              "Game/Items/C_Robot",              Enums.Achives.Robot,              -1, StatisticEvents.StatisticEventParams.ItemRobot,              false),
            new RoomItem(true, Enums.Level.CabinetRoom, Enums.ItemType.C_Cyberdog,          "Cyberdog",           "Game/Items/C_Cyberdog",           Enums.Achives.Cyberdog,           -1, StatisticEvents.StatisticEventParams.ItemCyberdog,           true),

            //Laboratory
            new RoomItem(true, Enums.Level.LaboratoryRoom, Enums.ItemType.La_Autosaw,       "Autosaw",            "Game/Items/La_Autosaw",           Enums.Achives.Autosaw,            -1, StatisticEvents.StatisticEventParams.ItemAutosaw,            false),
            new RoomItem(true, Enums.Level.LaboratoryRoom, Enums.ItemType.La_FlaskSystem,   "FlaskSystem",        "Game/Items/La_FlaskSystem",       Enums.Achives.FlaskSystem,        -1, StatisticEvents.StatisticEventParams.ItemFlaskSystem,        false),
            new RoomItem(true, Enums.Level.LaboratoryRoom, Enums.ItemType.La_Robohand,      "Robohand",           "Game/Items/La_Robohand",          Enums.Achives.Robohand,           -1, StatisticEvents.StatisticEventParams.ItemRobohand,           true),
            new RoomItem(true, Enums.Level.LaboratoryRoom, Enums.ItemType.La_Microscope,    "Microscope",         "Game/Items/La_Microscope",        Enums.Achives.Microscope,         -1, StatisticEvents.StatisticEventParams.ItemMicroscope,         false),
            new RoomItem(true, Enums.Level.LaboratoryRoom, Enums.ItemType.La_Cutter,        "Cutter",             "Game/Items/La_Cutter",            Enums.Achives.Cutter,             -1, StatisticEvents.StatisticEventParams.ItemCutter,             false),
        };

        /// <summary>
        /// Searches the list in order and returns the first entry whose Item equals type, so if a
        /// type appeared twice only the earlier row could be found. When nothing matches, List.Find
        /// returns default(RoomItem) instead of throwing, which is null if RoomItem is a class, so
        /// callers have to check the result. Each call may compare against every row, up to 42 for
        /// the list as built.
        /// </summary>
        public static RoomItem FindItemViaEnum(Enums.ItemType type)
        {
            // An anonymous delegate serves as the Find predicate; == compares the enum values by
            // their underlying numbers.
            return Items.Find(delegate(RoomItem a) { return a.Item == type;});
        }

    }}
