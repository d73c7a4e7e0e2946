// Stand-in for UnityEngine.Debug: console lines on standard output.
namespace UnityEngine
{
    /// <summary>
    /// Writes one line per message: [log], [warning] or [error] and the message.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) => Write("log", message);

        public static void LogWarning(object message) => Write("warning", message);

        public static void LogError(object message) => Write("error", message);

        static void Write(string kind, object message) => System.Console.WriteLine($"[{kind}] {message?.ToString() ?? "Null"}");
    }
}
