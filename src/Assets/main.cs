/*
 * Each public method replaces the current scene with the one at build index 1, 2 or 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class main : MonoBehaviour {

    public void againstFriend() {
        SceneManager.LoadScene(1);
    }

    public void againstAI() {
        SceneManager.LoadScene(2);
    }

    public void LoadMain() {
        SceneManager.LoadScene(0);
    }
}
