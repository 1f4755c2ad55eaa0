/*
 * Starts loading the GamePlay scene without blocking; the switch to it comes on a later frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AsynLoadingScreen : MonoBehaviour
{
    public void GamePlay()
    {
        SceneManager.LoadSceneAsync("GamePlay");
    }
}
