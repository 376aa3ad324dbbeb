/*
 * Defines a language and name pair and two comparers: one orders negative integers after
 * non-negative ones, the other orders "en" before every other string.
 */
using System;
using System.Collections.Generic;

namespace CustomMediaTool3
{
    public class MediaName
    {
        public string Lang { get; set; }
        public string Name { get; set; }
    }

    public class EmptyStringsAreLast : IComparer<int>
    {
        /// <summary>
        /// Only mixed signs are special-cased; e.g. 3 against -1 gives -1, while -2 against -5
        /// falls back to numeric order and gives 1.
        /// </summary>
        public int Compare(int x, int y)
        {
            if (y < 0 && x >= 0)
            {
                return (-1);
            }
            else if (y >= 0 && x < 0)
            {
                return (1);
            }
            else
            {
                return x.CompareTo(y);
            }
        }
    }

    public class EnglishFirstSort : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (x == "en" && y != "en")
            {
                return -1;
            }
            else if (x != "en" && y == "en")
            {
                return 1;
            }
            else
            {
                // Neither or both are "en": culture-sensitive String.Compare, so two "en" values
                // give 0.
                return (String.Compare(x, y));
            }
        }
    }
}
