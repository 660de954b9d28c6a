using System;
using System.Collections;
using System.Collections.Generic;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        public static implicit operator ObscuredInt(int value) => throw null;
        public static implicit operator int(ObscuredInt value) => throw null;
        public static ObscuredInt operator ++(ObscuredInt input) => throw null;
        public static ObscuredInt operator --(ObscuredInt input) => throw null;
    }
    public struct ObscuredLong
    {
        public static implicit operator ObscuredLong(long value) => throw null;
        public static implicit operator long(ObscuredLong value) => throw null;
    }
    public struct ObscuredFloat
    {
        public static implicit operator ObscuredFloat(float value) => throw null;
        public static implicit operator float(ObscuredFloat value) => throw null;
    }
    public struct ObscuredBool
    {
        public static implicit operator ObscuredBool(bool value) => throw null;
        public static implicit operator bool(ObscuredBool value) => throw null;
    }
}
