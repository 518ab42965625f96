/*
 * Accepts a CEHZ as two ASCII letters followed by one to twelve digits, and also passes null,
 * empty or non-string values, which become null through the as cast.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace DradaLix.PlemennaKniha
{
    public class CehzValidationRule : ValidationRule
    {
        private static readonly Regex cehzMatcher = new Regex(@"^[a-zA-Z]{2}\d{1,12}$");

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var str = value as string;

            return string.IsNullOrEmpty(str) || cehzMatcher.IsMatch(str) ? new ValidationResult(true, null) : new ValidationResult(false, "Nesprávny formát čísla CEHZ");
        }
    }
}
