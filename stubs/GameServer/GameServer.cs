// Stand-in for the game's server, which is not rebuilt here. It listens on 127.0.0.1 at the port
// given as its argument (default 5017) and runs until stopped. Each connection brings one request
// framed as SynchronousSocketClient.Connect writes it: a 4-byte length (BitConverter), then that
// many bytes of UTF-8 JSON, read as a ClientRequest. The reply goes back in the same framing: a
// successful ServerResponse whose data is computed from the request.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class GameServer {

	public static void Main(string[] args) {
		int port = args.Length > 0 ? int.Parse(args[0]) : SynchronousSocketClient.serverPort;
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("Game server stand-in listening on 127.0.0.1:" + port);
		while (true) {
			using (Socket client = listener.AcceptSocket()) {
				try {
					int length = BitConverter.ToInt32(readExactly(client, 4), 0);
					ClientRequest req = Newtonsoft.Json.JsonConvert.DeserializeObject<ClientRequest>(Encoding.UTF8.GetString(readExactly(client, length)));
					string data = String.Format("{0} for {1}, version {2}", req.getCommand(), req.getPackageName(), req.getVersionCode());
					Console.WriteLine("Received: " + data);
					byte[] reply = Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(new ServerResponse(true, data)));
					client.Send(BitConverter.GetBytes(reply.Length));
					client.Send(reply);
				} catch (Exception e) {
					Console.WriteLine("Bad request: " + e.Message);
				}
			}
		}
	}

	private static byte[] readExactly(Socket socket, int count) {
		byte[] buffer = new byte[count];
		int received = 0;
		while (received < count) {
			int read = socket.Receive(buffer, received, count - received, SocketFlags.None);
			if (read == 0) {
				throw new System.IO.EndOfStreamException("connection closed after " + received + " of " + count + " bytes");
			}
			received += read;
		}
		return buffer;
	}
}
