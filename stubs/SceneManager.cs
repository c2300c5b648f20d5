// A plain stand-in for Unity.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    /// <summary>
    /// Unlike Unity, no scene asset is read: the name is only stored for Engine.Frame.
    /// </summary>
    public static void LoadScene(string name) => Engine.scene = name;
}
