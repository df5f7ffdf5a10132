using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace WSLanguages
{
	/// <summary>
	/// Language identification of a text. Texts in a script of their own are told by the script
	/// of their letters; Latin-script texts by which language's most frequent words (its word
	/// unigrams) occur most often in them.
	/// </summary>
	public class NGramLangID
	{
		private static readonly KeyValuePair<string, Regex>[] _scripts =
		{
			new KeyValuePair<string, Regex>("ja-JP", new Regex(@"[\u3040-\u30FF]")),
			new KeyValuePair<string, Regex>("ko-KR", new Regex(@"[\uAC00-\uD7AF\u1100-\u11FF]")),
			new KeyValuePair<string, Regex>("zh-CN", new Regex(@"[\u4E00-\u9FFF]")),
			new KeyValuePair<string, Regex>("ru-RU", new Regex(@"[\u0400-\u04FF]")),
			new KeyValuePair<string, Regex>("ar-SA", new Regex(@"[\u0600-\u06FF]")),
			new KeyValuePair<string, Regex>("he-IL", new Regex(@"[\u0590-\u05FF]")),
			new KeyValuePair<string, Regex>("el-GR", new Regex(@"[\u0370-\u03FF]")),
			new KeyValuePair<string, Regex>("th-TH", new Regex(@"[\u0E00-\u0E7F]")),
			new KeyValuePair<string, Regex>("hi-IN", new Regex(@"[\u0900-\u097F]")),
		};

		private static readonly Dictionary<string, HashSet<string>> _commonWords = new Dictionary<string, HashSet<string>>
		{
			{ "en-US", Words("a the of and to in is that for it with as was on are be this by not or have from at which but") },
			{ "fr-FR", Words("le la les de des et est un une du en que qui pour dans pas sur au avec ce il sont par plus") },
			{ "es-ES", Words("el la los las de del y en que es un una por con para se no al lo como su más pero") },
			{ "de-DE", Words("der die das und ist nicht zu den mit von sich des ein eine auf für im dem auch es wird") },
			{ "it-IT", Words("il lo la gli le di che è e un una per non con del della sono alla nel anche come ma") },
			{ "pt-BR", Words("o a os as de do da e que é um uma para com não em no na por mais se dos das") },
			{ "nl-NL", Words("de het een en van is dat op te in niet zijn voor met die er ook aan om als") },
			{ "pl-PL", Words("i w z na się nie do to że jest jak o po co ale od za tak przez dla") },
			{ "tr-TR", Words("ve bir bu da de için ile çok ne olarak daha gibi ama mi en var olan") },
		};

		private static HashSet<string> Words(string list)
		{
			return new HashSet<string>(list.Split(' '));
		}

		/// <summary>
		/// Locale (for example "fr-FR") of the language the text is most likely written in, or ""
		/// when nothing in the text points to a language.
		/// </summary>
		public string Detect(string text)
		{
			if (string.IsNullOrEmpty(text)) return "";
			string sample = text.Length > 20000 ? text.Substring(0, 20000) : text;
			int letters = Regex.Matches(sample, @"\p{L}").Count;
			foreach (KeyValuePair<string, Regex> script in _scripts)
			{
				// A script counts once it makes up a tenth of the letters, so a few quoted
				// foreign words do not decide the language.
				if (letters > 0 && script.Value.Matches(sample).Count * 10 >= letters) return script.Key;
			}
			List<string> tokens = Regex.Matches(sample.ToLowerInvariant(), @"\p{L}+").Cast<Match>().Select(m => m.Value).ToList();
			string best = "";
			int bestScore = 0;
			foreach (KeyValuePair<string, HashSet<string>> lang in _commonWords)
			{
				int score = tokens.Count(t => lang.Value.Contains(t));
				if (score > bestScore)
				{
					best = lang.Key;
					bestScore = score;
				}
			}
			return best;
		}
	}
}
