using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static helpers only; no instance state is used.
/// </summary>
public class AdHelper : MonoBehaviour {

	// Generates a weighted random ad
	public static AdvertiserItem getWeightedRandomAd(List<AdvertiserItem> ads){

		double totalWeight = 0.0;

		foreach (AdvertiserItem ad in ads) {
			totalWeight += ad.getDisplayPercentage();
		}

		int randomIndex = -1;
		System.Random random = new System.Random();
		double randomFloat = random.NextDouble()* totalWeight;

		Debug.Log("ads count:" + ads.Count);
		Debug.Log("random:" + randomFloat);
		Debug.Log("total weight:" + totalWeight);

		for (int i = 0; i < ads.Count; ++i)
		{
			// Subtracting each weight in list order walks cumulative ranges; e.g. weights 20, 30,
			// 50 (total 100) and a draw of 45 leave 25, then -5, picking index 1.
			randomFloat -= ads[i].getDisplayPercentage();

			if (randomFloat <= 0.0)
			{
				randomIndex = i;
				break;
			}
		}

		Debug.Log("random index:" + randomIndex);

		// If no weight brings the draw to zero or below, as with an empty list, randomIndex stays
		// -1 and no ad is returned.
		return randomIndex < 0 ? null : ads[randomIndex];
	}

	public static AdvertiserItem getWeightedRandomAdWithExclude(List<AdvertiserItem> ads, string exclude){

		// Removes matching entries from the caller's list itself, so they stay gone after this
		// returns.
		ads.RemoveAll (x => x.getName().Equals(exclude));

		double totalWeight = 0.0;

		foreach (AdvertiserItem ad in ads) {
			totalWeight += ad.getDisplayPercentage();
		}

		int randomIndex = -1;
		System.Random random = new System.Random();
		double randomFloat = random.NextDouble()* totalWeight;

		Debug.Log("ads count:" + ads.Count);
		Debug.Log("random:" + randomFloat);
		Debug.Log("total weight:" + totalWeight);

		for (int i = 0; i < ads.Count; ++i)
		{
			randomFloat -= ads[i].getDisplayPercentage();

			if (randomFloat <= 0.0)
			{
				randomIndex = i;
				break;
			}
		}

		Debug.Log("random index:" + randomIndex);

		// No ad is returned when the exclude removed every entry.
		return randomIndex < 0 ? null : ads[randomIndex];

	}

}
