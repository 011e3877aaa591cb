// Stand-in for the login service: loads the scene that follows sign-in.
using UnityEngine.SceneManagement;

public static class bl_LoginManager
{
    public static void LoadLevel(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
