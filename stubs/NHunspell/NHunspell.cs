// Stand-in for NHunspell (Hunspell spell checker and MyThes thesaurus over native Windows DLLs, not served):
// Hunspell hands spelling and suggestions on to WeCantSpell.Hunspell 7.0.1 (managed); MyThes reads a MyThes
// thesaurus .dat file (first line: its encoding; then "word|n" followed by n lines "(part of speech)|synonym|...").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WeCantSpell.Hunspell;

namespace NHunspell
{
    public class Hunspell : IDisposable
    {
        private WordList _words;

        public Hunspell(string affFile, string dictFile)
        {
            _words = WordList.CreateFromFiles(dictFile, affFile);
        }

        /// <summary>True when the dictionary knows the word.</summary>
        public bool Spell(string word) => _words.Check(word);

        public List<string> Suggest(string word) => _words.Suggest(word).ToList();

        /// <summary>Adds a word to the loaded dictionary (not to its file).</summary>
        public bool Add(string word) => _words.Add(word);

        public void Dispose() => _words = null;
    }

    public class MyThes
    {
        private readonly byte[] _data;
        private readonly Encoding _encoding;
        private readonly Dictionary<string, int[]> _entries = new Dictionary<string, int[]>(); // word -> position of its meanings, their count

        public MyThes(string datFile)
        {
            _data = File.ReadAllBytes(datFile);
            int pos = 0;
            string first = ReadLine(ref pos, Encoding.ASCII);
            _encoding = first.StartsWith("UTF", StringComparison.OrdinalIgnoreCase) ? Encoding.UTF8 : Encoding.GetEncoding(28591);
            while (pos < _data.Length)
            {
                string[] head = ReadLine(ref pos, _encoding).Split('|');
                if (head.Length < 2) continue;
                int count = int.Parse(head[1]);
                _entries[head[0].ToLower()] = new[] { pos, count };
                for (int n = count; n > 0 && pos < _data.Length; n--)
                    ReadLine(ref pos, _encoding);
            }
        }

        private string ReadLine(ref int pos, Encoding encoding)
        {
            int end = Array.IndexOf(_data, (byte)'\n', pos);
            if (end < 0) end = _data.Length;
            string line = encoding.GetString(_data, pos, end - pos).TrimEnd('\r');
            pos = end + 1;
            return line;
        }

        /// <summary>The meanings of a word; null when the thesaurus does not hold it.</summary>
        public ThesResult Lookup(string word)
        {
            if (!_entries.TryGetValue(word.ToLower(), out int[] entry)) return null;
            int pos = entry[0];
            ThesResult result = new ThesResult();
            for (int i = 0; i < entry[1]; i++)
            {
                string[] parts = ReadLine(ref pos, _encoding).Split('|');
                result.Meanings.Add(new ThesMeaning { Description = parts[0], Synonyms = parts.Skip(1).ToList() });
            }
            return result;
        }
    }

    public class ThesResult
    {
        public List<ThesMeaning> Meanings = new List<ThesMeaning>();
    }

    public class ThesMeaning
    {
        public string Description;
        public List<string> Synonyms;
    }
}
