using UnityEngine;

/// <summary>
/// The mark that Shooter leaves where its shot hits.
/// </summary>
public class Splatter : MonoBehaviour {
}
