/*
 * Checks the Serializer and its extension methods: binary round trips wrapped in Result,
 * compressed Base64 JSON, encryption hooks, and two custom Json.NET converters, one writing bools
 * as 1 and 0 and one reading $id/$values/$ref arrays.
 */
using System;
using System.Collections.Generic;
using Core.Extensions;
using Core.NewtonsoftSerialization;
using Newtonsoft.Json;
using Privara.Crypto;
using Xunit;

namespace Core.Tests
{
    public class SerializationTests
    {
        public class Sample
        {
            public string Name { get; set; }

            /// <summary>
            /// Starts as {1} so deserialising shows whether the JSON list replaces this default or
            /// is appended to it.
            /// </summary>
            public List<int> Values { get; set; } = new List<int> { 1 };

            public bool Flag { get; set; }
        }

        public class ArrayHolder
        {
            public int[] First { get; set; }

            public int[] Second { get; set; }
        }

        [Fact]
        public void BinarySerialize_IsReadBackByBinaryDeserialize()
        {
            // Value is read without checking IsSuccess, so a failed serialisation fails the test
            // here.
            byte[] bytes = Serializer.BinarySerialize(new ArrayHolder { First = new[] { 2, 3 } }).Value;

            Result<ArrayHolder, AppError> back = Serializer.BinaryDeserialize<ArrayHolder>(bytes);

            Assert.True(back.IsSuccess);
            Assert.Equal(new[] { 2, 3 }, back.Value.First);
            // A property left null before serialising stays null after the round trip.
            Assert.Null(back.Value.Second);
            // Two arbitrary bytes must give a failed Result rather than an exception.
            Assert.False(Serializer.BinaryDeserialize<ArrayHolder>(new byte[] { 40, 1 }).IsSuccess);
        }

        [Fact]
        public void Serialize_WritesCompressedJsonThatReplacesTheListsAConstructorFilled()
        {
            string text = Serializer.Serialize(new Sample { Name = "plain", Values = new List<int> { 2, 3 } });

            Sample back = Serializer.Deserialize<Sample>(text);

            // The output is Base64 text, not raw JSON.
            Assert.True(JsonSerializerSettingsWithListCompatibility.IsBase64String(text));
            Assert.Equal("plain", back.Name);
            // {2, 3} and not {1, 2, 3}: the list from the JSON replaces the one the initialiser
            // filled.
            Assert.Equal(new[] { 2, 3 }, back.Values);
        }

        [Fact]
        public void Serialize_WithEncryptFunction_IsReadBackOnlyThroughTheMatchingDecryptFunction()
        {
            HybridService crypto = HybridService.GetInstance();
            // The encrypt function is applied to the serialised text; the same true flag is passed
            // on both sides.
            string text = new Sample { Name = "secret" }.Serialize(s => crypto.EncryptText(s, "a", "b", "c"), true);

            Sample back = text.Deserialize<Sample>(s => crypto.DecryptText(s, "a", "b", "c"), true);
            // Only the last argument differs; a failed decrypt comes back as a null object, not an
            // exception.
            Sample withWrongKey = text.Deserialize<Sample>(s => crypto.DecryptText(s, "a", "b", "x"), true);

            Assert.Equal("secret", back.Name);
            Assert.Null(withWrongKey);
        }

        [Fact]
        public void BoolConverter_WritesBoolsAsOneAndZero()
        {
            string json = JsonConvert.SerializeObject(new Sample { Flag = true }, new BoolConverter());

            // true is written as 1 and read back as true, and 0 reads as false.
            Assert.Contains("\"Flag\":1", json);
            Assert.True(JsonConvert.DeserializeObject<Sample>(json, new BoolConverter()).Flag);
            Assert.False(JsonConvert.DeserializeObject<Sample>("{\"Flag\":0}", new BoolConverter()).Flag);
        }

        [Fact]
        public void ArrayReferencePreservngConverter_ReadsValuesAndReferences()
        {
            // First declares $id "1" with its $values, and Second is {"$ref":"1"}, so it must
            // resolve to the very same array instance.
            string json = "{\"First\":{\"$id\":\"1\",\"$values\":[4,5]},\"Second\":{\"$ref\":\"1\"}}";

            ArrayHolder holder = JsonConvert.DeserializeObject<ArrayHolder>(json, new ArrayReferencePreservngConverter());

            Assert.Equal(new[] { 4, 5 }, holder.First);
            Assert.Same(holder.First, holder.Second);
            // A plain JSON array without $values also reads.
            Assert.Equal(new[] { 6 }, JsonConvert.DeserializeObject<ArrayHolder>("{\"First\":[6]}", new ArrayReferencePreservngConverter()).First);
        }

        [Fact]
        public void SerializationExtensions_RoundTripAnISerializableThroughBase64()
        {
            // The exception goes through the ISerializable path and comes out as Base64 text.
            string text = new InvalidOperationException("serialized failure").Serialize();

            InvalidOperationException back = text.Deserialize<InvalidOperationException>();

            Assert.Equal("serialized failure", back.Message);
            // Text that is not Base64 yields null rather than an exception.
            Assert.Null("not base64".Deserialize<InvalidOperationException>());
        }
    }
}
