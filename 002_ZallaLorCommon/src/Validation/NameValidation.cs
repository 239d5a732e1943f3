/*
 * WPF validation rule that accepts names made only of letters and hyphens.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace ZallaLor.Common.Validation;

public class NameValidation : ValidationRule
{ 
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        // Allows ASCII letters, the listed Czech accented letters and a hyphen. The + rejects
        // empty text, so "abc-def" passes and "abc def" or "abc1" fails.
        string pattern = "^[a-zA-ZáčďéěíňóřšťůúýžÁČĎÉĚÍŇÓŘŠŤŮÚÝŽ-]+$";

        // The pattern is compiled again on every validation call.
        Regex regexTemplate = new(pattern);
        try
        {
            if (regexTemplate.IsMatch(value.ToString()))
                return ValidationResult.ValidResult;
            else
            {
                return new ValidationResult(false, "obsahuje nepovolené znaky nebo mezery!");
            }
        }
        catch
        {
            // Reached when value is null.
            return new ValidationResult(false, "Není řetězec!");
        }
    }
}
