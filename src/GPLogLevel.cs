/// <summary>
/// Log levels in rising severity, from verbose 0 through error 3.
/// </summary>
public enum GPLogLevel
{
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}
