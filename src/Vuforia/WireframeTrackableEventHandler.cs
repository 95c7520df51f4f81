/*
 * Shows or hides this object's content according to tracking state. Start registers this handler
 * with the TrackableBehaviour on the same GameObject, if one exists. OnTrackableStateChanged then
 * sends DETECTED or TRACKED to OnTrackingFound and every other status to OnTrackingLost. Those two
 * methods enable or disable every Renderer, Collider and WireframeBehaviour on this object and its
 * children, and each logs the trackable's name.
 */
using UnityEngine;

namespace Vuforia
{
    public class WireframeTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
    {

        #region PRIVATE_MEMBER_VARIABLES

        /// <summary>
        /// Set only in Start; both tracking handlers read its TrackableName for their log lines.
        /// </summary>
        private TrackableBehaviour mTrackableBehaviour;

        #endregion // PRIVATE_MEMBER_VARIABLES


        #region MONOBEHAVIOUR_METHODS

        void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            // The Unity object's bool conversion is false when the component is missing, and
            // registration is then skipped.
            if (mTrackableBehaviour)
            {
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
        }

        #endregion // MONOBEHAVIOUR_METHODS



        #region PUBLIC_METHODS

        public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus)
        {
            // previousStatus is ignored, so a repeated status simply reapplies the same enabled
            // state.
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED)
            {
                OnTrackingFound();
            }
            else
            {
                OnTrackingLost();
            }
        }

        #endregion // PUBLIC_METHODS



        #region PRIVATE_METHODS

        private void OnTrackingFound()
        {
            // Passing true includes components on inactive children; they are enabled, but their
            // GameObjects stay inactive.
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
            WireframeBehaviour[] wireframeBehaviours = GetComponentsInChildren<WireframeBehaviour>(true);

            // Enable rendering:
            foreach (var component in rendererComponents)
                component.enabled = true;

            // Enable colliders:
            foreach (var component in colliderComponents)
                component.enabled = true;

            // Enable wireframe Renderer:
            foreach (var component in wireframeBehaviours)
                component.enabled = true;

            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
        }


        private void OnTrackingLost()
        {
            // Inactive children are included here too, so hidden content stays disabled if it is
            // later activated.
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
            WireframeBehaviour[] wireframeBehaviours = GetComponentsInChildren<WireframeBehaviour>(true);

            // Disable rendering:
            foreach (var component in rendererComponents)
                component.enabled = false;

            // Disable colliders:
            foreach (var component in colliderComponents)
                component.enabled = false;

            // Disable wireframe Renderer:
            foreach (var component in wireframeBehaviours)
                component.enabled = false;

            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
        }

        #endregion // PRIVATE_METHODS
    }
}
