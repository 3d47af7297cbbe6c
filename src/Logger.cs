/*
 * Logging wrappers that print only in debug builds and prefix each message with the calling class,
 * the method and the frame number.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class Logger : MonoBehaviour
{
    public static void Log(string text = "")
    {
        if(!Debug.isDebugBuild)
        {
            return;
        }

        Debug.Log(GetLogInfo() + text);
    }

    public static void LogWarning(string text)
    {
        if (!Debug.isDebugBuild)
        {
            return;
        }

        Debug.LogWarning(GetLogInfo() + text);
    }

    public static void LogError(string text)
    {
        if (!Debug.isDebugBuild)
        {
            return;
        }

        Debug.LogError(GetLogInfo() + text);
    }

    static string GetLogInfo()
    {
        // Frame 0 is this method and frame 1 is the Log wrapper, so frame 2 is the wrapper's
        // caller; calling GetLogInfo from anywhere else changes which name is reported.
        StackFrame frame = new StackFrame(2);
        string className = frame.GetMethod().ReflectedType.FullName;
        string methodName = frame.GetMethod().Name;

        string text = "[" + className + ":" + methodName + "]";
        text += "[" + Time.frameCount + "]";   // フレーム情報追加
        return text;
    }
}
