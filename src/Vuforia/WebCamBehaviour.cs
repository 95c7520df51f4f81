/*
 * Concrete subclass of WebCamAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class WebCamBehaviour : WebCamAbstractBehaviour
	{
	}
}
