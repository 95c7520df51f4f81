/*
 * Concrete subclass of TextRecoAbstractBehaviour that adds no members.
 */
namespace Vuforia
{
	public class TextRecoBehaviour : TextRecoAbstractBehaviour
	{
	}
}
