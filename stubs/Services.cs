/*
 * Stand-ins for Unity's ad service (UnityEngine.Advertisements), which always has an ad ready and
 * prints that it was shown, and for its scene manager (UnityEngine.SceneManagement), which lists
 * the scene's root objects.
 */
using System;
using System.Linq;
using StandIn;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show() => Console.WriteLine("ad shown");
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public GameObject[] GetRootGameObjects() => FrameLoop.objects.Where(o => o.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();
    }
}
