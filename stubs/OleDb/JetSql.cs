// Part of the Access (Jet OLE DB) stand-in (see OleDb.cs): the Access SQL the program uses, rewritten
// where SQLite reads it differently. Outside string literals:
//   SELECT [DISTINCT] TOP n ...      -> SELECT [DISTINCT] ... LIMIT n
//   ? and @name placeholders         -> @p0, @p1, ... in order of appearance (OleDb binds by position)
//   a & b                            -> a || b
//   a + 'text' , 'text' + a          -> a || 'text' , 'text' || a   (+ beside a string literal joins text)
//   IsNull(x) (one argument)         -> ((x) IS NULL)
//   Now()                            -> datetime('now','localtime')
//   Format(x, 'c')                   -> (x)   (dates are kept as their text)
//   [alias.column]                   -> [alias].[column]
// IIf, Trim, Count, Sum, Max, LIKE '%..%' and parenthesised joins read the same in SQLite.
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>
    /// Converts one Access statement in two passes: ToSqlite moves a leading TOP n to a trailing
    /// LIMIT n, dropping a final semicolon first, and then Rewrite walks the text once. Quoted
    /// literals and bracketed names are copied through, and placeholders are numbered by a counter
    /// that starts at zero for each statement. Only a TOP at the very start of the statement
    /// becomes LIMIT; a TOP inside a subquery, which Jet accepts, is passed on unchanged.
    /// </summary>
    internal sealed class JetSql
    {
        private static readonly Regex Top = new Regex(@"^(\s*select\s+(?:distinct\s+)?)top\s+(\d+)\s", RegexOptions.IgnoreCase);
        private int parameter;

        internal static string ToSqlite(string sql)
        {
            Match top = Top.Match(sql);
            if (top.Success) sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[2].Value;
            return new JetSql().Rewrite(sql);
        }

        private string Rewrite(string s)
        {
            var o = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'' || c == '"')
                {
                    int end = EndOfLiteral(s, i);
                    o.Append(s, i, end - i);
                    i = end - 1;
                }
                else if (c == '[')
                {
                    int end = s.IndexOf(']', i);
                    if (end < 0) end = s.Length - 1;
                    o.Append(s.Substring(i, end - i + 1).Replace(".", "].["));
                    i = end;
                }
                else if (c == '?') o.Append("@p").Append(parameter++);
                else if (c == '@')
                {
                    o.Append("@p").Append(parameter++);
                    while (i + 1 < s.Length && IsWord(s[i + 1])) i++;
                }
                else if (c == '&') o.Append("||");
                else if (c == '+' && (s.Substring(0, i).TrimEnd().EndsWith("'") || s.Substring(i + 1).TrimStart().StartsWith("'"))) o.Append("||");
                else if (IsWord(c) && (i == 0 || !IsWord(s[i - 1]) && s[i - 1] != '.'))
                {
                    int end = i;
                    while (end < s.Length && IsWord(s[end])) end++;
                    string word = s.Substring(i, end - i);
                    int open = end;
                    while (open < s.Length && char.IsWhiteSpace(s[open])) open++;
                    string function = open < s.Length && s[open] == '(' ? word.ToLowerInvariant() : null;
                    if (function == "now" || function == "isnull" || function == "format")
                    {
                        int close = CloseParen(s, open);
                        string[] args = SplitArgs(s.Substring(open + 1, close - open - 1));
                        if (function == "now") { o.Append("datetime('now','localtime')"); i = close; continue; }
                        if (function == "isnull" && args.Length == 1) { o.Append("((").Append(Rewrite(args[0])).Append(") IS NULL)"); i = close; continue; }
                        if (function == "format" && args.Length == 2 && args[1].Trim().ToLowerInvariant() == "'c'") { o.Append('(').Append(Rewrite(args[0])).Append(')'); i = close; continue; }
                    }
                    o.Append(word);
                    i = end - 1;
                }
                else o.Append(c);
            }
            return o.ToString();
        }

        private static bool IsWord(char c) => char.IsLetterOrDigit(c) || c == '_';

        private static int EndOfLiteral(string s, int start)
        {
            char q = s[start];
            int i = start + 1;
            while (i < s.Length)
            {
                if (s[i] == q) { if (i + 1 < s.Length && s[i + 1] == q) i += 2; else return i + 1; }
                else i++;
            }
            return s.Length;
        }

        private static int CloseParen(string s, int open)
        {
            int depth = 0;
            for (int i = open; i < s.Length; i++)
            {
                if (s[i] == '\'' || s[i] == '"') i = EndOfLiteral(s, i) - 1;
                else if (s[i] == '(') depth++;
                else if (s[i] == ')' && --depth == 0) return i;
            }
            return s.Length - 1;
        }

        private static string[] SplitArgs(string inner)
        {
            var args = new Collections.Generic.List<string>();
            int depth = 0, from = 0;
            for (int i = 0; i < inner.Length; i++)
            {
                if (inner[i] == '\'' || inner[i] == '"') i = EndOfLiteral(inner, i) - 1;
                else if (inner[i] == '(') depth++;
                else if (inner[i] == ')') depth--;
                else if (inner[i] == ',' && depth == 0) { args.Add(inner.Substring(from, i - from)); from = i + 1; }
            }
            args.Add(inner.Substring(from));
            return args.ToArray();
        }
    }
}
