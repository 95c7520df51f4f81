/*
 * Concrete VideoBackgroundAbstractBehaviour with no members; it requires a Camera on the same
 * GameObject.
 */
using UnityEngine;

namespace Vuforia
{
	[RequireComponent(typeof(Camera))]
	public class VideoBackgroundBehaviour : VideoBackgroundAbstractBehaviour
	{
	}
}
