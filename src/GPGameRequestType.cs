/// <summary>
/// Game request kinds numbered from 1, gift and wish, so zero is not a member.
/// </summary>
public enum GPGameRequestType
{
    TYPE_GIFT = 1,
    TYPE_WISH = 2
}
