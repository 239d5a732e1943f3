/*
 * WPF validation rule that accepts logins made only of ASCII letters and digits.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace ZallaLor.Common.Validation;

public class UserNameValidation : ValidationRule
{
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        // Digits are allowed but accents and hyphens are not, so "user01" passes and "user-01"
        // fails. Empty text also fails.
        string pattern = "^[a-zA-Z0-9]+$";

        Regex regexTemplate = new(pattern);
        try
        {
            if (regexTemplate.IsMatch(value.ToString()))
                return ValidationResult.ValidResult;
            else
            {
                return new ValidationResult(false, "LOGIN obsahuje nepovolené znaky nebo mezery!");
            }
        }
        catch
        {
            // Reached when value is null.
            return new ValidationResult(false, "Není řetězec!");
        }
    }
}
