// Replacement for the tween plugin's MoveTo: moves the object to the point over the given time,
// frame by frame, on game time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        var tween = target.AddComponent<iTween>();
        tween.StartCoroutine(tween.Move(position, time));
    }

    IEnumerator Move(Vector3 to, float time)
    {
        Vector3 from = transform.position;
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            transform.position = from + (to - from) * (t / time);
            yield return null;
        }
        transform.position = to;
        Destroy(this);
    }
}
