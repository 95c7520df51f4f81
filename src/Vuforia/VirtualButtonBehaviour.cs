/*
 * Concrete subclass of VirtualButtonAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
	{
	}
}
