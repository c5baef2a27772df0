// Replaces the Regex library, on System.Text.RegularExpressions.
using System.Text.RegularExpressions;

namespace Regex {
	public class Regex {
		private System.Text.RegularExpressions.Regex regex;
		public Regex(string pattern, bool ignoreCase, bool multiline) {
			regex=new System.Text.RegularExpressions.Regex(pattern, (ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None)|(multiline ? RegexOptions.Multiline : RegexOptions.None));
		}
		public System.Text.RegularExpressions.Match Match(string text) {
			return regex.Match(text);
		}
	}

	/// <summary>Value holds a match; String is its text ("" when nothing matched).</summary>
	public class Match {
		public System.Text.RegularExpressions.Match Value;
		public string String {
			get { return Value.Value; }
		}
	}
}
