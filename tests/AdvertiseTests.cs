/*
 * Reads advertising settings from inline JSON and checks the lookup and weighted-pick helpers. The
 * first test maps the snake_case keys to getters, checks lookups by type and by network name, and
 * checks that arrays missing from the JSON read back as empty lists. The two pick tests build
 * lists in which only one result is possible, so they pass on every run despite the randomness.
 */
using System.Collections.Generic;
using Xunit;

public class AdvertiseTests {

	[Fact]
	public void readsAdvertisingSettings() {
		// "video" carries only its type. Assert.Empty would fail on null, so missing arrays must
		// come back as empty lists.
		AdvertiseConfig config = Newtonsoft.Json.JsonConvert.DeserializeObject<AdvertiseConfig>("""
			{"adverts": [
				{"advertise_type": "banner", "display_status": true, "display_pattern": "bottom",
				 "advertisers": [{"name": "netA", "init_id": "id-a", "display_percentage": 70, "display_status": true, "soft_mode": true, "hard_mode": false}],
				 "inhouse_detail": [{"inhouse_url": "https://promo.example/a", "inhouse_icon": "a.png", "inhouse_icon_hoover": "a-hover.png"}]},
				{"advertise_type": "video"}
			]}
			""");

		AdvertiseItem banner = config.getAdvertiseItemByType("banner");
		Assert.True(banner.getDisplayStatus());
		Assert.Equal("bottom", banner.getDisplayPattern());
		AdvertiserItem netA = Assert.Single(banner.getAdvertiserItems());
		Assert.Equal(("netA", "id-a", 70, true, true, false), (netA.getName(), netA.getInitID(), netA.getDisplayPercentage(), netA.getDisplayStatus(), netA.getSoftMode(), netA.getHardMode()));
		InHouseItemDetail promo = Assert.Single(banner.getInHouseDetailList());
		Assert.Equal(("https://promo.example/a", "a.png", "a-hover.png"), (promo.getInhouseUrl(), promo.getInhouseIcon(), promo.getInhouseIconHoover()));
		// Same, not Equal: the name lookup returns the instance held in the list.
		Assert.Same(netA, banner.getAdvertiserByName("netA"));
		Assert.Null(banner.getAdvertiserByName("netB"));
		// The type match is case-sensitive, so "Banner" does not find "banner".
		Assert.Null(config.getAdvertiseItemByType("Banner"));

		AdvertiseItem video = config.getAdvertiseItemByType("video");
		Assert.Empty(video.getAdvertiserItems());
		Assert.Empty(video.getInHouseDetailList());
	}

	[Fact]
	public void weightedPickTakesTheOnlyPositiveWeightAndReturnsNoAdForAnEmptyList() {
		// Only "five" has a positive weight (0 + 5 + 0), so it is the only possible pick.
		List<AdvertiserItem> ads = new List<AdvertiserItem> { ad("zero", 0), ad("five", 5), ad("none", 0) };

		Assert.Equal("five", AdHelper.getWeightedRandomAd(ads).getName());
		// An empty list yields null, not an exception.
		Assert.Null(AdHelper.getWeightedRandomAd(new List<AdvertiserItem>()));
	}

	[Fact]
	public void weightedPickWithExcludeSkipsAndRemovesTheExcludedNameAndReturnsNoAdWhenNoneIsLeft() {
		List<AdvertiserItem> ads = new List<AdvertiserItem> { ad("heavy", 100), ad("light", 1) };

		// Once "heavy" is excluded, only "light" is left, so its weight of 1 against 100 does not
		// matter.
		Assert.Equal("light", AdHelper.getWeightedRandomAdWithExclude(ads, "heavy").getName());
		// The exclusion changes the caller's list: "heavy" is removed from it.
		Assert.DoesNotContain(ads, x => x.getName() == "heavy");
		// After that removal, excluding "light" leaves nothing, so the result is null.
		Assert.Null(AdHelper.getWeightedRandomAdWithExclude(ads, "light"));
	}

	/// <summary>
	/// Only the name and weight vary; the other arguments are the same for every item.
	/// </summary>
	private static AdvertiserItem ad(string name, int weight) {
		return new AdvertiserItem(name, name + "-id", weight, true, false, false);
	}
}
