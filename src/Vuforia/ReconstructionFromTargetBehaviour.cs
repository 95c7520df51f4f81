/*
 * Concrete subclass of ReconstructionFromTargetAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class ReconstructionFromTargetBehaviour : ReconstructionFromTargetAbstractBehaviour
	{
	}
}
