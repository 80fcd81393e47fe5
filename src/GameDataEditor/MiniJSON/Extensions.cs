/*
 * Adds a ForEach extension over any IEnumerable, which JsonHelper uses to append indentation.
 */
using System;
using System.Collections.Generic;

namespace GameDataEditor.MiniJSON
{
    internal static class Extensions
    {
        public static void ForEach<T>(this IEnumerable<T> ie, Action<T> action)
        {
            foreach (var i in ie)
            {
                action(i);
            }
        }
    }
}
