/*
 * Checks ValidationHelper.CheckRange in both forms: with a value it tests the value against its
 * data type and range, without one it tests the range itself. A bad range given to an input row
 * throws.
 */
using System;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels;
using Quasavel.Garsavo.VectorCustomDialogs.Validation;
using Xunit;

namespace Quasavel.Garsavo.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// In a range, a|b runs from a to b, a#b#c lists the only allowed values, one value allows
        /// only itself, and empty allows any value of the type. Type 1 takes integers and type 2
        /// checks a text's length, so "2|5" passes the five characters of abcde and "3" refuses
        /// four.
        /// </summary>
        [Theory]
        [InlineData("1|10", 1, "10", true)]
        [InlineData("1|10", 1, "11", false)]
        [InlineData("2#4#6", 1, "4", true)]
        [InlineData("7", 1, "7,5", false)]
        [InlineData("2|5", 2, "abcde", true)]
        [InlineData("3", 2, "abcd", false)]
        [InlineData("0,5|1,5", 3, "1.25", true)]
        [InlineData("0,5#1,5", 3, "1", false)]
        [InlineData("", 4, "0", true)]
        [InlineData("", 4, "yes", false)]
        [InlineData("", 4, " 0", false)]
        [InlineData("01/01/2020|31.12.2020", 5, "15.06.2020", true)]
        [InlineData("01/01/2020", 5, "02/01/2020", false)]
        [InlineData("08:00:00|17:00:00", 6, "12/30/00", true)]
        [InlineData("08:00:00#09:00:00", 6, "08:30:00", false)]
        [InlineData("", 7, "1", false)]
        public void AValueMustBeOfItsTypeAndInsideItsRange(string range, int dataType, string value, bool isValid)
        {
            Assert.Equal(isValid, ValidationHelper.CheckRange(range, dataType, value));
        }

        /// <summary>
        /// Refused ranges: bounds reversed, three bounds, text bounds that are not numbers, a date
        /// that does not exist, and type 0 with an empty range.
        /// </summary>
        [Theory]
        [InlineData("1|10", 1, true)]
        [InlineData("10|1", 1, false)]
        [InlineData("1|2|3", 1, false)]
        [InlineData("a#b", 2, false)]
        [InlineData("31/02/2020", 5, false)]
        [InlineData("", 0, false)]
        public void ARangeMustBeWellFormedForItsType(string range, int dataType, bool isValid)
        {
            Assert.Equal(isValid, ValidationHelper.CheckRange(range, dataType));
        }

        [Fact]
        public void AnInputRowRefusesABadRange()
        {
            // Assert.Throws matches the exact type, so the constructor must throw Exception
            // itself, not a subclass.
            Assert.Throws<Exception>(() => new InputListHelper.InputListObject("Volume", "5", "ml", "x|y", 1, null));
        }
    }
}
