using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PropTests
{
    /// <summary>A prop as a scene holds it, its empty fields filled.</summary>
    static T Prop<T>(float x = 0f, params System.Type[] more) where T : MonoBehaviour
    {
        var kit = new SceneKit();
        var go = kit.Add(typeof(T).Name, more.Concat(new[] { typeof(Animator), typeof(Rigidbody2D), typeof(T) }).ToArray());
        go.transform.position = new Vector3(x, 0, 0);
        kit.Finish();
        return go.GetComponent<T>();
    }

    static void Touch(Component target, string name, string tag = "Untagged")
    {
        var col = new GameObject(name) { tag = tag }.AddComponent<BoxCollider2D>();
        target.SendMessage("OnTriggerEnter2D", col, SendMessageOptions.DontRequireReceiver);
        Object.Destroy(col.gameObject);
    }

    static Vector3[] Clones(string name) =>
        Engine.SceneObjects().Where(g => g.name == name + "(Clone)").Select(g => g.transform.position).ToArray();

    [Fact]
    public void TowerGroundAndGlacierShakeAndBlast()
    {
        var host = TestKit.Start("vuoto");
        Random.InitState(5);
        inizio.livelloscelto = 2;
        var early = Prop<torre>();
        inizio.livelloscelto = 3;
        var tower = Prop<torre>(10f);
        host.Run(0.1f);
        Assert.False(early);
        Touch(tower, "mano");
        Assert.Contains("trema", tower.GetComponent<Animator>().triggers);
        Assert.Empty(Clones("explosion"));
        for (int i = 0; i < 30; i++) Touch(tower, "terra", "colterra");
        Assert.InRange(Clones("explosion").Length, 1, 29);
        Assert.All(Clones("explosion"), p => Assert.Equal(new Vector3(10, 10, 0), p));

        var ground = Prop<trematerra>();
        ground.puntoesplosione.transform.position = new Vector3(4, -2, 0);
        ground.puntoesplosione2.transform.position = new Vector3(-4, -2, 0);
        host.Run(0.1f);
        Touch(ground, "gambadx");
        Touch(ground, "gambasx");
        Touch(ground, "COLSUPERSALTO");
        Touch(ground, "pietra");
        Assert.Equal(new[] { new Vector3(4, -2, 0), new Vector3(-4, -2, 0) }, Clones("explosionpiccola"));
        Assert.Equal(new Vector3(4, -2, 0), Clones("explosiongrande").Single());
        Assert.Equal(3, ground.GetComponent<Animator>().triggers.Count(t => t == "trema"));
        Assert.Contains("Sound: play boomboom", TestKit.Log);

        var glacier = Prop<ghiacciaio>();
        glacier.punto.transform.position = new Vector3(2, 5, 0);
        Touch(glacier, "gambadx");
        int before = Clones("explosion").Length;
        for (int i = 0; i < 30; i++) Touch(glacier, "terra", "colterra");
        var debris = Clones("explosion").Where(p => p == new Vector3(2, 5, 0)).ToArray();
        Assert.InRange(debris.Length, 1, 29);
        Assert.Equal(before + debris.Length, Clones("explosion").Length);
    }

    [Fact]
    public void SnowballAndRocketBurstOnThePlayerOrAWall()
    {
        var host = TestKit.Start("vuoto");
        var ball = Prop<pallaneve>(10f);
        ball.destra = true;
        var wallBall = Prop<pallaneve>(-10f);
        host.Run(0.5f);
        Assert.True(ball.transform.position.x < 10f && wallBall.transform.position.x > -10f);
        Touch(ball, "gigante", "Player");
        Touch(wallBall, "muro", "Wall");
        host.Run(Host.Frame);
        Assert.False(wallBall);
        Assert.True(ball);
        Assert.Contains("distruzione", ball.GetComponent<Animator>().triggers);
        Assert.Equal(2, Clones("explosion").Length);
        host.Run(0.4f);
        Assert.False(ball);

        var rocket = Prop<Rocket>();
        var wallRocket = Prop<Rocket>();
        var lost = Prop<Rocket>();
        host.Run(Host.Frame);
        Touch(rocket, "gigante", "Player");
        Touch(wallRocket, "muro", "Wall");
        host.Run(Host.Frame);
        Assert.False(wallRocket);
        Assert.Contains("Sound: play Knock", TestKit.Log);
        host.Run(0.1f);
        Assert.False(rocket);
        Assert.Equal(3, Clones("explosion").Length);
        Assert.True(lost);
        host.Run(2f);
        Assert.False(lost);
    }

    [Fact]
    public void WreckLogEyeAndLookoutDoTheirOneThing()
    {
        var host = TestKit.Start("vuoto");
        var wreck = Prop<catapultarotta>();
        host.Run(3.9f);
        Assert.False(wreck.GetComponent<Rigidbody2D>().isKinematic);
        host.Run(0.2f);
        Assert.True(wreck.GetComponent<Rigidbody2D>().isKinematic);
        host.Run(18f);
        Assert.False(wreck);

        var log = Prop<colltronco>(10f);
        log.destra = true;
        var logsx = Prop<colltronco>(-10f);
        Touch(log, "gambadx");
        Touch(logsx, "gambadx");
        Assert.Equal(new[] { new Vector3(5.5f, 0, 0), new Vector3(-5.5f, 0, 0) }, Clones("explosionpiccola"));

        var eye = Prop<toccaocchio>();
        host.Run(Host.Frame);
        host.Execute("toccaocchio.toccaocchi");
        Assert.Contains("occhio", eye.GetComponent<Animator>().triggers);
    }
}
