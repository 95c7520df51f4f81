// Stand-in for the Vuforia engine: trackables whose status the host sets (as the tracker would on
// seeing or losing the picture), and the bases that the project's Vuforia scripts derive from.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public abstract class TrackableBehaviour : MonoBehaviour
    {
        public enum Status
        {
            NOT_FOUND = -1,
            UNKNOWN = 0,
            UNDEFINED = 1,
            DETECTED = 2,
            TRACKED = 3,
            EXTENDED_TRACKED = 4,
        }

        Status _status = Status.NOT_FOUND;
        readonly List<ITrackableEventHandler> _handlers = new List<ITrackableEventHandler>();

        public string TrackableName
        {
            get { return name; }
        }

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            _handlers.Add(handler);
        }

        /// <summary>
        /// The tracker's report: the new status, told to every registered handler.
        /// </summary>
        public void OnTrackerUpdate(Status newStatus)
        {
            // Handlers hear every report here, even one that repeats the current status, whereas
            // Vuforia's TrackableBehaviour tells them only when the status changes.
            Status previousStatus = _status;
            _status = newStatus;
            foreach (ITrackableEventHandler handler in _handlers.ToArray())
                handler.OnTrackableStateChanged(previousStatus, newStatus);
        }
    }

    public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour { }
    public abstract class MarkerAbstractBehaviour : TrackableBehaviour { }
    public abstract class MultiTargetAbstractBehaviour : TrackableBehaviour { }
    public abstract class ObjectTargetAbstractBehaviour : TrackableBehaviour { }
    public abstract class PropAbstractBehaviour : TrackableBehaviour { }
    public abstract class SurfaceAbstractBehaviour : TrackableBehaviour { }
    public abstract class WordAbstractBehaviour : TrackableBehaviour { }
    public abstract class KeepAliveAbstractBehaviour : MonoBehaviour { }
    public abstract class ReconstructionAbstractBehaviour : MonoBehaviour { }
    public abstract class ReconstructionFromTargetAbstractBehaviour : MonoBehaviour { }
    public abstract class SmartTerrainTrackerAbstractBehaviour : MonoBehaviour { }
    public abstract class TextRecoAbstractBehaviour : MonoBehaviour { }
    public abstract class TurnOffAbstractBehaviour : MonoBehaviour { }
    public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
    public abstract class VideoBackgroundAbstractBehaviour : MonoBehaviour { }
    public abstract class VideoTextureRendererAbstractBehaviour : MonoBehaviour { }
    public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour { }
    public abstract class WebCamAbstractBehaviour : MonoBehaviour { }

    public abstract class MaskOutAbstractBehaviour : MonoBehaviour
    {
        public Material maskMaterial;
    }

    public abstract class VuforiaAbstractBehaviour : MonoBehaviour
    {
        IUnityPlayer _unityPlayer;

        public IUnityPlayer UnityPlayer
        {
            get { return _unityPlayer; }
        }

        public void SetUnityPlayerImplementation(IUnityPlayer implementation)
        {
            _unityPlayer = implementation;
        }
    }

    /// <summary>
    /// The platform layer under Vuforia; the stand-in's players do no platform work.
    /// </summary>
    public interface IUnityPlayer { }
    public class NullUnityPlayer : IUnityPlayer { }
    public class AndroidUnityPlayer : IUnityPlayer { }
    public class IOSUnityPlayer : IUnityPlayer { }
    public class PlayModeUnityPlayer : IUnityPlayer { }

    public static class VuforiaRuntimeUtilities
    {
        /// <summary>
        /// The stand-in tracker is always there.
        /// </summary>
        public static bool IsVuforiaEnabled()
        {
            return true;
        }

        /// <summary>
        /// Play mode is the editor's; the host is a player.
        /// </summary>
        public static bool IsPlayMode()
        {
            return Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor
                || Application.platform == RuntimePlatform.LinuxEditor;
        }
    }

    public class BehaviourComponentFactory
    {
        public static BehaviourComponentFactory Instance { get; set; }
    }

    public class VuforiaBehaviourComponentFactory : BehaviourComponentFactory
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class FactorySetter : Attribute
    {
    }

    public class WireframeBehaviour : MonoBehaviour
    {
    }
}
