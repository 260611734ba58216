namespace norneRix
{
  using System;

  /// <summary>
  /// string helpers used by and_lib.SubstituteParamDictionaryValue
  /// </summary>
  internal static class StringExtensions
  {
    /// <summary>
    /// true when a merge tag names a date field
    /// </summary>
    internal static bool IsDate(this string tag)
    {
      return tag.IndexOf("date", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// the short date of a value that reads as a date, else the value itself
    /// </summary>
    internal static string ToDate(this string value)
    {
      DateTime date;
      return DateTime.TryParse(value, out date) ? date.ToShortDateString() : value;
    }
  }
}
