/*
 * Stores the tutorial phase in PlayerPrefs under a number that is one lower than the enum value. A
 * missing key reads as 0, so a first run starts at phase one.
 */
using UnityEngine;

namespace Assets.Scripts.Com
{
	public class FixicsStartTutorial
	{
		//Prefs key name for ShowTutorial
		private const string TutorPhasePrefsName = "TUTOR_PHASE";

		public enum TutorialPhase
		{
			one = 1,
			two = 2,
			none = 0
		}

		public static TutorialPhase CurrentPhase
		{
			get{
				TutorialPhase CurPhase = TutorialPhase.none;

				int phase = PlayerPrefs.GetInt (TutorPhasePrefsName,0);
				// Stored 0 maps to one and 1 maps to two; 2 or any other stored number maps to
				// none.
				switch (phase) {
				case 0:
					CurPhase = TutorialPhase.one;
					break;
				case 1:
					CurPhase = TutorialPhase.two;
					break;
				default:
					break;
				}

			return CurPhase;
			}
			set{
				switch (value) {
					case TutorialPhase.one:
					PlayerPrefs.SetInt(TutorPhasePrefsName,0);
						break;
					case TutorialPhase.two:
						PlayerPrefs.SetInt (TutorPhasePrefsName, 1);
						break;
					case TutorialPhase.none:
						PlayerPrefs.SetInt (TutorPhasePrefsName, 2);
						break;
					default:
						break;
				}

			}
		}

		/// <summary>
		/// True once the stored number is anything other than 0 or 1.
		/// </summary>
		public static bool IsComplete {
			get{
				return CurrentPhase == TutorialPhase.none;
			}
		}
	}
}
