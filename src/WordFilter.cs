/*
 * Masks rude words in chat: every word of Resources/WordFilter.txt (one a line), found as a whole
 * word in any case, is replaced by as many '*'. A plain object, made on first use.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public class WordFilter
{
	public static readonly WordFilter mInstance = new WordFilter();

	private Regex wordsRegex;

	private WordFilter()
	{
		string[] words = (Resources.Load("WordFilter") as TextAsset).text.Replace("\r", "").Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < words.Length; i++)
		{
			words[i] = Regex.Escape(words[i].Trim());
		}
		wordsRegex = new Regex(@"\b(" + string.Join("|", words) + @")\b", RegexOptions.IgnoreCase);
	}

	public string FilterString(string text)
	{
		return wordsRegex.Replace(text, m => new string('*', m.Length));
	}
}
