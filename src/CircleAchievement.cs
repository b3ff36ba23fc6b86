/*
 * Reports the circle achievements once, when the component starts, from the round totals held in
 * GlobalData. AchivementHandler enables it on the circle level. Start then runs four groups of
 * checks: diamond thresholds, pearls, shields, and mixed conditions. Each check that passes sends
 * its ID through UnlockAchivement to AchivementHandler.UnlockAchievement at progress 100.
 */
using System.Collections.Generic;
using UnityEngine;

public class CircleAchievement : MonoBehaviour
{
	public static string UNLOCK_LEVEL_2 = "ACHIEVEMENT_ID_UNLOCK_LEVEL_2";

	public const string COLLECTED_10_DIAMOND_IN_1_ROUND = "ACHIEVEMENT_ID_CIRCLE_10_DIAMOND";
	public const string COLLECTED_25_DIAMOND_IN_1_ROUND = "ACHIEVEMENT_ID_CIRCLE_25_DIAMOND";
	public const string COLLECTED_50_DIAMOND_IN_1_ROUND = "ACHIEVEMENT_ID_CIRCLE_50_DIAMOND";
	public const string COLLECTED_100_DIAMOND_IN_1_ROUND = "ACHIEVEMENT_ID_CIRCLE_100_DIAMOND";
	public const string COLLECTED_250_DIAMOND_IN_1_ROUND = "ACHIEVEMENT_ID_CIRCLE_250_DIAMOND";

	public const string COLLECTED_5_PEARLS_IN_1_ROUND = "ACHIEVEMENT_ID_CIRCLE_5_PEARLS";
	public const string COLLECTED_100_DIAMOND_NO_PEARLS_IN_1_ROUND = "ACHIEVEMENT_ID_CIRCLE_100_DIAMOND_NO_PEARLS";

	public const string COLLECTED_5_SHIELD_IN_1_ROUND = "ACHIEVEMENT_ID_CIRCLE_5_SHIELD";
	public const string COLLECTED_100_DIAMOND_NO_SHIELDS_IN_1_ROUND = "ACHIEVEMENT_ID_CIRCLE_100_DIAMOND_NO_SHIELDS";

	public const string COLLECTED_100_DIAMOND_NO_PEARLS_NO_SHIELDS_IN_1_ROUND = "ACHIEVEMENT_ID_CIRCLE_100_DIAMOND_NO_PEARLS_NO_SHIELDS";

	public const string COLLECTED_5_DIAMOND_IN_10_BOUNCES = "ACHIEVEMENT_ID_CIRCLE_5_DIAMOND_10_BOUNCES";

	public const string COLLECTED_250_DIAMOND_WITHOUT_SHIELD = "ACHIEVEMENT_ID_CIRCLE_250_DIAMOND_WITHOUT_SHIELD";

	void Start ()
	{
		print ("zp9uihgirfjg[okrfgokrfokg");
		UnlockDiamondAchivements ();
		UnlockPearlsAchivements ();
		UnlockShieldsAchivements ();
		UnlockOtherAchivements ();
	}

	/// <summary>
	/// Each call builds a new map from exact diamond counts to their IDs.
	/// </summary>
	Dictionary<int, string> DiamondAchivement ()
	{
		Dictionary<int, string> achivements = new Dictionary<int, string> ();
		achivements.Add (10, COLLECTED_10_DIAMOND_IN_1_ROUND);
		achivements.Add (25, COLLECTED_25_DIAMOND_IN_1_ROUND);
		achivements.Add (50, COLLECTED_50_DIAMOND_IN_1_ROUND);
		achivements.Add (100, COLLECTED_100_DIAMOND_IN_1_ROUND);
		achivements.Add (250, COLLECTED_250_DIAMOND_IN_1_ROUND);
		return achivements;
	}

	void UnlockDiamondAchivements ()
	{
		// Every count from 1 to the score is tested as a key, so each threshold at or below the
		// score is reported once. A score of 60 reports the 10, 25 and 50 IDs; a score below 10
		// reports none.
		for (int diamondCount = 1; diamondCount <= GlobalData.score; diamondCount++) {
			if (DiamondAchivement ().ContainsKey (diamondCount))
				UnlockAchivement (DiamondAchivement () [diamondCount]);
		}
	}

	/// <summary>
	/// "Greater than 4" means at least 5. The second check needs the shown-pearl count to be zero,
	/// not just the collected count.
	/// </summary>
	void UnlockPearlsAchivements ()
	{
		//5 Pearls in 1 Round
		if (GlobalData.countTotalCollectedPEARL > 4)
			UnlockAchivement (COLLECTED_5_PEARLS_IN_1_ROUND);

		//100 Diamonds but No Pearls
		if (GlobalData.score > 99 && GlobalData.countTotalShowedPEARL == 0)
			UnlockAchivement (COLLECTED_100_DIAMOND_NO_PEARLS_IN_1_ROUND);
	}

	/// <summary>
	/// "Greater than 99" means a score of at least 100. This check tests the shown-shield count,
	/// not the collected one.
	/// </summary>
	void UnlockShieldsAchivements ()
	{
		//1 Round w/ 5 Shields
		if (GlobalData.countTotalCollectedSHIELD > 4)
			UnlockAchivement (COLLECTED_5_SHIELD_IN_1_ROUND);

		//100 Diamonds but no Shields
		if (GlobalData.score > 99 && GlobalData.countTotalShowedSHIELD == 0)
			UnlockAchivement (COLLECTED_100_DIAMOND_NO_SHIELDS_IN_1_ROUND);
	}

	/// <summary>
	/// A score that passes the no-pearls-no-shields test also passes the separate pearl and shield
	/// tests above, so all three IDs go out together. The 250 check reads the noShieldCollected
	/// flag instead of a shown count.
	/// </summary>
	void UnlockOtherAchivements ()
	{
		//5 Diamonds in 10 bounces in 1 round
		if (GlobalData.doUnloack5Diamond)
			UnlockAchivement (COLLECTED_5_DIAMOND_IN_10_BOUNCES);

		//100 diamond w/o pearl or Shields
		if (GlobalData.score > 99 && GlobalData.countTotalShowedPEARL == 0 && GlobalData.countTotalShowedSHIELD == 0)
			UnlockAchivement (COLLECTED_100_DIAMOND_NO_PEARLS_NO_SHIELDS_IN_1_ROUND);


		//250 Diamonds without a Shield in 1 Round
		if (GlobalData.score >= 250 && GlobalData.noShieldCollected)
			UnlockAchivement (COLLECTED_250_DIAMOND_WITHOUT_SHIELD);
	}

	void UnlockAchivement (string key)
	{
		AchivementHandler.UnlockAchievement (key, 100);
	}
}
