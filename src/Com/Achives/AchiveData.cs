using Assets.Scripts.Com.Services.Localization;

namespace Assets.Scripts.Com.Achives
{
	/// <summary>
	/// Plain record describing one achievement: its type, prefs key, prefab path, requirement,
	/// localized name, statistics parameters and Google Play id.
	/// </summary>
	public class AchiveData
	{
		/// <summary>
		/// Achive type
		/// </summary>
		public Enums.Achives Achive;

		/// <summary>
		/// Achive prefs id
		/// </summary>
		public string AchivePrefsName;

		/// <summary>
		/// Achive prefab path
		/// </summary>
		public string PathAchivePrefab;

		/// <summary>
		/// Required count to get achive
		/// </summary>
		public AchiveRequirements RequiredCount;

		/// <summary>
		/// Achive name key
		/// </summary>
		public LocalizationKey Key;

		/// <summary>
		/// Is items achive
		/// </summary>
		public bool IsItem;

		/// <summary>
		/// Statistic event parameters achive
		/// </summary>
		public StatisticEvents.StatisticEventParams StatisticEventParam;

		// google achive id
		public string GoogleAchiveId;
		
		/// <summary>
		/// All the details of the achievement
		/// </summary>
		/// <param name="achive">Achive.</param>
		/// <param name="isItem">If set to <c>true</c> is item.</param>
		/// <param name="achivePrefsName">Achive prefs name.</param>
		/// <param name="pathAchivePrefab">Path achive prefab.</param>
		/// <param name="requiredCount">Required count.</param>
		/// <param name="key">Key.</param>
		/// <param name="statisticEventParam">Statistic event parameter.</param>
		/// <param name="googleAchiveId">Google achive I d.</param>
		public AchiveData(Enums.Achives achive,
		                  bool isItem,
		                  string achivePrefsName,
		                  string pathAchivePrefab,
		                  AchiveRequirements requiredCount,
		                  LocalizationKey key,
		                  StatisticEvents.StatisticEventParams statisticEventParam,
		                  string googleAchiveId) {
			Achive = achive;
			IsItem = isItem;
			AchivePrefsName = achivePrefsName;
			PathAchivePrefab = pathAchivePrefab;
			RequiredCount = requiredCount;
			Key = key;
			StatisticEventParam = statisticEventParam;
			GoogleAchiveId = googleAchiveId;
		}

	

	}
}
