using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.Validation
{
    /// <summary>
    /// Checks the ranges and values of the input dialog's fields. A range is empty (no limit),
    /// "low|up", a list "a#b#c" or one value, as StringToToolTipConverter explains them; "," is the
    /// decimal sign. For strings the limits are lengths. Dates are dd/mm/yyyy or dd.mm.yyyy, times
    /// hh:mm:ss or hh/mm/ss. Booleans are false, true, 0 or 1 and take no limits.
    /// </summary>
    public static class ValidationHelper
    {
        private static readonly string[] DateFormats = { "dd/MM/yyyy", "dd.MM.yyyy" };

        private static readonly string[] TimeFormats = { @"hh\:mm\:ss", @"hh\/mm\/ss" };

        private enum RangeKind
        {
            None,
            LowerUpper,
            List,
            Single
        }

        /// <summary>
        /// Returns whether the range is well formed for the data type; an unknown type gives false.
        /// </summary>
        public static bool CheckRange(string range, int dataType)
        {
            return TryParseRange(range, dataType, out _, out _);
        }

        /// <summary>
        /// Returns whether the value is of the data type and inside the range.
        /// </summary>
        public static bool CheckRange(string range, int dataType, string value)
        {
            if (!TryParseRange(range, dataType, out var rangeKind, out var limits))
            {
                return false;
            }

            var parsedValue = ParseValue(value, dataType);
            if (parsedValue == null)
            {
                return false;
            }

            switch (rangeKind)
            {
                case RangeKind.LowerUpper:
                    return limits[0].CompareTo(parsedValue) <= 0 && limits[1].CompareTo(parsedValue) >= 0;
                case RangeKind.List:
                case RangeKind.Single:
                    return limits.Any(limit => limit.CompareTo(parsedValue) == 0);
                default:
                    return true;
            }
        }

        private static bool TryParseRange(string range, int dataType, out RangeKind rangeKind, out List<IComparable> limits)
        {
            rangeKind = RangeKind.None;
            limits = new List<IComparable>();

            if (!System.Enum.IsDefined(typeof(Enums.InputFieldType), dataType))
            {
                return false;
            }

            if (string.IsNullOrEmpty(range) || dataType == (int)Enums.InputFieldType.Boolean)
            {
                return true;
            }

            string[] parts;
            if (range.Contains("|"))
            {
                rangeKind = RangeKind.LowerUpper;
                parts = range.Split('|');
                if (parts.Length != 2)
                {
                    return false;
                }
            }
            else if (range.Contains("#"))
            {
                rangeKind = RangeKind.List;
                parts = range.Split('#');
            }
            else
            {
                rangeKind = RangeKind.Single;
                parts = new[] { range };
            }

            foreach (var part in parts)
            {
                // The limits of a string are lengths, so they are read as whole numbers of at
                // least 0.
                var limit = dataType == (int)Enums.InputFieldType.String
                    ? ParseLength(part)
                    : ParseValue(part, dataType);
                if (limit == null)
                {
                    return false;
                }

                limits.Add(limit);
            }

            return rangeKind != RangeKind.LowerUpper || limits[0].CompareTo(limits[1]) <= 0;
        }

        private static IComparable ParseLength(string text)
        {
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out var length) ? length : (IComparable)null;
        }

        private static IComparable ParseValue(string text, int dataType)
        {
            if (text == null)
            {
                return null;
            }

            switch ((Enums.InputFieldType)dataType)
            {
                case Enums.InputFieldType.Integer:
                    return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var integer) ? integer : (IComparable)null;
                case Enums.InputFieldType.String:
                    return text.Length;
                case Enums.InputFieldType.Double:
                    return double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : (IComparable)null;
                case Enums.InputFieldType.Boolean:
                    var boolean = text.ToLowerInvariant();
                    return boolean == "true" || boolean == "1" ? true : boolean == "false" || boolean == "0" ? false : (IComparable)null;
                case Enums.InputFieldType.Date:
                    return DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (IComparable)null;
                case Enums.InputFieldType.Time:
                    return TimeSpan.TryParseExact(text, TimeFormats, CultureInfo.InvariantCulture, out var time) ? time : (IComparable)null;
                default:
                    return null;
            }
        }
    }
}
