/*
 * Covers ListContainer's two kinds of lookup and its serialization. With AllowIndexing on, each
 * Add is keyed by its type name, with _1, _2 appended for later items of the same type, or by an
 * explicit key. Without indexing, Indexer stays null and GetSourceOfType returns the nth item of a
 * type by position, or null when there is none. A round trip through SerializationHelper must
 * bring items back with their original types.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using Xunit;

namespace BelmeRa.Tests.Model
{
    public class ListContainerTests
    {
        [Fact]
        public void IndexingKeysByTypeNameOrGivenKey()
        {
            var vContainer = new ListContainer { AllowIndexing = true };
            vContainer.Add("first");
            vContainer.Add("second");
            vContainer.Add("third");
            vContainer.Add("Count", 7);

            Assert.Equal("first", vContainer.GetSourceOfKey<string>("String"));
            Assert.Equal("second", vContainer.GetSourceOfKey<string>("String_1"));
            Assert.Equal("third", vContainer.GetSourceOfKey<string>("String_2"));
            Assert.Equal(7, vContainer.GetSourceOfKey<int>("Count"));
            // Count is 4 because the keyed add counts as an item alongside the three strings.
            Assert.Equal(4, vContainer.Count);
        }

        [Fact]
        public void SourceOfTypePicksByPosition()
        {
            var vContainer = new ListContainer();
            vContainer.AddCollection("a", 5, "b");

            Assert.Null(vContainer.Indexer);
            Assert.Equal(5, vContainer.GetSourceOfType<int>());
            Assert.Equal("b", vContainer.GetSourceOfType<string>(1));
            // Index 2 asks for a third string, but only two exist, so the result is null.
            Assert.Null(vContainer.GetSourceOfType<string>(2));
            Assert.Null(vContainer.GetSourceOfType<ServiceResponse>());
        }
    

        [Fact]
        public void SerializedContainerComesBackWithTheSameTypes()
        {
            var vContainer = new ListContainer();
            vContainer.AddCollection(7, 2.5m, "text", new DateTime(2026, 12, 18), new List<string> { "a" },
                new Dictionary<string, object> { { "Firm", (short)3 } });

            var vBack = SerializationHelper.DeSerialize<ListContainer>(SerializationHelper.Serialize(vContainer));

            Assert.Equal(7, vBack.GetSourceOfType<int>());
            Assert.Equal(2.5m, vBack.GetSourceOfType<decimal>());
            Assert.Equal(new DateTime(2026, 12, 18), vBack.GetSourceOfType<DateTime>());
            Assert.Equal(new[] { "a" }, vBack.GetSourceOfType<List<string>>());
            // The value must come back as a short, not widened to another numeric type, for Equal
            // to pass.
            Assert.Equal((short)3, vBack.GetSourceOfType<Dictionary<string, object>>()["Firm"]);
        }
    }
}
