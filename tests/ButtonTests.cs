using UIButton;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class ButtonTests
{
    /// <summary>A camera with ButtonEventSystem, and a button whose click hides a target object.</summary>
    static GameObject Scene(out Camera camera)
    {
        var root = new GameObject("ButtonScene");
        var cam = new GameObject("Camera");
        cam.transform.SetParent(root.transform);
        cam.transform.position = new Vector3(0, 0, -10);
        camera = cam.AddComponent<Camera>();
        root.AddComponent<ButtonEventSystem>();
        ButtonEventSystem.AddCamera(camera);

        var target = new GameObject("Target");
        target.transform.SetParent(root.transform);
        var button = new GameObject("Button");
        button.transform.SetParent(root.transform);
        button.AddComponent<BoxCollider2D>();
        var onClick = new UnityEvent();
        onClick.AddPersistentListener(target, "SetActive", false);
        EngineLoop.SetField(button.AddComponent<ButtonAvatar>(), "onClick", onClick);
        return target;
    }

    static void Pointer(Camera camera, float x, float y, bool pressed)
    {
        Input.SetMouse(camera.WorldToScreenPoint(new Vector3(x, y, 0)), pressed);
        EngineLoop.Step(0.02f);
    }

    [Fact]
    public void AButtonClicksOnlyWhenPressedAndReleasedOnItWithoutWandering()
    {
        GameObject target = Scene(out Camera camera);

        // Pressed elsewhere and released on the button: no click.
        Pointer(camera, 3, 0, true);
        Pointer(camera, 0, 0, false);
        Assert.True(target.activeSelf);

        // Pressed on it, dragged more than half a unit away and back: no click.
        Pointer(camera, 0, 0, true);
        Pointer(camera, 0.6f, 0.4f, true);
        Pointer(camera, 0, 0, false);
        Assert.True(target.activeSelf);

        // A tap clicks.
        Pointer(camera, 0, 0, true);
        Pointer(camera, 0.1f, 0, true);
        Pointer(camera, 0, 0, false);
        Assert.False(target.activeSelf);
        Object.Destroy(target.transform.parent.gameObject);
        EngineLoop.Step(0.02f);
    }
}
