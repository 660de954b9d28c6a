// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): plain values, saved as plain JSON numbers and bools.
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [JsonConverter(typeof(ObscuredIntConverter))]
    public struct ObscuredInt
    {
        /// <summary>
        /// Stored as is: the toolkit's type keeps its value encrypted in memory, which this stub
        /// does not do here or in the other three types.
        /// </summary>
        int value;
        public static implicit operator ObscuredInt(int value) => new ObscuredInt { value = value };
        public static implicit operator int(ObscuredInt value) => value.value;
        public static ObscuredInt operator ++(ObscuredInt input) => input.value + 1;
        public static ObscuredInt operator --(ObscuredInt input) => input.value - 1;
        public override string ToString() => value.ToString();
    }
    [JsonConverter(typeof(ObscuredLongConverter))]
    public struct ObscuredLong
    {
        long value;
        public static implicit operator ObscuredLong(long value) => new ObscuredLong { value = value };
        public static implicit operator long(ObscuredLong value) => value.value;
        public override string ToString() => value.ToString();
    }
    [JsonConverter(typeof(ObscuredFloatConverter))]
    public struct ObscuredFloat
    {
        float value;
        public static implicit operator ObscuredFloat(float value) => new ObscuredFloat { value = value };
        public static implicit operator float(ObscuredFloat value) => value.value;
        public override string ToString() => value.ToString();
    }
    [JsonConverter(typeof(ObscuredBoolConverter))]
    public struct ObscuredBool
    {
        bool value;
        public static implicit operator ObscuredBool(bool value) => new ObscuredBool { value = value };
        public static implicit operator bool(ObscuredBool value) => value.value;
        public override string ToString() => value.ToString();
    }

    class ObscuredIntConverter : JsonConverter<ObscuredInt>
    {
        public override ObscuredInt Read(ref Utf8JsonReader r, Type t, JsonSerializerOptions o) => r.GetInt32();
        public override void Write(Utf8JsonWriter w, ObscuredInt v, JsonSerializerOptions o) => w.WriteNumberValue((int)v);
    }
    class ObscuredLongConverter : JsonConverter<ObscuredLong>
    {
        public override ObscuredLong Read(ref Utf8JsonReader r, Type t, JsonSerializerOptions o) => r.GetInt64();
        public override void Write(Utf8JsonWriter w, ObscuredLong v, JsonSerializerOptions o) => w.WriteNumberValue((long)v);
    }
    class ObscuredFloatConverter : JsonConverter<ObscuredFloat>
    {
        public override ObscuredFloat Read(ref Utf8JsonReader r, Type t, JsonSerializerOptions o) => r.GetSingle();
        public override void Write(Utf8JsonWriter w, ObscuredFloat v, JsonSerializerOptions o) => w.WriteNumberValue((float)v);
    }
    class ObscuredBoolConverter : JsonConverter<ObscuredBool>
    {
        public override ObscuredBool Read(ref Utf8JsonReader r, Type t, JsonSerializerOptions o) => r.GetBoolean();
        public override void Write(Utf8JsonWriter w, ObscuredBool v, JsonSerializerOptions o) => w.WriteBooleanValue(v);
    }
}
