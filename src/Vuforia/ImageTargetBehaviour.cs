/*
 * Concrete subclass of ImageTargetAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {
    }
}
