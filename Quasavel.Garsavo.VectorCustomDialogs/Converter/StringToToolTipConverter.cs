/*
 * Turns an encoded field-limit string into an English tooltip for a dialog input field. The last
 * character of the bound string is a digit naming the field type, and the rest describes the
 * allowed values: '|' joins a lower and an upper limit, '#' separates list entries and ',' is a
 * decimal comma. After these separators are rewritten into words, the code decides whether the
 * limit is a range, a list or a single value. It then appends the matching sentence to a
 * type-specific introduction. Strings ending in the custom marker skip all of this and are
 * returned without the marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.Converter
{
    /// <summary>
    /// The value converter class which converts value from view model input fields to tool tip string
    /// </summary>
    public class StringToToolTipConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts view model input field value to tool tip information
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Tool tip value for field depending on type and other rules</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a string, including null, makes the converter return null to
            // the binding.
            var tooltip = value as string;
            var finalToolTip = string.Empty;

            if (tooltip == null)
            {
                return null;
            }

            //Tooltipstring takes you the last character which identifies the input field
            string s = System.Convert.ToString(tooltip.Substring(tooltip.Length - 1));
            // The type code is a single character, so only 0 to 9 can be expressed. A non-digit
            // last character makes Convert.ToInt16 throw a FormatException, and an empty string
            // already fails in Substring above.
            int iFieldType = System.Convert.ToInt16(s);

            //now remove the identifier from actual tooltip string
            tooltip = tooltip.Remove(tooltip.Length - 1);

            //There exists a special case where it's simple an indication that it's an custom tooltip
            if (tooltip.EndsWith("_ISCUSTOM"))
                return tooltip.Replace("_ISCUSTOM", string.Empty);

            // An empty or whitespace-only limit, such as input that is only the type digit, starts
            // the text with "no limitation". The typed cases below append to it, so the prefix
            // survives; the default case builds a new string and drops it.
            if (string.IsNullOrWhiteSpace(tooltip))
            {
                finalToolTip = "no limitation\n";
            }

            // Order matters: commas become dots before '#' turns into ", ", so a decimal comma
            // never looks like a list separator. Example: "1|10" gives "1 to 10", "1#2#3" gives
            // "1, 2, 3" and "2,5" gives "2.5".
            string sLimitation = tooltip.Replace("|", " to ").Replace(",", ".").Replace("#", ", ");
            // At most one of these flags ends up set; when neither is, the limit is described as a
            // single value.
            bool bLimitIsLowUpper = false;
            bool bLimitIsNumericList = false;

            // check if the string has a "to" as a indicator that it is a limitation with lower and upper limit
            if (sLimitation.Contains("to"))
            {
                // Any "to" substring counts as a range and takes priority over a list, so "1|5#7"
                // becomes "1 to 5, 7" and is described as a range.
                bLimitIsLowUpper = true;
            }
            else if (sLimitation.Contains(","))
            {
                bLimitIsNumericList = true;
            }

            // The cast accepts any digit; values that match no named InputFieldType case go to the
            // default branch.
            switch ((Enums.InputFieldType)iFieldType)
            {
                // Example: the limit "1|10" gives the integer introduction followed by "Possible
                // values are defined with lower limit 1 to 10 as upper limit."
                case Enums.InputFieldType.Integer:
                    
                    finalToolTip += "This input field requires an integer (data type) as value.\n";

                    if (bLimitIsLowUpper)
                    {
                        finalToolTip = finalToolTip + "Possible values are defined with lower limit " + sLimitation + " as upper limit.\n";
                    }
                    if (bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "Possible values are the following " + sLimitation + " as numerical serie only.\n";  
                        
                    }
                    if (!bLimitIsLowUpper && !bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "Possible value is the following " + sLimitation + " (single).\n";
                        
                    }

                    return finalToolTip;

                 
                // For strings the limit counts characters rather than values; "5" alone reads "The
                // string length has to be 5 characters."
                case Enums.InputFieldType.String:
                    finalToolTip += "This input field requires a string (data type) as value.\n";

                    if (bLimitIsLowUpper)
                    {
                        finalToolTip = finalToolTip + "Possible string lengths are defined from " + sLimitation + " characters.\n";
                    }
                    if (bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "Possible string lengths are the following " + sLimitation + ".\n";
                    }
                    if (!bLimitIsLowUpper && !bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "The string length has to be " + sLimitation + " characters.\n";
                    }

                    return finalToolTip;
                   
                
                // Uses the same three shapes as Integer; because decimal commas were turned into
                // dots, "1,5|2,5" reads as "1.5 to 2.5".
                case Enums.InputFieldType.Double:
                    finalToolTip += "This input field requires a double/decimal with comma (data type) as value.\n";

                    if (bLimitIsLowUpper)
                    {
                        finalToolTip = finalToolTip + "Possible values are defined with lower limit " + sLimitation + " as upper limit.\n";
                    }
                    if (bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "Possible values are the following " + sLimitation + ".\n";
                    }
                    if (!bLimitIsLowUpper && !bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "Possible value is the following " + sLimitation + " (single decimal).\n";
                    }

                    return finalToolTip;
                // Boolean adds no range or list sentence; a limit that is neither is still
                // appended as a single value after the fixed introduction.
                case Enums.InputFieldType.Boolean:
                    finalToolTip += "This input field requires a boolean (data type) as value.\n";
                    finalToolTip += "Possible values are 'false','true', '0' and '1' \n(without the single quotation mark).\n";
                    finalToolTip += "For boolean exists no limitation by default.";

                    if (!bLimitIsLowUpper && !bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "Possible value is the following " + sLimitation + " (single).\n";
                    }
                   
                    return finalToolTip;

                case Enums.InputFieldType.Date:
                    finalToolTip += "This input field requires a date (data type) as value.\n";

                    if (bLimitIsLowUpper)
                    {
                        finalToolTip = finalToolTip + "Possible dates are defined from the " + sLimitation + ".\n";
                    }
                    if (bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "Possible dates are the following " + sLimitation + ".\n";
                    }
                    if (!bLimitIsLowUpper && !bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "Possible value is the following " + sLimitation + " (single date).\n";
                    }
                    // The format hint is appended after the limit sentence in every date case,
                    // including an empty limit.
                    finalToolTip += "Following formats are possible: dd/mm/yyyy or dd.mm.yyyy\n";

                    return finalToolTip;
                // Mirrors the Date case and ends with the time format hint whatever the limit's
                // shape.
                case Enums.InputFieldType.Time:
                    finalToolTip += "This input field requires a time (data type) as value.\n";

                    if (bLimitIsLowUpper)
                    {
                        finalToolTip = finalToolTip + "Possible times are defined from the " + sLimitation + ".\n";
                    }
                    if (bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "Possible times are the following " + sLimitation + ".\n";
                    }
                    if (!bLimitIsLowUpper && !bLimitIsNumericList)
                    {
                        finalToolTip = finalToolTip + "Possible value is the following " + sLimitation + " (single time).\n";
                    }
                    finalToolTip += "Following formats are possible: hh:mm:ss or hh/mm/ss\n";

                    
                    return finalToolTip;

                
                // Builds a standalone explanation of what limits mean for each type and ends with
                // the rewritten limit; any "no limitation" prefix set earlier is not included.
                default:
                    return "Following values represents: \n - for Strings: max length of the string\n" +
                       " - for Integer/Double/Date/Time: the corresponding value\n - for Boolean: no limitation by default for boolean\n" +
                      " - for Date use following format: 01/01/2011 or 01.01.2011\n - for Time use following format: 10:01:00 or 10:01:47" +
                      "\n Given limits are: " + sLimitation;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns an empty string instead of throwing, so a binding that writes back gets an
            // empty value rather than an exception.
            return string.Empty;
        }

        #endregion
    }
}
