using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class FoeTests
{
    /// <summary>A foe as a level spawns it: its prefab's placeholder cloned at x.</summary>
    static GameObject Spawn(string prefab, float x) =>
        (GameObject)Object.Instantiate(Resources.Load(prefab), new Vector3(x, 0, 0), Quaternion.identity);

    /// <summary>What the physics does: a contact from a collider so named and tagged.</summary>
    static void Touch(GameObject target, string name, string tag = "Untagged", string message = "OnTriggerEnter2D")
    {
        var col = new GameObject(name) { tag = tag }.AddComponent<BoxCollider2D>();
        target.SendMessage(message, col, SendMessageOptions.DontRequireReceiver);
        Object.Destroy(col.gameObject);
    }

    static Host Start()
    {
        var host = TestKit.Start("vuoto");
        Random.InitState(3);
        inizio.potenzascarpe = 20;
        inizio.potenzacentrale = 40;
        return host;
    }

    static int Energy(GameObject go, string prefab)
    {
        var foe = go.GetComponent(Prefabs.Foes[prefab][0]);
        return (int)foe.GetType().GetField("energia").GetValue(foe);
    }

    [Theory]
    [InlineData("contadino", "gambadx", 10, true)]
    [InlineData("contadino2", "gambasx", 10, true)]
    [InlineData("cavalieremagro", "gambadx", 10, true)]
    [InlineData("cavlancia", "gambadx", 50, true)]
    [InlineData("cavrosso", "gambadx", 30, true)]
    [InlineData("arabo", "gambadx", 20, true)]
    [InlineData("trampoliere", "manopiegatadx", 20, true)]
    [InlineData("cammello", "gambadx", 50, true)]
    [InlineData("tronco", "gambadx", 50, false)]
    [InlineData("catapulta", "gambadx", 50, false)]
    [InlineData("spartano", "gambadx", 50, false)]
    public void FoeWalksFromItsSideHopsIsHurtDiesAndPaysOnce(string prefab, string blow, int pay, bool hops)
    {
        var host = Start();
        var right = Spawn(prefab, 10);
        var left = Spawn(prefab + "sx", -10);
        Assert.Equal("nemici", right.tag);
        host.Run(40f);
        Assert.True(right.transform.position.x < 9f && left.transform.position.x > -9f);
        Assert.Equal(hops, right.GetComponent<Rigidbody2D>().velocity.y > 0f);

        int energy = Energy(right, prefab);
        Touch(right, blow);
        Touch(right, "palla");
        Touch(right, "sasso", "roccia");
        Touch(right, "terra", "colterra");
        Assert.Equal(energy - 20 - 40 - 40 - 5, Energy(right, prefab));

        Touch(right, "confine");
        // Frames of uneven length, as on a device: the death's 0.02 s wait ends in a long one.
        Engine.Step(0.005f);
        Engine.Step(0.005f);
        Engine.Step(0.005f);
        Engine.Step(0.05f);
        host.Run(0.2f);
        Assert.False(right);
        Assert.Equal(1, inizio.morti);
        Assert.Equal(pay, inizio.soldi);
        Assert.NotNull(GameObject.Find("gsoldimorte(Clone)"));
        Assert.NotNull(GameObject.Find("cavalieremorto(Clone)"));

        gioco.vittoria = true;
        host.Run(0.2f);
        Assert.False(left);
        Assert.Equal(2, inizio.morti);
        Assert.Equal(2 * pay, inizio.soldi);
    }
}
