/*
 * Checks the project's Vuforia scripts: the AR camera's setup, removing the meshes of targets and
 * words, filling every material slot with a mask, and switching content on and off with its
 * trackable's status.
 */
using UnityEngine;
using Vuforia;
using Xunit;

public class VuforiaTests
{
    [Fact]
    public void TheCameraPicksTheNullPlayerSetsTheFactoryAndTheTargetLosesItsMesh()
    {
        Scene.Launch();
        HKGameEngine.GameCtrl.ShowARCamera();

        // Once the camera is shown, the Vuforia instance is the ARCamera object and holds the null
        // platform player.
        Assert.IsType<NullUnityPlayer>(VuforiaBehaviour.Instance.UnityPlayer);
        Assert.Same(GameObject.Find("ARCamera"), VuforiaBehaviour.Instance.gameObject);
        Assert.NotNull(VuforiaBehaviour.Instance.GetComponent<ComponentFactoryStarterBehaviour>());
        Assert.IsType<VuforiaBehaviourComponentFactory>(BehaviourComponentFactory.Instance);
        GameObject target = GameObject.Find("ImageTarget");
        Assert.Null(target.GetComponent<MeshRenderer>());
        Assert.Null(target.GetComponent<MeshFilter>());

        // Resetting the runtime clears the static instance, so no later test sees this camera.
        Runtime.Reset();
        Assert.Null(VuforiaBehaviour.Instance);
    }

    [Fact]
    public void TurnOffWordRemovesTheMeshAndTheTextChildWhereThereIsOne()
    {
        Scene.Launch();
        GameObject word = new GameObject("Word");
        word.AddComponent<MeshRenderer>();
        new GameObject("Text").transform.parent = word.transform;
        GameObject bare = new GameObject("Bare");
        bare.AddComponent<MeshRenderer>();

        // Adding the behaviour acts at once, since the checks below run with no frame in between.
        word.AddComponent<TurnOffWordBehaviour>();
        bare.AddComponent<TurnOffWordBehaviour>();

        Assert.Null(word.GetComponent<MeshRenderer>());
        Assert.Null(word.transform.FindChild("Text"));
        // An object with no Text child still loses its renderer.
        Assert.Null(bare.GetComponent<MeshRenderer>());
    }

    [Fact]
    public void MaskOutPutsTheMaskIntoEveryMaterialSlot()
    {
        Scene.Launch();
        Material mask = new Material();
        GameObject one = new GameObject("One");
        one.AddComponent<MeshRenderer>();
        GameObject three = new GameObject("Three");
        // The mask count follows the slot count: the default renderer has one slot, and this one
        // has three.
        three.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(), new Material(), new Material() };
        one.AddComponent<MaskOutBehaviour>().maskMaterial = mask;
        three.AddComponent<MaskOutBehaviour>().maskMaterial = mask;

        // One frame runs the mask behaviours' start-up.
        Runtime.Frame();

        Assert.Equal(new[] { mask }, one.GetComponent<Renderer>().sharedMaterials);
        Assert.Equal(new[] { mask, mask, mask }, three.GetComponent<Renderer>().sharedMaterials);
    }

    [Fact]
    public void TheWireframeContentShowsWhileItsTrackableIsFound()
    {
        Scene.Launch();
        GameObject target = new GameObject("Target");
        TrackableBehaviour trackable = target.AddComponent<ImageTargetBehaviour>();
        target.AddComponent<WireframeTrackableEventHandler>();
        GameObject content = new GameObject("Content");
        content.transform.parent = target.transform;
        Renderer renderer = content.AddComponent<MeshRenderer>();
        Collider collider = content.AddComponent<BoxCollider>();
        WireframeBehaviour wireframe = content.AddComponent<WireframeBehaviour>();
        // A handler on an object with no trackable must get through the frame without failing.
        new GameObject("Untracked").AddComponent<WireframeTrackableEventHandler>();
        Runtime.Frame();

        // NOT_FOUND repeats the starting status, yet OnTrackerUpdate still tells the handler,
        // which switches the renderer, collider and wireframe off.
        trackable.OnTrackerUpdate(TrackableBehaviour.Status.NOT_FOUND);
        Assert.False(renderer.enabled || collider.enabled || wireframe.enabled);
        trackable.OnTrackerUpdate(TrackableBehaviour.Status.TRACKED);
        Assert.True(renderer.enabled && collider.enabled && wireframe.enabled);
    }
}
