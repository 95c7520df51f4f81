/*
 * Concrete subclass of UserDefinedTargetBuildingAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class UserDefinedTargetBuildingBehaviour : UserDefinedTargetBuildingAbstractBehaviour
	{
	}
}
