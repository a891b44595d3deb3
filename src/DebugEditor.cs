/*
 * Log, a string extension, and LogToFile accept a message and do nothing.
 */
using System.IO;

public static class DebugEditor
{
    private static StreamWriter sw;

    public static void Log(this string logString)
    {
    }

    public static void LogToFile(string msg)
    {
    }
}
