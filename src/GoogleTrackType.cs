/*
 * Kinds of tracked analytics hits, numbered 0 to 3.
 */
using UnityEngine;

public enum GoogleTrackType
{
	GALevel     = 0,
    GAEvent     = 1,
    GAPurchaseItem = 2,
	GATiming   = 3
}
