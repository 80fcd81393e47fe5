/*
 * Reformats a JSON string by adding line breaks and four-space indents after opening brackets and
 * commas and before closing brackets, plus a space after each colon. A flag tracks whether the
 * scan is inside a quoted string, so brackets, commas and colons within string values are copied
 * unchanged. Quotes preceded by an odd number of backslashes do not flip that flag. Spaces and
 * newlines already in the input are copied as they are. For example, {"a":1} becomes {, a new line
 * of four spaces and "a": 1, then a new line and }.
 */
using System;
using System.Linq;
using System.Text;

namespace GameDataEditor.MiniJSON
{
	public static class JsonHelper
	{
		const string INDENT_STRING = "    ";
		
		///		<summary>
		///		Formats a JSON string with line breaks and indents.
		///		</summary>
		///		<returns>The json.</returns>
		///		<param name="str">String.</param>
		public static string FormatJson(string str)
	    {
        var indent = 0;
        var quoted = false;
        var sb = new StringBuilder();
        for (var i = 0; i < str.Length; i++)
        {
            var ch = str[i];
            switch (ch)
            {
                case '{':
                case '[':
                    sb.Append(ch);
                    if (!quoted)
                    {
                        sb.AppendLine();
                        // Indent is raised before the Range call, so the content after an opening
                        // bracket sits one level deeper.
                        Enumerable.Range(0, ++indent).ForEach(item => sb.Append(INDENT_STRING));
                    }
                    break;
                case '}':
                case ']':
                    if (!quoted)
                    {
                        sb.AppendLine();
                        // Indent is lowered before indenting, so the closing bracket lines up with
                        // the line that opened it.
                        Enumerable.Range(0, --indent).ForEach(item => sb.Append(INDENT_STRING));
                    }
                    sb.Append(ch);
                    break;
                case '"':
                    sb.Append(ch);
                    bool escaped = false;
                    // Walks back over consecutive backslashes before the quote: one backslash
                    // marks it escaped, while two cancel out and leave it a real delimiter.
                    var index = i;
                    while (index > 0 && str[--index] == '\\')
                        escaped = !escaped;
                    if (!escaped)
                        quoted = !quoted;
                    break;
                case ',':
                    sb.Append(ch);
                    if (!quoted)
                    {
                        sb.AppendLine();
                        Enumerable.Range(0, indent).ForEach(item => sb.Append(INDENT_STRING));
                    }
                    break;
                case ':':
                    sb.Append(ch);
                    if (!quoted)
                        sb.Append(" ");
                    break;
                default:
                    sb.Append(ch);
                    break;
            }
        }
        return sb.ToString();
	    }
	}
}
