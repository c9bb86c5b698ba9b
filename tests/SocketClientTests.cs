/*
 * Runs a one-shot server on a loopback listener and calls SynchronousSocketClient.Connect against
 * it. The test checks the frame the client writes, a 4-byte BitConverter length and then UTF-8
 * JSON, and the lines it logs. Console output is captured to read those logs. A second round sends
 * a length of -1 and expects an error line.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

public class SocketClientTests {

	[Fact]
	public void connectFramesTheRequestAndLogsTheReply() {
		// Port 0 lets the system choose a free port, which is read back once the listener has
		// started.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		SynchronousSocketClient.serverHost = "127.0.0.1";
		SynchronousSocketClient.serverPort = ((IPEndPoint)listener.LocalEndpoint).Port;
		ClientRequest req = new ClientRequest(3);
		// "é" is 2 bytes in UTF-8, so the length prefix must count bytes, not characters.
		req.setPackageName("com.jeu.café");
		req.setCommand(RequestCommand.GET_ADVERTISE_CONFIG);
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// The Synchronized wrapper serializes writes that may come from another thread.
		Console.SetOut(TextWriter.Synchronized(log));
		try {
			byte[] reply = Encoding.UTF8.GetBytes("""{"s":true,"d":"prêt"}""");
			// AcceptSocket blocks, so the server side runs on its own task before Connect is
			// called.
			Task<byte[]> server = Task.Run(() => answer(listener, BitConverter.GetBytes(reply.Length), reply));
			SynchronousSocketClient.Connect(req);
			// Result returns only after the client closes, since answer reads until end of stream.
			byte[] sent = server.Result;
			int length = BitConverter.ToInt32(sent, 0);
			Assert.Equal(sent.Length - 4, length);
			JObject body = JObject.Parse(Encoding.UTF8.GetString(sent, 4, length));
			Assert.Equal(("GET_ADVERTISE_CONFIG", "com.jeu.café", 3), ((string)body["c"], (string)body["pck"], (int)body["vc"]));
			Assert.Contains("""Client received: {"s":true,"d":"prêt"}""", log.ToString());

			// A prefix of -1 with no body must be rejected by the client.
			server = Task.Run(() => answer(listener, BitConverter.GetBytes(-1)));
			SynchronousSocketClient.Connect(req);
			server.Wait();
			Assert.Contains("Invalid response length: -1", log.ToString());
		} finally {
			// Runs even when an assertion fails, so the console and the port are always released.
			Console.SetOut(console);
			listener.Stop();
		}
	}

	// Accepts one connection, sends the reply at once, and returns all the client sent before closing.
	private static byte[] answer(TcpListener listener, params byte[][] reply) {
		using (Socket client = listener.AcceptSocket()) {
			// A client that never closes makes Receive throw after 10 seconds instead of hanging
			// the test.
			client.ReceiveTimeout = 10000;
			foreach (byte[] part in reply) {
				client.Send(part);
			}
			MemoryStream sent = new MemoryStream();
			byte[] chunk = new byte[1024];
			for (int read; (read = client.Receive(chunk)) > 0;) {
				sent.Write(chunk, 0, read);
			}
			return sent.ToArray();
		}
	}
}
