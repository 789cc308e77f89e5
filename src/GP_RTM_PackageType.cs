/// <summary>
/// Real-time package delivery modes, using the same values as the message type.
/// </summary>
public enum GP_RTM_PackageType
{
	RELIABLE=0,
	UNRELIABLE = 1
}
