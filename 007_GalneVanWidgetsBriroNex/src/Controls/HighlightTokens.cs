using System.Drawing;

namespace SelriVel.UI.MailPreview
{
    /// <summary>Patterns a token can stand for instead of its own text.</summary>
    public enum RegularExpressionTemplate
    {
        None,
        /// <summary>Any e-mail address.</summary>
        Email,
        /// <summary>Any e-mail address (the name the address fields use).</summary>
        EmailAddress
    }

    public enum SearchMode
    {
        /// <summary>The value as typed, in any case.</summary>
        Text,
        /// <summary>The value as whole words.</summary>
        WholeWord,
        /// <summary>The value is a regular expression.</summary>
        RegularExpression
    }

    /// <summary>
    /// A search hit to mark in the reader: what to look for and the colour to mark it with.
    /// </summary>
    public class HighlightTokens
    {
        public Color objColor = Color.Yellow;
        public SearchMode objSearchMode = SearchMode.Text;
        public string value;
        public RegularExpressionTemplate objRegexTemplate = RegularExpressionTemplate.None;

        internal const string EMAIL_PATTERN = @"[A-Za-z0-9._%+\-]+@[A-Za-z0-9.\-]+\.[A-Za-z]{2,}";

        /// <summary>The regular expression this token matches.</summary>
        internal string ToPattern()
        {
            if (objRegexTemplate == RegularExpressionTemplate.Email || objRegexTemplate == RegularExpressionTemplate.EmailAddress)
                return EMAIL_PATTERN;
            if (string.IsNullOrEmpty(value))
                return null;
            if (objSearchMode == SearchMode.RegularExpression)
                return value;
            string l_escaped = System.Text.RegularExpressions.Regex.Escape(value);
            return objSearchMode == SearchMode.WholeWord ? @"\b" + l_escaped + @"\b" : l_escaped;
        }
    }
}
