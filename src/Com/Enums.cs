/*
 * Holds the game's shared enums: levels, sides, instruments, items, broken-part shapes,
 * achievements, ranks and game phases. Where values are implicit, they count from 0 in declaration
 * order, so inserting or reordering entries changes every later number.
 */
namespace Assets.Scripts.Com
{
	public class Enums
	{
		/// <summary>
		/// Level name. Attention! Asset labels must completely match enum names!
		/// </summary>
		public enum Level
		{
			/// <summary>
			/// These values are explicit and out of order, so a level's number comes from its
			/// assignment, not its position. For example, Game is 4 even though it is listed after
			/// LaboratoryRoom = 10.
			/// </summary>
			Logo = 6,
			Home = 0, 
			LivingRoom = 1, 
			KitchenRoom = 2, 
			BedRoom = 3, 
			HallRoom = 7,
			BathRoom = 8,
			CabinetRoom = 9,
			LaboratoryRoom = 10,
			Game = 4, 
			Achivements = 5
		}
		
		public enum FromSide {
			rigth,
			left,
		}
		
		// choose instruments list
		public enum Instruments{
			/// <summary>
			/// none is 0, so it is the default value of an unset Instruments field.
			/// </summary>
			none,
			broom,
			sponge,
			soldering,
			glue,
			screwdriver,
			insulatingTape,
			buildingFoam,
			adjustableWrench,
			pliers,
			hand,
			oiler,
			needle,
			plunger,
			welding,
			glassGlue,
			airbrushYellow,
			cottonSwab,
			screwdriverStar,
			rivetGun,
			waterCompressor

		}

		/// <summary>
		/// All items on game. Note that it completely matches the "ItemAchives". Fill in the sequence same as an array of "ItemCollection".
		/// </summary>
		public enum ItemType {
			/// <summary>
			/// Each value is its position, so entries must stay in the order described above.
			/// </summary>
			L_VacuumCleaner,
			L_Casket,
			L_Flashlight,
			L_BotleWithShip,
			L_Camera,
			K_Fan,
			K_Fridge,
			K_Mixer,
			K_Oven,
			K_WashingMachine,
			B_Computer,
			B_Keyboard,
			B_Aquarium,
			B_Phone,
			B_Headphones,
			H_ElectricMeter,
			H_DryerFeet,
			H_Bell,
			H_Locker,
			H_Umbrella,
			B_Printer,
			L_Iron,
			K_KoffeeMachine,
			Ba_WaterFaucet,
			Ba_WaterHeater,
			Ba_Toothbrush,
			Ba_DryerHand,
			Ba_Bathtub,
			C_Drill,
			C_Robot,
			C_Console,
			C_RadioBabysitter,
			C_ReadingLamp,
			L_NewYearTree,
			La_Autosaw,
			La_FlaskSystem,
			La_Robohand,
			La_Microscope,
			La_Cutter,
			H_Quadrocopter,
			C_Cyberdog,
			Ba_PasteMachine
		}
		
		// shape broken part
		public enum BrokenPartType
		{
			SimpleShowHidePart,
			ShadingPart,
			ShadingCompositPart,
			CompositePart
		}

		public enum Achives
		{
			/// <summary>
			/// The first fifteen names share positions with ItemType, from VacuumCleaner 0 to
			/// Headphones 14. After that this enum inserts ranks and other entries, so
			/// ElectricMeter is 25 here but 15 in ItemType.
			/// </summary>
			VacuumCleaner,
			Casket,
			Flashlight,
			BotleWithShip,
			Camera,
			Fan,
			Fridge,
			Mixer,
			Oven,
			WashingMachine,
			Computer,
			Keyboard,
			Aquarium,
			Phone,
			Headphones,
			FixikRank1,
			FixikRank2,
			FixikRank3,
			FixikRank4,
			AllItems,
			Spider,
			Bolt,
			Coin,            
			GodCow,
			Magnets,
			ElectricMeter,
			DryerFeet,
			Bell,
			Locker,
			Umbrella,
			Printer,
			Iron,
			KoffeeMachine,
			WaterFaucet,
			WaterHeater,
			Toothbrush,
			DryerHand,
			Bathtub,
			Drill,
			Robot,
			Console,
			RadioBabysitter,
			ReadingLamp,
			NewYearTree,
			Autosaw,
			FlaskSystem,
			Robohand,
			Microscope,
			Cutter,
			Quadrocopter,
			Cyberdog,
			PasteMachine
		}
		//levels of achivements
		public enum AchivesRanks{
			none,					// 0
			Rank1,					// 1
			Rank2,					// 2
			Rank3,					// 3
			Rank4					// 4
		}				
		
		//number of phase game
		public enum GamePhase{
			one,					//0
			two,					//1
			three					//2
		}
	}
}
