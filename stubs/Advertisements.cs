// Stand-in for the Unity Ads service (UnityEngine.Advertisements): not the service. An ad is ready
// once Initialize was called; Show shows nothing and returns at once.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static bool isShowing
        {
            get { return false; }
        }

        public static void Initialize(string game_id)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
        }
    }
}
