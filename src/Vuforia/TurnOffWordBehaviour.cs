/*
 * When Vuforia is enabled, destroys this object's MeshRenderer in Awake, along with a direct child
 * named "Text" if one exists.
 */
using UnityEngine;

namespace Vuforia
{
	public class TurnOffWordBehaviour : MonoBehaviour
	{
		#region MONOBEHAVIOUR_METHODS

		void Awake()
		{
			if (VuforiaRuntimeUtilities.IsVuforiaEnabled())
			{
				// Remove the mesh
				MeshRenderer targetMeshRenderer = GetComponent<MeshRenderer>();
				Destroy(targetMeshRenderer);

				// Remove the child "Text"
				Transform child = transform.FindChild("Text");
				if (child != null)
				{
					Destroy(child.gameObject);
				}
			}
		}

		#endregion // MONOBEHAVIOUR_METHODS
	}
}
