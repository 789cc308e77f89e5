/// <summary>
/// In-app resolution outcomes with implicit values 0 through 3 in order.
/// </summary>
public enum GADInAppResolution
{
    RESOLUTION_SUCCESS , // 0
    RESOLUTION_FAILURE , // 1
    RESOLUTION_INVALID_PRODUCT, // 2
    RESOLUTION_CANCELLED, // 3
}
