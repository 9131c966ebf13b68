// Stand-in for Unity's Debug (the engine can't run here): logs to the console.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object _message)
        {
            System.Console.WriteLine(_message);
        }
    }
}
