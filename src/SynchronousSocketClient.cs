/*
 * Sends one JSON request to a TCP server on a background thread and logs the framed reply.
 * sendToServer starts a thread running Connect, which serializes a ClientRequest, writes a 4-byte
 * length and then the UTF-8 body, and reads a reply framed the same way. ServerResponse and
 * EResponseMessage describe a reply: createResponse turns an exception's code and text into a
 * response whose success follows whether the code is OK. Host and port are static fields read by
 * every connection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

// State object for receiving data from remote device.
public class StateObject {
    // Client socket.
    public Socket workSocket = null;
    // Size of receive buffer.
    public const int BufferSize = 256;
    // Receive buffer.
    public byte[] buffer = new byte[BufferSize];
    // Received data string.
    public StringBuilder sb = new StringBuilder();  
}

/// <summary>
/// Request body serialized with short JSON keys; StringEnumConverter sends the command as its enum
/// name rather than its number.
/// </summary>
public class ClientRequest {
	[Newtonsoft.Json.JsonProperty("c")]
	[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
	private RequestCommand command;

	[Newtonsoft.Json.JsonProperty("pck")]
	private string packageName;

	[Newtonsoft.Json.JsonProperty("vc")]
	private int versionCode = 9;

	/// <summary>
	/// This is the only constructor, so every request is built with an explicit version code, which
	/// replaces the field's initial value.
	/// </summary>
	public ClientRequest(int versionCode) {
		this.versionCode = versionCode;
	}

	public RequestCommand getCommand() {
		return this.command;
	}

	public void setCommand(RequestCommand command) {
		this.command = command;
	}

	public string getPackageName() {
		return this.packageName;
	}

	public void setPackageName(string packageName) {
		this.packageName = packageName;
	}

	public int getVersionCode() {
		return this.versionCode;
	}

	public void setVersionCode(int versionCode) {
		this.versionCode = versionCode;
	}
}

/// <summary>
/// getMessage reads this class's own message field, not the base Exception.Message, since the text
/// is never passed to the base constructor.
/// </summary>
public class EResponseMessage : System.Exception {

	private ResponseMessage responseMessage;
	private string message;

	public EResponseMessage(ResponseMessage responseMessage) {
		this.responseMessage = responseMessage;
	}
	
	public EResponseMessage(ResponseMessage responseMessage, string message) {
		this.responseMessage = responseMessage;
		this.message = message;
	}

	private static long serialVersionUID = -209751616836564988L;

	public ResponseMessage getResponseMessage() {
		return this.responseMessage;
	}

	public void setResponseMessage(ResponseMessage responseMessage) {
		this.responseMessage = responseMessage;
	}

	/// <summary>
	/// Returns "0" when no text was given, so createResponse always puts a non-null string into the
	/// response data.
	/// </summary>
	public string getMessage() {
		return this.message != null ? this.message : "0";
	}

	public void setMessage(string message) {
		this.message = message;
	}

	public ServerResponse createResponse() {
		return new ServerResponse(this);
	}
}

/// <summary>
/// Reply record with one-letter JSON keys; updates is private and has no JsonProperty, so by
/// default Newtonsoft.Json neither writes nor reads it.
/// </summary>
public class ServerResponse {
	
	[Newtonsoft.Json.JsonProperty("i")]
	private long ClientRequestId;
	
	[Newtonsoft.Json.JsonProperty("s")]
	private bool success;

	[Newtonsoft.Json.JsonProperty("m")]
	private ResponseMessage message;

	[Newtonsoft.Json.JsonProperty("d")]
	private string data;

	[Newtonsoft.Json.JsonProperty("x")]
	private string exData;

	private List<int> updates;

	public ServerResponse() {}

	/// <summary>
	/// A failed response built here keeps message at the enum's default zero value, since only
	/// success assigns OK.
	/// </summary>
	public ServerResponse(bool success) {
		this.success = success;
		if (success) {
			this.message = ResponseMessage.OK;
		}
	}

	public ServerResponse(bool success, ResponseMessage message) {
		this.success = success;
		this.message = message;
	}

	public ServerResponse(bool success, ResponseMessage message, string data) {
		this.success = success;
		this.message = message;
		this.data = data;
	}

	public ServerResponse(bool success, string data) {
		this.success = success;
		this.data = data;
		if (success) {
			this.message = ResponseMessage.OK;
		}
	}

	/// <summary>
	/// Success is true only for OK, so flag and message always agree here, unlike the constructors
	/// that take both separately.
	/// </summary>
	public ServerResponse(ResponseMessage message) {
		this.message = message;
		this.success = (message == ResponseMessage.OK);
	}

	public ServerResponse(EResponseMessage eResponseMessage) {
		this.message = eResponseMessage.getResponseMessage();
		this.success = (this.message == ResponseMessage.OK);
		this.data = eResponseMessage.getMessage();
	}

	public ServerResponse(ResponseMessage message, string data) {
		this.message = message;
		this.data = data;
		this.success = (this.message == ResponseMessage.OK);
	}
	
	public ServerResponse(bool success, string data, string exData) {
		this.success = success;
		this.data = data;
		this.exData = exData;
		if (success) {
			this.message = ResponseMessage.OK;
		}
	}

	public bool isSuccess() {
		return this.success;
	}

	public void setSuccess(bool success) {
		this.success = success;
	}

	public ResponseMessage getMessage() {
		return this.message;
	}

	public void setMessage(ResponseMessage failedMessage) {
		this.message = failedMessage;
	}

	public string getData() {
		return this.data;
	}

	public void setData(string data) {
		this.data = data;
	}

	public List<int> getUpdates() {
		return this.updates;
	}

	public void setUpdates(List<int> updates) {
		this.updates = updates;
	}
	
	public string getExData() {
		return this.exData;
	}
	
	public void setExData(string exData) {
		this.exData = exData;
	}
	
	public long getClientRequestId() {
		return this.ClientRequestId;
	}
	
	public void setClientRequestId(long clientRequestId) {
		this.ClientRequestId = clientRequestId;
	}
}

public class SynchronousSocketClient {

	// The game server's address, read by Connect and StartClient.
	public static string serverHost = "192.168.1.177";
	public static int serverPort = 5017;
	
    public SynchronousSocketClient() {
		
	}
	
	/// <summary>
	/// Returns at once; each call starts its own thread, so calls may reach the server in any
	/// order, and their replies are only logged, never returned.
	/// </summary>
	public static void sendToServer (ClientRequest req) {
		System.Threading.Thread thread = new System.Threading.Thread(Connect);
		thread.Start(req);
	}
    public static void Connect(object clientRequest) {
		Socket sender = null;
		try {
			IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(serverHost), serverPort);

			// Create a TCP/IP  socket.
			sender = new Socket(AddressFamily.InterNetwork, 
			    SocketType.Stream, ProtocolType.Tcp );

			// Connect to the remote endpoint.
			sender.Connect(remoteEP);

			Debug.Log("before sending...");
			// The prefix counts UTF-8 bytes, not characters: a body of 10 ASCII characters plus
			// one é is 12 bytes, so the prefix says 12.
			int reqStrLength =  System.Text.Encoding.UTF8.GetByteCount(Newtonsoft.Json.JsonConvert.SerializeObject((ClientRequest)clientRequest));
			// Encode the data string into a byte array.
			byte[] msg = Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject((ClientRequest)clientRequest));
			// BitConverter uses the machine's byte order, and the reply length below is decoded in
			// that same order.
			byte[] msgLength = System.BitConverter.GetBytes(reqStrLength);
			// Send the data through the socket.
			sender.Send(msgLength);
			sender.Send(msg);
			
			// Receive the response from the remote device.
			Debug.Log("before reading...");
			byte[] ResponseLength = new byte[4];
			// The 4 length bytes may arrive in parts; a close before all of them returns without a
			// reply.
			int lengthReceived = 0;
			while (lengthReceived < 4) {
				// Offset and count move forward, so each read fills only the missing bytes; if the
				// first Receive yields 1 byte, the next asks for 3 starting at offset 1.
				int lengthRead = sender.Receive(ResponseLength, lengthReceived, 4 - lengthReceived, SocketFlags.None);
				if (lengthRead == 0) {
					Debug.Log(String.Format("Connection closed after {0} of 4 length bytes", lengthReceived));
					return;
				}
				lengthReceived += lengthRead;
			}
			int length = System.BitConverter.ToInt32(ResponseLength, 0);
			// The prefix is read as a signed int, so it can be negative; a negative value ends the
			// call without reading a body.
			if (length < 0) {
				Debug.Log(String.Format("Invalid response length: {0}", length));
				sender.Close();
				return;
			}
			System.IO.MemoryStream response = new System.IO.MemoryStream();
			byte[] chunk = new byte[1024];
			
			int received = 0;
			while (received < length) {
				// Asks for no more than the bytes still owed, so nothing past this reply is
				// consumed; for a length of 2500, the requests are 1024, 1024 and then 452 if each
				// read is filled.
				int read = sender.Receive(chunk, 0, Math.Min(chunk.Length, length - received), SocketFlags.None);
				// If the connection closes before all length bytes arrive, the loop stops, and the
				// partial body is still decoded and logged.
				if (read == 0) {
					break;
				}
				response.Write(chunk, 0, read);
				received += read;
			}
			// Decoding happens only after the loop, so a multi-byte UTF-8 character split across
			// chunks is still read whole.
			string str = Encoding.UTF8.GetString(response.ToArray());
			Debug.Log("Client received: " + str);

			// Release the socket.
			sender.Close();
		} catch (ArgumentNullException ane) {
			Debug.Log(String.Format("ArgumentNullException: {0}",  ane));
		} catch (SocketException se) {
			Debug.Log(String.Format("SocketException: {0}",  se));
		} finally {
			// Releases the socket when a call above fails or returns early too.
			if (sender != null) {
				sender.Close();
			}
		}
    }

    /// <summary>
    /// Sends the request as UTF-16 JSON with no length prefix, then logs the bytes of a single
    /// Receive, at most 1024, decoded as ASCII.
    /// </summary>
    private static void StartClient(object clientRequest) {
        // Data buffer for incoming data.
        byte[] bytes = new byte[1024];

        // Connect to a remote device.
        try {
            // Establish the remote endpoint for the socket.
			IPAddress ipAddress = IPAddress.Parse(serverHost);
            IPEndPoint remoteEP = new IPEndPoint(ipAddress,serverPort);
 
            // Create a TCP/IP  socket.
            Socket sender = new Socket(AddressFamily.InterNetwork, 
                SocketType.Stream, ProtocolType.Tcp );
 
            // Connect the socket to the remote endpoint. Catch any errors.
            try {
                // The inner catches cover failures after the socket exists, and their finally
                // closes it on every path; the outer catch handles errors from parsing the host or
                // creating the socket.
                sender.Connect(remoteEP);

	                // Encode the data string into a byte array.
					Debug.Log("Socket connected to " + sender.RemoteEndPoint.ToString());
					Debug.Log(Newtonsoft.Json.JsonConvert.SerializeObject((ClientRequest)clientRequest));
	                byte[] msg = System.Text.Encoding.Unicode.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject((ClientRequest)clientRequest));

	                // Send the data through the socket.
	                sender.Send(msg);

	                // Receive the response from the remote device.
	                int bytesRec = sender.Receive(bytes);
					Debug.Log("Echoed test = " +
	                    System.Text.Encoding.ASCII.GetString(bytes, 0, bytesRec));
                // Release the socket.
				sender.Shutdown(SocketShutdown.Both);
               	sender.Close();                
 
            } catch (ArgumentNullException ae) {
				Debug.Log("ArgumentNullException : "+ae.ToString());
            } catch (SocketException se) {
				Debug.Log("SocketException : "+ se.ToString());
            } catch (Exception e) {
				Debug.Log("Unexpected exception : "+ e.ToString());
            } finally {
				sender.Close();
            }
 
        } catch (Exception e) {
			Debug.Log(e.ToString());
        }
    }
}
