// Part of the Android stand-in (Java.Lang): boxed Java numbers. A Bundle hands out an int it holds as a
// java.lang.Integer and a long as a java.lang.Long; (int) of such an object reads the number back.
using System;

namespace Java.Lang
{
    public abstract partial class Number : Object
    {
        public abstract int IntValue();
        public abstract long LongValue();
        public override string ToString() => LongValue().ToString();
    }

    public sealed partial class Integer : Number
    {
        private readonly int _value;
        public Integer(int value) { _value = value; }
        public override int IntValue() => _value;
        public override long LongValue() => _value;
    }

    public sealed partial class Long : Number
    {
        private readonly long _value;
        public Long(long value) { _value = value; }
        public override int IntValue() => (int)_value;
        public override long LongValue() => _value;
    }

    public partial class Object
    {
        public static explicit operator int(Object value)
            => value is Number n ? n.IntValue() : value is Boxed b ? Convert.ToInt32(b.Value) : throw new InvalidCastException($"{value?.GetType().Name ?? "null"} is no number");
    }
}
