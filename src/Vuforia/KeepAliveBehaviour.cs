/*
 * Concrete KeepAliveAbstractBehaviour with no members; it requires a VuforiaBehaviour on the same
 * GameObject.
 */
using UnityEngine;

namespace Vuforia
{
	[RequireComponent(typeof(VuforiaBehaviour))]
	public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
	{
	}
}
