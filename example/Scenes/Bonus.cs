using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The bonus round that the rewarded video opens: six payout labels, the peasant to
    /// kick onto the slots (its panel, effect and coins label), the camera that follows it and the
    /// sign with its linked collider.</summary>
    static class Bonus
    {
        [Builds("scommessa")]
        static void Build(string scene)
        {
            var kit = new SceneKit();
            kit.Add("scommessareclame", typeof(scommessareclame));
            var contadino = kit.Add("contadinoreclame", SceneKit.Body);
            kit.With(contadino, typeof(contadinoreclame));
            var pannello = kit.Add("pannelloreclame", typeof(Image));
            var peasant = contadino.GetComponent<contadinoreclame>();
            peasant.pannelloreclame = pannello;
            peasant.soldi = kit.Child(pannello, "soldi", typeof(Text)).GetComponent<Text>();
            var camera = kit.Add("camerareclame", typeof(Camera), typeof(camerareclame));
            camera.transform.position = new Vector3(0, 0, -10);
            camera.GetComponent<camerareclame>().contadino = contadino;
            var cartello = kit.Add("colreclame", typeof(SpriteRenderer), typeof(colreclame));
            var collisore = kit.Child(cartello, "collisore", typeof(BoxCollider2D));
            collisore.GetComponent<BoxCollider2D>().enabled = false;
            cartello.GetComponent<colreclame>().collisore = collisore;
            kit.Finish();
        }
    }
}
