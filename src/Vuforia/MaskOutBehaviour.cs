/*
 * When Vuforia is enabled, replaces every material slot of this object's renderer with
 * maskMaterial at Start.
 */
using UnityEngine;

namespace Vuforia
{
	public class MaskOutBehaviour : MaskOutAbstractBehaviour
	{
		#region MONOBEHAVIOUR_METHODS

		void Start()
		{
			if (VuforiaRuntimeUtilities.IsVuforiaEnabled())
			{
				var renderer = GetComponent<Renderer>();
				var numMaterials = renderer.materials.Length;
				// One slot is assigned directly. Otherwise a same-length array filled with
				// maskMaterial is set, so the slot count is kept.
				if (numMaterials == 1)
				{
					renderer.sharedMaterial = maskMaterial;
				}
				else
				{
					var materials = new Material[numMaterials];
					for (var i = 0; i < numMaterials; ++i)
						materials[i] = maskMaterial;
					renderer.sharedMaterials = materials;
				}
			}
		}

		#endregion // MONOBEHAVIOUR_METHODS
	}
}
