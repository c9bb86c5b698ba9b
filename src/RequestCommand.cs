/// <summary>
/// What a ClientRequest asks of the server, written as its name in "c".
/// </summary>
public enum RequestCommand {
	GET_ADVERTISE_CONFIG
}
