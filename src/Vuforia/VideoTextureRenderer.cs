/*
 * Concrete subclass of VideoTextureRendererAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class VideoTextureRenderer : VideoTextureRendererAbstractBehaviour
	{
	}
}
