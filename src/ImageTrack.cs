/*
 * Listens to Vuforia tracking changes on the image target and copies them into the static
 * ProcBattle.ARFound. If the target is lost while the battle proc is current and the game status
 * is GAME or MAKE_DUCK, it asks the battle to pause.
 */
using UnityEngine;


public class ImageTrack : MonoBehaviour, Vuforia.ITrackableEventHandler
{
	private Vuforia.TrackableBehaviour trackableBehaviour;

	void Start()
	{
		trackableBehaviour = GetComponent<Vuforia.TrackableBehaviour>();
		// If there is no TrackableBehaviour on this object, the handler is never registered and
		// ARFound is never updated from here.
		if (trackableBehaviour)
			trackableBehaviour.RegisterTrackableEventHandler(this);
	}
	
	public void OnTrackableStateChanged(
		Vuforia.TrackableBehaviour.Status previousStatus,
		Vuforia.TrackableBehaviour.Status newStatus)
	{
		// Any status other than DETECTED or TRACKED counts as lost.
		if (newStatus == Vuforia.TrackableBehaviour.Status.DETECTED ||
		    newStatus == Vuforia.TrackableBehaviour.Status.TRACKED  )
		{
			OnTrackingFound();
		}
		else
		{
			OnTrackingLost();
		}
	}

	
	private void OnTrackingFound()
	{
        ProcBattle.ARFound = true;
	}
	
	private void OnTrackingLost()
	{
        ProcBattle.ARFound = false;

        if (HKGameEngine.ProcMgr.CurProcID == ProcID.BATTLE)
        {
            ProcBattle procBattle = HKGameEngine.GameCtrl.GetProcBattle();
            TimeManager.Status gameStatus = procBattle.GetGameStatus();
            
            // In any other status the battle is not paused, so losing the target there only clears
            // ARFound.
            if(gameStatus == TimeManager.Status.GAME || gameStatus == TimeManager.Status.MAKE_DUCK)
            {
                procBattle.StartPause();
            }
        }
	}
}
