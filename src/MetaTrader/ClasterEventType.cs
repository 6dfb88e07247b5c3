/*
 * Names the two kinds of change: an item added or an item removed.
 */
namespace MetaTrader
{
	public enum ClasterEventType
	{
		Added,
		Removed
	}
}
