// Does the host's part that the game does in Unity: reads the inputs and calls the scripts.
using System;
using System.IO;

public class Example {

	/// <summary>
	/// Picks the command by its first argument and the exact argument count, so extra arguments
	/// also fall through to the usage line. For example, "send localhost 5017 com.game 12" has five
	/// arguments. int.Parse throws on a non-numeric port or version.
	/// </summary>
	public static int Main(string[] args) {
		if (args.Length == 4 && args[0] == "ads") {
			ads(args[1], args[2], args[3]);
		} else if (args.Length == 2 && args[0] == "payment") {
			payment(args[1]);
		} else if (args.Length == 5 && args[0] == "send") {
			send(args[1], int.Parse(args[2]), args[3], int.Parse(args[4]));
		} else {
			Console.WriteLine("usage: ads FILE TYPE NAME | payment FILE | send HOST PORT PACKAGE VERSION");
			// Exit code 2 marks a usage error; every command that runs returns 0, even when it
			// printed a "No ..." line.
			return 2;
		}
		return 0;
	}

	private static void ads(string file, string type, string name) {
		AdvertiseConfig config = Newtonsoft.Json.JsonConvert.DeserializeObject<AdvertiseConfig>(File.ReadAllText(file));
		AdvertiseItem item = config.getAdvertiseItemByType(type);
		// The type lookup is case-sensitive (the tests find nothing for "Banner"), and null means
		// no match, so the method stops before using the item.
		if (item == null) {
			Console.WriteLine("No advertise type " + type);
			return;
		}
		Console.WriteLine("status: " + item.getDisplayStatus() + ", pattern: " + item.getDisplayPattern());
		foreach (AdvertiserItem ad in item.getAdvertiserItems()) {
			Console.WriteLine("network: " + ad.getName() + ", init id: " + ad.getInitID() + ", weight: " + ad.getDisplayPercentage());
		}
		foreach (InHouseItemDetail promo in item.getInHouseDetailList()) {
			Console.WriteLine("in-house: " + promo.getInhouseUrl() + ", icon: " + promo.getInhouseIcon() + ", hover icon: " + promo.getInhouseIconHoover());
		}
		AdvertiserItem named = item.getAdvertiserByName(name);
		Console.WriteLine(named == null ? "No network " + name : "network " + name + ": init id " + named.getInitID());
		// The pick returns null for an empty list, so "none" is printed instead of failing on
		// getName.
		Console.WriteLine("weighted pick: " + (AdHelper.getWeightedRandomAd(item.getAdvertiserItems())?.getName() ?? "none"));
		// This variant never returns the named network, and it removes that network from the list
		// it is given, so it runs after the plain pick.
		Console.WriteLine("weighted pick without " + name + ": " + (AdHelper.getWeightedRandomAdWithExclude(item.getAdvertiserItems(), name)?.getName() ?? "none"));
	}

	private static void payment(string file) {
		// Per the tests, payment_id is read as a long, while amount and quantity stay strings.
		FacebookPaymentResult result = Newtonsoft.Json.JsonConvert.DeserializeObject<FacebookPaymentResult>(File.ReadAllText(file));
		Console.WriteLine("payment id: " + result.getPaymentID());
		Console.WriteLine("amount: " + result.getAmount() + " " + result.getCurrency());
		Console.WriteLine("quantity: " + result.getQuantity());
		Console.WriteLine("status: " + result.getStatus());
		// getSignature returns the JSON field "signed_request".
		Console.WriteLine("signed request: " + result.getSignature());
	}

	// The reply comes back on the client's own thread, in its Debug.Log lines.
	private static void send(string host, int port, string package, int version) {
		// Host and port are static, so they hold for every later send in this process.
		SynchronousSocketClient.serverHost = host;
		SynchronousSocketClient.serverPort = port;
		// The version becomes "vc", the package "pck" and the command "c" (as its name) in the
		// request JSON.
		ClientRequest req = new ClientRequest(version);
		req.setPackageName(package);
		req.setCommand(RequestCommand.GET_ADVERTISE_CONFIG);
		SynchronousSocketClient.sendToServer(req);
	}
}
