/*
 * Writes log messages to the console, prefixed either with a given level or with a default LOG
 * tag.
 */
using System;

namespace ZalsaTia.App.LOG
{
    class LOG
    {
        public static void Log(string message)
        {
            Console.WriteLine("LOG -> " + message);
        }

        public static void Log(string level, string message)
        {
            Console.WriteLine(level + " -> " + message);
        }
    }
}
