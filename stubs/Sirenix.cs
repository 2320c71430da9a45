// Stand-in for Sirenix.Utilities: the two extension methods the plug-in calls.
using System;
using System.Collections.Generic;
using System.Text;

namespace Sirenix.Utilities
{
    public static class StringExtensions
    {
        /// <summary>"CalamityEffusion" becomes "Calamity Effusion".</summary>
        public static string SplitPascalCase(this string input)
        {
            StringBuilder result = new();
            for (int i = 0; i < input.Length; i++)
            {
                bool wordStart = i > 0 && char.IsUpper(input[i])
                    && (!char.IsUpper(input[i - 1]) || (i + 1 < input.Length && char.IsLower(input[i + 1])));
                if (wordStart && input[i - 1] != ' ')
                    result.Append(' ');
                result.Append(input[i]);
            }
            return result.ToString();
        }
    }

    public static class LinqExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }
    }
}
