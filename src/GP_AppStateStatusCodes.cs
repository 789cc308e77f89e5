/// <summary>
/// Codes are sparse: 8 to 13 are unused and the write and state-key errors start at 2000. Casting
/// an unlisted int still yields a value, but one with no named member, so check with Enum.IsDefined
/// before relying on a name.
/// </summary>
public enum GP_AppStateStatusCodes
{
    STATUS_OK = 0, //	The operation was successful.
    STATUS_INTERNAL_ERROR = 1, //	An unexpected internal error occurred when talking to the server.
    STATUS_CLIENT_RECONNECT_REQUIRED = 2, //	The client needs to reconnect to the service. Try calling AppStateClient.connect(...) again.
    STATUS_NETWORK_ERROR_STALE_DATA = 3, //	For getting data. Stale data was returned because of a network error.
    STATUS_NETWORK_ERROR_NO_DATA = 4, //	For getting data. No data was returned because of a network error.
    STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5, //	Acknowledgement that a write or update was deferred because of a network error. The specified mutation(s) will be posted to the server eventually.
    STATUS_NETWORK_ERROR_OPERATION_FAILED = 6, //	An operation was failed because of a network error.
    STATUS_DEVELOPER_ERROR = 7, //	A developer error was made, such as the client not being signed in, etc.
    STATUS_INTERRUPTED = 14, //	An operation was interrupted (e.g., a load operation interrupted by a concurrent write operation).
    STATUS_TIMEOUT = 15, //	The client has timed out during the server-side processing of this request.
    STATUS_WRITE_OUT_OF_DATE_VERSION = 2000, //	The data version you tried to overwrite was out-of-date.
    STATUS_WRITE_SIZE_EXCEEDED = 2001, //	Value size for the given state key was exceeded.
    STATUS_STATE_KEY_NOT_FOUND = 2002, //	There are no values for the given state key.
    STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003  //  The amount of state key slots given to the application are all used and you are adding an additional key.
}
