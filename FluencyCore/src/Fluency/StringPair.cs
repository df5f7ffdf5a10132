using System;

namespace Fluency
{
    /// <summary>
    /// Two related strings, such as a term and its translation.
    /// </summary>
    [Serializable]
    public class StringPair
    {
        public string First { get; set; }
        public string Second { get; set; }

        public StringPair() { }

        public StringPair(string first, string second)
        {
            First = first;
            Second = second;
        }
    }

    /// <summary>
    /// A string with a number: a length or position and the text it belongs to.
    /// </summary>
    [Serializable]
    public class Strint
    {
        public int Length { get; set; }
        public string Word { get; set; }

        public Strint() { }

        public Strint(int length, string word)
        {
            Length = length;
            Word = word;
        }
    }
}
