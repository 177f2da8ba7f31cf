/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pausa : MonoBehaviour {

}
