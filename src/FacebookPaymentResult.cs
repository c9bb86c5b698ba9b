/// <summary>
/// Payment result filled only by JSON deserialization, since it has no setters. Amount and quantity
/// stay strings as sent, and signed_request is read into signature.
/// </summary>
public class FacebookPaymentResult {

	[Newtonsoft.Json.JsonProperty("payment_id")]
	private long paymentID;

	[Newtonsoft.Json.JsonProperty("amount")]
	private string amount;

	[Newtonsoft.Json.JsonProperty("status")]
	private string status;

	[Newtonsoft.Json.JsonProperty("currency")]
	private string currency;

	[Newtonsoft.Json.JsonProperty("quantity")]
	private string quantity;

	[Newtonsoft.Json.JsonProperty("signed_request")]
	private string signature;

	public FacebookPaymentResult() {}

	public long getPaymentID() {
		return this.paymentID;
	}

	public string getAmount() {
		return this.amount;
	}

	public string getStatus() {
		return this.status;
	}

	public string getCurrency() {
		return this.currency;
	}

	public string getQuantity() {
		return this.quantity;
	}

	public string getSignature() {
		return this.signature;
	}
}
