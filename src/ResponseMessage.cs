/// <summary>
/// Result of a server request, carried in ServerResponse as "m".
/// </summary>
public enum ResponseMessage {
	OK
}
