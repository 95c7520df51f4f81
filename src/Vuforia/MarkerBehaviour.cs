/*
 * Concrete subclass of MarkerAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class MarkerBehaviour : MarkerAbstractBehaviour
	{
	}
}
