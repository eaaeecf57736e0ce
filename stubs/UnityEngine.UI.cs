// Stand-in for the engine's UI text and scene loading.
namespace UnityEngine.UI
{
    public class Text { public string text = ""; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // Loads at once; Unity completes loading next frame.
            Engine.Components().ForEach(c => { Engine.Call(c, "OnDestroy"); c.destroyed = true; });
            Engine.objects.Clear();
            Engine.waiting.Clear();
            foreach (var o in Engine.scenes[sceneName]()) Engine.Add(o);
        }
    }
}
