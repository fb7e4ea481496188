/*
 * Waits delayTime seconds in a coroutine after Start, then loads the "MainMenu" scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashController : MonoBehaviour {
    public float delayTime;

    void Start() { LoadNextScene(); }

    void LoadNextScene() { StartCoroutine(WaitForVisibilityTime()); }

    IEnumerator WaitForVisibilityTime() {
        yield return new WaitForSeconds(delayTime);
        SceneManager.LoadScene("MainMenu");
    }
}
