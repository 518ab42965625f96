/*
 * Formats an exception and its chain of inner exceptions as an indented text report and appends
 * the report to a log file. Exception first creates the folder if it is missing. It then writes
 * the outer exception's stack trace, message and source with no indentation and walks the
 * InnerException chain recursively, indenting each level one step deeper. Every helper writes into
 * one shared StringBuilder, and the file is written once at the end.
 */
using System;
using System.IO;
using System.Text;

namespace DradaLix
{
    /// <summary>
    /// Writes each logged exception to a file per second under an "errors" folder in the current
    /// working directory.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Number of spaces per nesting level, so level 2 gives 8 spaces.
        /// </summary>
        private static readonly int IndentSize = 4;

        public static void Exception(Exception e)
        {
            string baseDir = $"{Environment.CurrentDirectory}{Path.DirectorySeparatorChar}errors{Path.DirectorySeparatorChar}";
            if (!Directory.Exists(baseDir))
            {
                Directory.CreateDirectory(baseDir);
            }

            var sb = new StringBuilder();

            // Level 0 gives an empty string, so the outermost sections start at column 0.
            string indentation = GetIndentation(0);
            // e may be null. The null-conditional reads then pass null, and each section is
            // written with a header and an empty content line.
            AppendStackTrace(e?.StackTrace, indentation, ref sb);
            AppendMessage(e?.Message, indentation, ref sb);
            AppendSource(e?.Source, indentation, ref sb);

            AppendInnerException(e?.InnerException, 1, ref sb);

            // The file name has one-second resolution, so two exceptions in the same second
            // are appended to the same log.
            File.AppendAllText($"{baseDir}{DateTime.Now.ToString("yyyy.MM.dd HH_mm_ss")}.log", sb.ToString());
        }

        private static void AppendStackTrace(string stackTrace, string indentation, ref StringBuilder sb)
        {
            sb.AppendLine($"{indentation}--------STACKTRACE--------");
            // TrimStart strips leading whitespace so the first trace line lines up with the
            // indentation. Only that first line is indented; later lines keep their own leading
            // spaces.
            sb.AppendLine($"{indentation}{stackTrace?.TrimStart()}");
        }

        private static void AppendMessage(string message, string indentation, ref StringBuilder sb)
        {
            sb.AppendLine($"{indentation}--------MESSAGE--------");
            sb.AppendLine($"{indentation}{message?.TrimStart()}");
        }

        private static void AppendSource(string source, string indentation, ref StringBuilder sb)
        {
            sb.AppendLine($"{indentation}--------SOURCE--------");
            sb.AppendLine($"{indentation}{source?.TrimStart()}");
        }

        /// <summary>
        /// Recursion stops at the first null InnerException. Each level adds one indent step, so
        /// the third exception in a chain is indented by 8 spaces.
        /// </summary>
        private static void AppendInnerException(Exception innerException, int indentLevel, ref StringBuilder sb)
        {
            if (innerException != null)
            {
                string indentation = GetIndentation(indentLevel);

                sb.AppendLine($"{indentation}--------INNER EXCEPTION--------");
                AppendStackTrace(innerException.StackTrace, indentation, ref sb);
                AppendMessage(innerException.Message, indentation, ref sb);
                AppendSource(innerException.Source, indentation, ref sb);

                AppendInnerException(innerException.InnerException, indentLevel + 1, ref sb);
            }
        }

        private static string GetIndentation(int indentLevel)
        {
            return new string(' ', indentLevel * IndentSize);
        }
    }
}
