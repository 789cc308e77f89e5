/// <summary>
/// The status of a purchased in-app purchase  
/// </summary>
public enum GooglePurchaseState
{
	/// <summary>
	/// This state means that you have purchased the item.
	/// </summary>
	PURCHASED = 0,
	
	/// <summary>
	/// This state means that you have cancelled the item.
	/// </summary>
	CANCELED = 1,
	
	/// <summary>
	/// This state means that the item was refunded.
	/// </summary>
	REFUNDED = 2
}
