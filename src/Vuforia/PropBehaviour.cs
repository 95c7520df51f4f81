/*
 * Concrete subclass of PropAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class PropBehaviour : PropAbstractBehaviour
	{
	}
}
