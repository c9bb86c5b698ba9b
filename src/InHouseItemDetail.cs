/// <summary>
/// Holds the link and two icon strings for one in-house advert entry, filled by Newtonsoft.Json
/// through the listed JSON names or by the setters. Each getter returns the stored string
/// unchanged, which is null until it is set.
/// </summary>
public class InHouseItemDetail  {

	[Newtonsoft.Json.JsonProperty("inhouse_url")]
	private string inhouseUrl;
	
	[Newtonsoft.Json.JsonProperty("inhouse_icon")]
	private string inhouseIcon;
	
	[Newtonsoft.Json.JsonProperty("inhouse_icon_hoover")]
	private string inhouseIconHoover;
	
	public InHouseItemDetail () {}

	public string getInhouseUrl() {
		return this.inhouseUrl;
	}
	
	public void setInhouseUrl(string inhouseUrl) {
		this.inhouseUrl = inhouseUrl;
	}
	
	public string getInhouseIcon() {
		return this.inhouseIcon;
	}
	
	public void setInhouseIcon(string inhouseIcon) {
		this.inhouseIcon = inhouseIcon;
	}
	
	public string getInhouseIconHoover() {
		return this.inhouseIconHoover;
	}
	
	public void setInhouseIconHoover(string inhouseIconHoover) {
		this.inhouseIconHoover = inhouseIconHoover;
	}
}
