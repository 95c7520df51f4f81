/*
 * Concrete subclass of ObjectTargetAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class ObjectTargetBehaviour : ObjectTargetAbstractBehaviour
	{
	}
}
