/*
 * When Vuforia is enabled, destroys this object's MeshRenderer and MeshFilter in Awake, so its
 * placeholder mesh is no longer drawn.
 */
using UnityEngine;

namespace Vuforia
{
	public class TurnOffBehaviour : TurnOffAbstractBehaviour
	{
		#region MONOBEHAVIOUR_METHODS

		void Awake()
		{
			if (VuforiaRuntimeUtilities.IsVuforiaEnabled())
			{
				MeshRenderer targetMeshRenderer = GetComponent<MeshRenderer>();
				Destroy(targetMeshRenderer);

				MeshFilter targetMeshFilter = GetComponent<MeshFilter>();
				Destroy(targetMeshFilter);
			}
		}

		#endregion // MONOBEHAVIOUR_METHODS
	}
}
