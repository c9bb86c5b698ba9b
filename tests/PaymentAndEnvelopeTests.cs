/*
 * Checks the JSON mapping of a payment result and the short keys of the request and reply
 * envelopes. The request is serialized and its "c", "pck" and "vc" keys are read back. Replies are
 * built through EResponseMessage, and their key names and order are pinned.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

public class PaymentAndEnvelopeTests {

	[Fact]
	public void readsFacebookPaymentResult() {
		FacebookPaymentResult result = Newtonsoft.Json.JsonConvert.DeserializeObject<FacebookPaymentResult>("""
			{"payment_id": 9876543210123, "amount": "4.99", "status": "completed", "currency": "USD", "quantity": "10", "signed_request": "sig.payload"}
			""");

		// 9876543210123 is well above int's maximum of 2147483647, so the payment id must be held
		// as a long.
		Assert.Equal(9876543210123L, result.getPaymentID());
		Assert.Equal(("4.99", "completed", "USD", "10", "sig.payload"), (result.getAmount(), result.getStatus(), result.getCurrency(), result.getQuantity(), result.getSignature()));
	}

	[Fact]
	public void requestAndReplyEnvelopesUseTheirShortKeys() {
		ClientRequest req = new ClientRequest(12);
		req.setPackageName("com.game");
		req.setCommand(RequestCommand.GET_ADVERTISE_CONFIG);
		JObject request = JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(req));
		Assert.Equal(("GET_ADVERTISE_CONFIG", "com.game", 12), ((string)request["c"], (string)request["pck"], (int)request["vc"]));

		// A message with text gives a successful reply carrying that text; without text, the data
		// is "0".
		ServerResponse withText = new EResponseMessage(ResponseMessage.OK, "done").createResponse();
		Assert.Equal((true, ResponseMessage.OK, "done"), (withText.isSuccess(), withText.getMessage(), withText.getData()));
		Assert.Equal("0", new EResponseMessage(ResponseMessage.OK).createResponse().getData());

		// With updates set, the reply is expected to have exactly five keys, in the order i, s, m,
		// d, x.
		withText.setUpdates(new System.Collections.Generic.List<int> { 1 });
		JObject reply = JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(withText));
		Assert.Equal(new[] { "i", "s", "m", "d", "x" }, reply.Properties().Select(p => p.Name));
	}
}
