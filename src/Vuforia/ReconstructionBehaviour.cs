/*
 * Concrete subclass of ReconstructionAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class ReconstructionBehaviour : ReconstructionAbstractBehaviour
	{
	}
}
