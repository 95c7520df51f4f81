/*
 * Concrete subclass of MultiTargetAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
	{
	}
}
