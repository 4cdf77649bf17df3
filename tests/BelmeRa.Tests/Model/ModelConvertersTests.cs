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
            Assert.Equal(0, ModelConverters.Int32("12.5"));
            Assert.Equal((short)0, ModelConverters.Int16("40000"));
            Assert.Equal(0, ModelConverters.Int32(DBNull.Value));
        }
    }
}
