/// <summary>
/// Models an advertising configuration read from JSON by Newtonsoft.Json, which fills the private
/// fields through their JsonProperty names. AdvertiseConfig holds a list of AdvertiseItem entries.
/// Each entry carries a type, a display flag, a pattern string, its AdvertiserItem list and its
/// InHouseItemDetail list. Callers reach an entry with getAdvertiseItemByType and then a single
/// advertiser within it with getAdvertiserByName. Both scan with List.Find and return null when
/// nothing matches.
/// </summary>
public class AdvertiseConfig {
	/// <summary>
	/// Starts as an empty list, so an object built with the parameterless constructor, or from JSON
	/// lacking the key, leaves lookups scanning nothing instead of failing.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("adverts")]
	private System.Collections.Generic.List<AdvertiseItem> advertiseItems= new System.Collections.Generic.List<AdvertiseItem>();

	public AdvertiseConfig() {}

	/// <summary>
	/// Keeps the caller's list reference itself, so later edits to that list show up here; passing
	/// null makes the lookup below throw.
	/// </summary>
	public AdvertiseConfig (System.Collections.Generic.List<AdvertiseItem> advertiseItems) {
		this.advertiseItems = advertiseItems;
	}
	
	public System.Collections.Generic.List<AdvertiseItem> getAdvertiseItems() {
		return advertiseItems;
	}

	/// <summary>
	/// Returns the first item whose type equals the argument under ordinal, case-sensitive
	/// comparison, or null if none does; with two items both typed "banner", the first one wins. An
	/// item with a null type throws NullReferenceException, since Equals is called on its value.
	/// </summary>
	public AdvertiseItem getAdvertiseItemByType (string type) {
		return getAdvertiseItems().Find(delegate(AdvertiseItem item) {
			return item.getAdvertiseType().Equals(type);
		});
	}

	public void setAdvertiseItems(System.Collections.Generic.List<AdvertiseItem> advertiseItems) {
		this.advertiseItems = advertiseItems;
	}
}

public class AdvertiseItem {

	[Newtonsoft.Json.JsonProperty("advertise_type")]
	private string advertiseType;
	
	[Newtonsoft.Json.JsonProperty("display_status")]
	private bool displayStatus;
	
	[Newtonsoft.Json.JsonProperty("display_pattern")]
	private string displayPattern;
	
	/// <summary>
	/// Like the in-house list below, starts empty, so a JSON object without this key still yields a
	/// usable list.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("advertisers")]
	private System.Collections.Generic.List<AdvertiserItem> advertiserItems = new System.Collections.Generic.List<AdvertiserItem>();
	
	[Newtonsoft.Json.JsonProperty("inhouse_detail")]
	private System.Collections.Generic.List<InHouseItemDetail> inhouseDetailList = new System.Collections.Generic.List<InHouseItemDetail>();

	public AdvertiseItem(){
	}

	/// <summary>
	/// Leaves displayPattern null and keeps the empty in-house list from the field initializer,
	/// which runs before this body.
	/// </summary>
	public AdvertiseItem (string advertiseType, bool displayStatus, System.Collections.Generic.List<AdvertiserItem> advertiserItems) {
		this.advertiseType = advertiseType;
		this.displayStatus = displayStatus;
		this.advertiserItems = advertiserItems;
	}

	public AdvertiseItem (string advertiseType, bool displayStatus, System.Collections.Generic.List<AdvertiserItem> advertiserItems, string displayPattern) {
		this.advertiseType = advertiseType;
		this.displayStatus = displayStatus;
		this.advertiserItems = advertiserItems;
		this.displayPattern = displayPattern;
	}
	
	public AdvertiseItem (string advertiseType, bool displayStatus, System.Collections.Generic.List<AdvertiserItem> advertiserItems, string displayPattern, System.Collections.Generic.List<InHouseItemDetail> inhouseDetailList) {
		this.advertiseType = advertiseType;
		this.displayStatus = displayStatus;
		this.advertiserItems = advertiserItems;
		this.displayPattern = displayPattern;
		this.inhouseDetailList = inhouseDetailList;
	}
	
	public string getDisplayPattern() {
		return this.displayPattern;
	}
	
	public void setDisplayPattern(string displayPattern) {
		this.displayPattern = displayPattern;
	}

	public string getAdvertiseType() {
		return this.advertiseType;
	}
	
	public void setAdvertiseType(string advertiseType) {
		this.advertiseType = advertiseType;
	}
	
	public bool getDisplayStatus() {
		return this.displayStatus;
	}
	
	public System.Collections.Generic.List<InHouseItemDetail> getInHouseDetailList () {
		return this.inhouseDetailList;
	}
	
	public void setInhouseList(System.Collections.Generic.List<InHouseItemDetail> inHouseItemDetail) {
		this.inhouseDetailList = inHouseItemDetail; 
	}
	
	public void setDisplayStatus(bool displayStatus) {
		this.displayStatus = displayStatus;
	}
	
	public System.Collections.Generic.List<AdvertiserItem> getAdvertiserItems() {
		return this.advertiserItems;
	}
	
	public void setAdvertiserItems(System.Collections.Generic.List<AdvertiserItem> advertiserItems) {
		this.advertiserItems = advertiserItems;
	}
	
	/// <summary>
	/// Same first-match search as getAdvertiseItemByType, keyed on advertiser name; returns null
	/// when no name matches, and throws if an advertiser's name is null.
	/// </summary>
	public AdvertiserItem getAdvertiserByName(string name) {
		return getAdvertiserItems().Find(delegate(AdvertiserItem x) {
			return x.getName().Equals(name);
		});
	}
}

public class AdvertiserItem {

	[Newtonsoft.Json.JsonProperty("name")]
	private string name;
	
	[Newtonsoft.Json.JsonProperty("init_id")]
	private string initID;
	
	/// <summary>
	/// Stored as given; no range check is made here.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("display_percentage")]
	private int displayPercentage;
	
	[Newtonsoft.Json.JsonProperty("display_status")]
	private bool displayStatus;
	
	/// <summary>
	/// Soft and hard mode are separate flags; nothing here stops both from being true at once.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("soft_mode")]
	private bool softMode;
	
	[Newtonsoft.Json.JsonProperty("hard_mode")]
	private bool hardMode;

	public AdvertiserItem () {}

	public AdvertiserItem (string name, string initID, int displayPercentage, bool displayStatus, bool softMode, bool hardMode) {
		this.name = name;
		this.initID = initID;
		this.displayPercentage = displayPercentage;
		this.displayStatus = displayStatus;
		this.softMode = softMode;
		this.hardMode = hardMode;
	}

	public bool getSoftMode() {
		return softMode;
	}

	public void setSoftMode(bool softMode) {
		this.softMode = softMode;
	}

	public bool getHardMode() {
		return hardMode;
	}

	public void setHardMode(bool hardMode) {
		this.hardMode = hardMode;
	}

	public bool getDisplayStatus() {
		return this.displayStatus;
	}

	public void setDisplayStatus(bool displayStatus) {
		this.displayStatus = displayStatus;
	}

	public string getName() {
		return this.name;
	}
	
	public void setName(string name) {
		this.name = name;
	}

	public string getInitID() {
		return this.initID;
	}

	public void setInitID(string initID) {
		this.initID = initID;
	}

	public int getDisplayPercentage() {
		return this.displayPercentage;
	}

	public void setDisplayPercentage(int displayPercentage) {
		this.displayPercentage = displayPercentage;
	}
}
