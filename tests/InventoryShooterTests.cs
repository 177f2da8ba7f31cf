/*
 * Two scenes built with SceneKit and advanced with Engine.Step. The first checks that Inventory's
 * text lists the items under its slot objects, and that HasChanged rebuilds the text. The second
 * checks that Shooter draws its line toward the mouse and that each click leaves a Splatter where
 * the ray meets a collider.
 */
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryShooterTests
{
    [Fact]
    public void InventoryListsTheItemsInItsSlotsAtStart()
    {
        TestKit.Reset();
        var kit = new SceneKit();
        kit.Add("Inventory", typeof(Inventory));
        kit.Finish();
        var slots = GameObject.Find("slots");
        // Slot1 and slot3 each get an item child and slot2 stays empty, yet the expected text has
        // only the A and B entries.
        var a = kit.Child(kit.Child(slots, "slot1", typeof(Slot)), "A");
        kit.Child(slots, "slot2", typeof(Slot));
        var b = kit.Child(kit.Child(slots, "slot3", typeof(Slot)), "B");
        Engine.Step(1 / 60f);
        var text = GameObject.Find("inventoryText").GetComponent<Text>();
        Assert.Equal(" - A - B - ", text.text);

        // Unity removes destroyed objects at the end of the frame, so the step must come before
        // HasChanged rebuilds the text.
        Object.Destroy(a);
        Object.Destroy(b);
        Engine.Step(1 / 60f);
        TestKit.Get<Inventory>().HasChanged();
        Assert.Equal(" - ", text.text);
    }

    [Fact]
    public void ShooterAimsAtTheMouseAndSplattersWhereTheRayHits()
    {
        TestKit.Reset();
        // The Splatter component goes on the loaded prefab so FindObjectsOfType can count the
        // splats a click creates.
        var splatter = ((GameObject)Resources.Load("Splatter")).AddComponent<Splatter>();
        var kit = new SceneKit();
        var shooter = kit.Add("Shooter", typeof(LineRenderer), typeof(Shooter)).GetComponent<Shooter>();
        shooter.splatter = splatter;
        var wall = kit.Add("Wall", typeof(BoxCollider2D));
        wall.transform.position = new Vector3(3, 0, 0);
        kit.Finish();

        // 48 pixels are one unit (size 5 camera, 480 pixels high); screen centre is the camera.
        Input.mousePosition = new Vector3(400 + 4 * 48, 240, 0);
        Engine.Step(1 / 60f);
        // 400 + 4 × 48 = 592 pixels is 4 units right of the centre, so the line ends at (4, 0, 0).
        Assert.Equal(new Vector3(4, 0, 0), shooter.GetComponent<LineRenderer>().GetPosition(1));
        Assert.Empty(Object.FindObjectsOfType<Splatter>());

        Input.Click(0);
        Engine.Step(1 / 60f);
        var splat = Assert.Single(Object.FindObjectsOfType<Splatter>());
        // The wall's box sits at x = 3 with unit size, so its left face at 2.5 is where the ray
        // from the origin stops.
        Assert.Equal(new Vector3(2.5f, 0, 0), splat.transform.position);

        // Away from the origin the ray still goes toward the cursor: from (0, 3) down onto the wall's top.
        shooter.transform.position = new Vector3(0, 3, 0);
        shooter.camera.transform.position = Vector3.zero;
        Input.Click(0);
        Engine.Step(1 / 60f);
        Assert.Equal(2, Object.FindObjectsOfType<Splatter>().Length);

        // With the collider disabled the ray meets nothing, so a third click adds no splat.
        wall.GetComponent<BoxCollider2D>().enabled = false;
        Input.Click(0);
        Engine.Step(1 / 60f);
        Assert.Equal(2, Object.FindObjectsOfType<Splatter>().Length);
    }
}
