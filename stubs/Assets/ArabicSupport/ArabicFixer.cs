// Asset stand-in (not the real Arabic text kit): ArabicFixer puts Arabic text in display order for a left-to-right renderer; it does not rebuild letter shaping (joined/contextual letter forms), which is left to the renderer.
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		const string Mirrors = "()[]{}<>";

		/// <summary>
		/// Drops tashkeel (U+064B..U+0652, U+0670) unless showTashkeel, turns 0-9 into Arabic-Indic
		/// digits when useHinduNumbers, then reverses each line into display order, keeping runs of
		/// Latin letters and digits in their own order and mirroring brackets.
		/// </summary>
		public static string Fix(string text, bool showTashkeel, bool useHinduNumbers)
		{
			if (string.IsNullOrEmpty(text))
				return text;
			var clean = new StringBuilder();
			foreach (char c in text)
			{
				if (!showTashkeel && ((c >= '\u064B' && c <= '\u0652') || c == '\u0670'))
					continue;
				clean.Append(useHinduNumbers && c >= '0' && c <= '9' ? (char)('\u0660' + (c - '0')) : c);
			}
			string[] lines = clean.ToString().Split('\n');
			for (int i = 0; i < lines.Length; i++)
				lines[i] = Reverse(lines[i]);
			return string.Join("\n", lines);
		}

		static bool IsLtr(char c)
		{
			return (c >= '0' && c <= '9') || (c >= '\u0660' && c <= '\u0669') || (char.IsLetter(c) && c < '\u0590');
		}

		static string Reverse(string line)
		{
			var sb = new StringBuilder(line.Length);
			int end = line.Length;
			while (end > 0)
			{
				int start = end - 1;
				if (IsLtr(line[start]))
				{
					while (start > 0 && IsLtr(line[start - 1]))
						start--;
					sb.Append(line, start, end - start);
				}
				else
				{
					int m = Mirrors.IndexOf(line[start]);
					sb.Append(m < 0 ? line[start] : Mirrors[m ^ 1]);
				}
				end = start;
			}
			return sb.ToString();
		}
	}
}
