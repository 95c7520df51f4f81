/*
 * Concrete subclass of SmartTerrainTrackerAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class SmartTerrainTrackerBehaviour : SmartTerrainTrackerAbstractBehaviour
	{
	}
}
