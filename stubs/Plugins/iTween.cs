// Replacement for the tween plugin's MoveTo: moves the object to the point over the given time,
// frame by frame, on game time. As in the plugin, a call the same as the move still running is
// dropped (so a script may call it every frame), and a different one replaces it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 to;
    float time;
    bool moving;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        if (tween.moving && tween.to == position && tween.time == time) return;
        tween.StopAllCoroutines();
        tween.to = position;
        tween.time = time;
        tween.moving = true;
        tween.StartCoroutine(tween.Move());
    }

    IEnumerator Move()
    {
        Vector3 from = transform.position;
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            transform.position = from + (to - from) * (t / time);
            yield return null;
        }
        transform.position = to;
        moving = false;
    }
}
