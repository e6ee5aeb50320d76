/*
 * Wraps Unity's Debug output behind two switches: DEBUG silences every method when false, and
 * LogLevel filters info messages. Overloads without a level print only while LogLevel is NORMAL or
 * lower, those with a level print when that level is at or above LogLevel, and warnings and stack
 * traces ignore LogLevel.
 */
using System;
using UnityEngine;

namespace BRANODEX.Utils
{
    public class PMLogger : MonoBehaviour
    {
        public static bool DEBUG = true;

        public static PMLogLevel LogLevel = PMLogLevel.NORMAL;

        public static void Log(string message)
        {
            if (!DEBUG)
                return;

            // The enum comparison uses PMLogLevel's underlying values; raising LogLevel above
            // NORMAL mutes all level-less info calls.
            if (LogLevel > PMLogLevel.NORMAL)
                return;

            Debug.Log("LOG INFO : " + message);
        }

        [Obsolete("Use Log(string message, Object scriptObject) instead")]
        public static void Log(UnityEngine.Object scriptObject, string message)
        {
            if (!DEBUG)
                return;


            if (LogLevel > PMLogLevel.NORMAL)
                return;

            // A non-null object adds its runtime type name before the message; null falls back to
            // the plain form.
            if (scriptObject != null)
            {
                Debug.Log("LOG INFO : " + scriptObject.GetType() + " : " + message);
            }
            else
            {
                Debug.Log("LOG INFO : " + message);
            }
        }

        public static void Log(string message, PMLogLevel logLevel)
        {
            if (!DEBUG)
                return;

            // With LogLevel at NORMAL, a message passed NORMAL or any level ordered above it
            // prints, and any level ordered below is dropped.
            if (logLevel < LogLevel)
                return;

            Debug.Log("LOG INFO : " + message);
        }

        public static void Log(string message, UnityEngine.Object scriptObject)
        {
            if (!DEBUG)
                return;


            if (LogLevel > PMLogLevel.NORMAL)
                return;


            if (scriptObject != null)
            {
                Debug.Log("LOG INFO : " + scriptObject.GetType() + " : " + message);
            }
            else
            {
                Debug.Log("LOG INFO : " + message);
            }
        }

        public static void Log(string message, PMLogLevel logLevel, UnityEngine.Object scriptObject)
        {
            if (!DEBUG)
                return;

            if (logLevel < LogLevel)
                return;


            if (scriptObject != null)
            {
                Debug.Log("LOG INFO : " + scriptObject.GetType() + " : " + message);
            }
            else
            {
                Debug.Log("LOG INFO : " + message);
            }
        }

        public static void LogWarning(string message)
        {
            if (!DEBUG)
                return;

            Debug.LogWarning("LOG WARN : " + message);
        }

        public static void LogWarning(string message, UnityEngine.Object scriptObject)
        {
            if (!DEBUG)
                return;


            if (scriptObject != null)
            {
                Debug.LogWarning("LOG WARN : " + scriptObject.GetType() + " : " + message);
            }
            else
            {
                Debug.LogWarning("LOG WARN : " + message);
            }
        }

        public static void LogStackTrace(string message)
        {
            if (!DEBUG)
                return;

            // The marker lines bracket the trace so it can be found in a crowded log.
            Debug.Log("-----------START STACK TRACE :: " + message + "--------------");
            // Captures the current call stack, starting with this method's own frame, without file
            // or line info.
            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
            Debug.Log("stack trace to string=" + trace.ToString());
            Debug.Log("-----------END STACK TRACE-------------------------------------------");
        }
    }
}
