// Stand-in for the Boo and UnityScript runtimes that Unity's compiled scripts use: Boo.Lang generators, Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang.Array and UnityRuntimeServices.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        protected T _current;
        protected int _state;
        public T Current => _current;
        object IEnumerator.Current => _current;
        public abstract bool MoveNext();
        public void Reset() => throw new NotSupportedException();
        public void Dispose() { }
        protected bool Yield(int state, T value) { _state = state; _current = value; return true; }
        protected bool YieldDefault(int state) { _state = state; _current = default(T); return true; }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Numbers compare by value across numeric types; otherwise Equals.
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null) return lhs == rhs;
            if (IsNumber(lhs) && IsNumber(rhs))
                return lhs is float || lhs is double || rhs is float || rhs is double
                    ? Convert.ToDouble(lhs) == Convert.ToDouble(rhs)
                    : Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
            return lhs.Equals(rhs);
        }

        public static string op_Addition(string lhs, string rhs) => lhs + rhs;

        public static int UnboxInt32(object value)
        {
            if (!IsNumber(value)) throw new InvalidCastException("Cannot convert " + (value == null ? "null" : value.GetType().Name) + " to int");
            return value is float || value is double || value is decimal ? (int)Convert.ToDouble(value) : unchecked((int)Convert.ToInt64(value is ulong u ? (long)u : value));
        }

        static bool IsNumber(object o)
        {
            switch (Type.GetTypeCode(o?.GetType()))
            {
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32: case TypeCode.UInt32:
                case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: return true;
                default: return false;
            }
        }
    }
}

namespace UnityScript.Lang
{
    // UnityScript's untyped growable list.
    public class Array : CollectionBase
    {
        public Array() { }
        public Array(IEnumerable items) { foreach (var o in items) InnerList.Add(o); }
        public Array(params object[] items) { InnerList.AddRange(items); }
        public int length => InnerList.Count;
        public object this[int index] { get => InnerList[index]; set => InnerList[index] = value; }
        public void Add(object value) => InnerList.Add(value);

        public object ToBuiltin(Type type)
        {
            var a = System.Array.CreateInstance(type, InnerList.Count);
            InnerList.CopyTo(a);
            return a;
        }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) =>
            obj is IEnumerator e ? e : obj == null ? new object[0].GetEnumerator() : ((IEnumerable)obj).GetEnumerator();
    }
}
