// Stand-in for the scene-loader library (an asset-store library), not its code: no loading screen,
// it hands the load on to SceneManager.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour
{
    public void LoadLevel(string level) => SceneManager.LoadScene(level);
}
