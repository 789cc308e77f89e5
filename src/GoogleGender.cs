/// <summary>
/// Gender values with Unknown as zero, which is also the default for the type.
/// </summary>
public enum GoogleGender
{
	Unknown = 0,
  	Male = 1,
    Female = 2
};
