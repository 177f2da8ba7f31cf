/*
 * Exercises level props and projectiles by sending OnTriggerEnter2D with a throwaway collider of a
 * chosen name and tag, then reading animator triggers and the clones left in the scene. Prop
 * builds a lone object at a given x, carrying any extra types, an Animator, a Rigidbody2D and the
 * component under test, and SceneKit fills its empty fields. Scenes and foes otherwise come from
 * LevelTests and FoeTests. Random is seeded where the number of blasts depends on it.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PropTests
{
    /// <summary>A prop that no scene holds, built on its own, its empty fields filled.</summary>
    static T Prop<T>(float x = 0f, params System.Type[] more) where T : MonoBehaviour
    {
        var kit = new SceneKit();
        var go = kit.Add(typeof(T).Name, more.Concat(new[] { typeof(Animator), typeof(Rigidbody2D), typeof(T) }).ToArray());
        go.transform.position = new Vector3(x, 0, 0);
        // Finish has to run before the component is used, because it fills the prop's empty
        // fields.
        kit.Finish();
        return go.GetComponent<T>();
    }

    static void Touch(Component target, string name, string tag = "Untagged")
    {
        // A new object carries the collider, so its name and tag are exactly what the prop sees,
        // and it is destroyed after the message. DontRequireReceiver keeps a prop without the
        // handler from raising an error.
        var col = new GameObject(name) { tag = tag }.AddComponent<BoxCollider2D>();
        target.SendMessage("OnTriggerEnter2D", col, SendMessageOptions.DontRequireReceiver);
        Object.Destroy(col.gameObject);
    }

    /// <summary>
    /// Lists the positions of every live copy of a prefab, found by the "(Clone)" suffix on
    /// instantiated names.
    /// </summary>
    static Vector3[] Clones(string name) =>
        Engine.SceneObjects().Where(g => g.name == name + "(Clone)").Select(g => g.transform.position).ToArray();

    [Fact]
    public void TowerGroundAndGlacierShakeAndBlast()
    {
        // Level 2 has no tower, while level 3 has one.
        LevelTests.Level(2);
        Assert.Null(TestKit.Get<torre>());
        var host = LevelTests.Level(3);
        // Seed 5 makes the random blasts repeatable. The check still only asks for 1 to 29 blasts
        // from 30 ground touches, each 10 units above the tower.
        Random.InitState(5);
        var tower = TestKit.Get<torre>();
        // A hand touch shakes the tower but makes no explosion.
        Touch(tower, "mano");
        Assert.Contains("trema", tower.GetComponent<Animator>().triggers);
        Assert.Empty(Clones("explosion"));
        for (int i = 0; i < 30; i++) Touch(tower, "terra", "colterra");
        Assert.InRange(Clones("explosion").Length, 1, 29);
        Assert.All(Clones("explosion"), p => Assert.Equal(tower.transform.position + new Vector3(0, 10, 0), p));

        var ground = TestKit.Get<trematerra>();
        var right = ground.puntoesplosione.transform.position;
        var left = ground.puntoesplosione2.transform.position;
        Assert.True(right.x > left.x);
        // The right and left legs each make a small blast at their own point, in that order. The
        // super-jump collider makes one big blast at the right point, and three of the four
        // touches shake the ground.
        Touch(ground, "gambadx");
        Touch(ground, "gambasx");
        Touch(ground, "COLSUPERSALTO");
        Touch(ground, "pietra");
        Assert.Equal(new[] { right, left }, Clones("explosionpiccola"));
        Assert.Equal(right, Clones("explosiongrande").Single());
        Assert.Equal(3, ground.GetComponent<Animator>().triggers.Count(t => t == "trema"));
        Assert.Contains("Sound: play boomboom", TestKit.Log);

        LevelTests.Level(12);
        var glacier = TestKit.Get<ghiacciaio>();
        Touch(glacier, "gambadx");
        // Counting before the 30 ground touches shows that every new explosion lands at the
        // glacier's point.
        int before = Clones("explosion").Length;
        for (int i = 0; i < 30; i++) Touch(glacier, "terra", "colterra");
        var debris = Clones("explosion").Where(p => p == glacier.punto.transform.position).ToArray();
        Assert.InRange(debris.Length, 1, 29);
        Assert.Equal(before + debris.Length, Clones("explosion").Length);
    }

    [Fact]
    public void SnowballAndRocketBurstOnThePlayerOrAWall()
    {
        var host = TestKit.Start("vuoto");
        var ball = Prop<pallaneve>(10f);
        // The destra ball at 10 moves to lower x, and the default ball at -10 moves to higher x.
        ball.destra = true;
        var wallBall = Prop<pallaneve>(-10f);
        host.Run(0.5f);
        Assert.True(ball.transform.position.x < 10f && wallBall.transform.position.x > -10f);
        // A wall removes its ball within a frame. Hitting the player only starts the destruction
        // animation, and that ball is gone 0.4 s later.
        Touch(ball, "gigante", "Player");
        Touch(wallBall, "muro", "Wall");
        host.Run(Host.Frame);
        Assert.False(wallBall);
        Assert.True(ball);
        Assert.Contains("distruzione", ball.GetComponent<Animator>().triggers);
        Assert.Equal(2, Clones("explosion").Length);
        host.Run(0.4f);
        Assert.False(ball);

        // The catapult's shots, as its animation event throws them.
        var catapult = FoeTests.Spawn("catapulta", 0);
        host.Run(Host.Frame);
        // Three sparaforte messages, as the catapult's animation sends them, produce three Rocket
        // objects.
        for (int i = 0; i < 3; i++) catapult.SendMessage("sparaforte");
        host.Run(Host.Frame);
        var shots = Object.FindObjectsOfType<Rocket>();
        Assert.Equal(3, shots.Length);
        var (rocket, wallRocket, lost) = (shots[0], shots[1], shots[2]);
        // A wall removes its rocket within a frame and plays a knock, and the player hit removes
        // its rocket within 0.1 s. The rocket that hits nothing lasts until two more seconds have
        // passed.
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
        var catapult = FoeTests.Spawn("catapulta", 0);
        host.Run(Host.Frame);
        // The catapult touching confine leaves a wreck named cavalieremorto(Clone). Its body turns
        // kinematic between 3.9 and 4.1 s, and the wreck is gone 18 s after that.
        Touch(catapult.transform, "confine");
        host.Run(0.05f);
        var wreck = Object.FindObjectOfType<catapultarotta>();
        Assert.Equal("cavalieremorto(Clone)", wreck.name);
        host.Run(3.9f);
        Assert.False(wreck.GetComponent<Rigidbody2D>().isKinematic);
        host.Run(0.2f);
        Assert.True(wreck.GetComponent<Rigidbody2D>().isKinematic);
        host.Run(18f);
        Assert.False(wreck);

        var log = FoeTests.Spawn("tronco", 10f).transform.Find("colliderdrago2").GetComponent<colltronco>();
        var logsx = FoeTests.Spawn("troncosx", -10f).transform.Find("colliderdrago2").GetComponent<colltronco>();
        // Both log orientations blast small on a leg touch: tronco at x 5.5 and troncosx at -5.5,
        // each 4.5 units nearer 0 than its spawn at 10 or -10.
        Touch(log, "gambadx");
        Touch(logsx, "gambadx");
        Assert.Equal(new[] { new Vector3(5.5f, 0, 0), new Vector3(-5.5f, 0, 0) }, Clones("explosionpiccola"));

        var eye = Prop<toccaocchio>();
        // One frame runs before toccaocchi, which then fires the eye's occhio trigger.
        host.Run(Host.Frame);
        host.Execute("toccaocchio.toccaocchi");
        Assert.Contains("occhio", eye.GetComponent<Animator>().triggers);
    }
}
