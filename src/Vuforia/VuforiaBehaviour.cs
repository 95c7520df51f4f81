/*
 * In Awake, picks a player implementation for the platform and passes it to
 * SetUnityPlayerImplementation, then adds a ComponentFactoryStarterBehaviour to this GameObject.
 */
using UnityEngine;

namespace Vuforia
{
	public class VuforiaBehaviour : VuforiaAbstractBehaviour
	{

		#region PRIVATE_MEMBER_VARIABLES

    	static VuforiaBehaviour mVuforiaBehaviour = null;

		#endregion // PRIVATE_MEMBER_VARIABLES


		#region MONOBEHAVIOUR_METHODS

		protected void Awake()
		{
			IUnityPlayer player = new NullUnityPlayer();

			// Android and iOS are checked before play mode; any other case keeps the
			// NullUnityPlayer.
			if (Application.platform == RuntimePlatform.Android)
			{
				player = new AndroidUnityPlayer();
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				player = new IOSUnityPlayer();
			}
			else if (VuforiaRuntimeUtilities.IsPlayMode())
			{
				player = new PlayModeUnityPlayer();
			}

			SetUnityPlayerImplementation (player);

			gameObject.AddComponent<ComponentFactoryStarterBehaviour>();
		}

		#endregion // MONOBEHAVIOUR_METHODS

    	/// <summary>
    	/// Caches the first VuforiaBehaviour found in the scene; while none exists, each access
    	/// searches again and returns null.
    	/// </summary>
    	public static VuforiaBehaviour Instance
    	{
    		get
    		{
    			if (mVuforiaBehaviour == null)
    			{
    	    		mVuforiaBehaviour = FindObjectOfType<VuforiaBehaviour>();
    			}
  		
     			return mVuforiaBehaviour;
    		}
    	}
	}
}
