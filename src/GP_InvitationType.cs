/// <summary>
/// Invitation kinds, with real-time match as zero and turn-based as one.
/// </summary>
public enum GP_InvitationType
{
    INVITATION_TYPE_REAL_TIME = 0,
    INVITATION_TYPE_TURN_BASED = 1
}
