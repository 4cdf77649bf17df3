/*
 * Fixes how ModelConverters turns database and text values into model values. Strings are trimmed
 * unless StringWithoutTrim is used, and DBNull becomes empty text, zero or N. Text that does not
 * parse as the target type gives zero or the default date. The Nullable variants return null for
 * zero, DBNull, blank text and the default DateTime, and keep a full timestamp, milliseconds
 * included.
 */
using System;
using BelmeRa.Model;
using Xunit;

namespace BelmeRa.Tests.Model
{
    public class ModelConvertersTests
    {
        [Fact]
        public void StringTrimsAndMapsDbNullToEmpty()
        {
            Assert.Equal("AB", ModelConverters.String("AB  "));
            Assert.Equal("", ModelConverters.String(DBNull.Value));
            Assert.Equal("AB  ", ModelConverters.StringWithoutTrim("AB  "));
        }

        [Fact]
        public void NumbersFallBackToZeroOnBadText()
        {
            Assert.Equal(12, ModelConverters.Int32("12"));
            // 12.5 is not a whole number, so Int32 gives 0 rather than rounding.
            Assert.Equal(0, ModelConverters.Int32("12.5"));
            // 40000 exceeds Int16's maximum of 32767, so it gives 0 instead of overflowing.
            Assert.Equal((short)0, ModelConverters.Int16("40000"));
            Assert.Equal(0, ModelConverters.Int32(DBNull.Value));
        }

        [Fact]
        public void NullableVariantsTreatZeroAndMinimumDateAsMissing()
        {
            Assert.Null(ModelConverters.Nullable.Int32("0"));
            Assert.Equal(42, ModelConverters.Nullable.Int32("42"));
            Assert.Null(ModelConverters.Nullable.Int32(DBNull.Value));
            Assert.Null(ModelConverters.NullableDateTime(default(DateTime)));
            DateTime vStamp = new DateTime(2026, 12, 18, 9, 30, 15, 250);
            Assert.Equal(vStamp, ModelConverters.NullableDateTime(vStamp));
            Assert.Equal(vStamp, ModelConverters.Nullable.DateTime(vStamp));
            Assert.Null(ModelConverters.Nullable.Double("  "));
        }

        [Fact]
        public void DateTextIsDayFirstAndFlagsDefaultToN()
        {
            // The text is read day first: 05-03-2024 gives day 5 of month 3.
            Assert.Equal(new DateTime(2024, 3, 5), ModelConverters.DateTime("05-03-2024"));
            Assert.Equal(default(DateTime), ModelConverters.DateTime("not a date"));
            Assert.Equal("N", ModelConverters.ToYN(DBNull.Value));
            Assert.Equal("Y", ModelConverters.ToYN("Y"));
            // Boolean returns false for the flag text Y, while a boolean true comes through as
            // true.
            Assert.False(ModelConverters.Boolean("Y"));
            Assert.True(ModelConverters.Boolean(true));
        }
    }
}
