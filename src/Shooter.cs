/*
 * Each frame stretches a line to the world point under the mouse, and on a left click casts a 2D
 * ray from this object toward that point, spawning a splatter where the ray strikes a collider.
 */
using UnityEngine;

public class Shooter : MonoBehaviour 
{
    public Splatter splatter;
    public Camera camera;

    private LineRenderer lineRenderer;

    void Awake()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }

    void Update()
    {
        AimAndFire();
    }

    void AimAndFire()
    {
        // ScreenToWorldPoint returns a Vector3; assigning it to Vector2 drops the z value.
        Vector2 target = camera.ScreenToWorldPoint(Input.mousePosition);
        lineRenderer.SetPosition(1, target);

        if (Input.GetMouseButtonDown(0))
        {
            // The direction is target minus this object's position, and no length is given, so the
            // ray reports the first collider anywhere along that line.
            var hit = Physics2D.Raycast(transform.position, target - (Vector2)transform.position);

            if (hit)
            {
                Instantiate(splatter, hit.point, Quaternion.identity);
            }
        }
    }
}
