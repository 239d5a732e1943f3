/*
 * WPF validation rule that accepts only text that parses as an int.
 */
using System.Globalization;
using System.Windows.Controls;

namespace ZallaLor.Common.Validation;

public class IntValidation : ValidationRule
{
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        try
        {
            // int.TryParse uses the default integer style in the current culture, so " -12 "
            // passes, while "1.5" and "3000000000" fail.
            if (int.TryParse(value.ToString(), out _))
            {
                return ValidationResult.ValidResult;
            }
            else
            {
                return new ValidationResult(false, "Zadávaná hodnota není celé číslo!");
            }
        }
        catch
        {
            // Reached when value is null, because ToString then throws.
            return new ValidationResult(false, "Není celé číslo!");
        }
    }
}
