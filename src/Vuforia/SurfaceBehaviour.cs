/*
 * Concrete subclass of SurfaceAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class SurfaceBehaviour : SurfaceAbstractBehaviour
	{
	}
}
