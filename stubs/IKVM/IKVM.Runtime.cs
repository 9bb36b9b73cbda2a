// Stand-in for IKVM's runtime helpers (IKVM.Runtime, ikvm.internal, ikvm.lang), part of the Java
// class library as IKVM exposes it. IKVM is not served here; this is own code written from the
// calls in 004_utils.
using System;
using System.Collections;

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
        public enum MapFlags
        {
            None,
            NoRemapping
        }

        /// <summary>Java's double to int conversion: NaN gives 0, out-of-range values clamp, the rest truncate toward zero.</summary>
        public static int d2i(double d)
        {
            if (double.IsNaN(d))
            {
                return 0;
            }
            if (d >= int.MaxValue)
            {
                return int.MaxValue;
            }
            if (d <= int.MinValue)
            {
                return int.MinValue;
            }
            return (int)d;
        }

        /// <summary>
        /// Returns x as a T. With MapFlags.None a .NET exception that is not a Java one is first
        /// turned into the Java exception that stands for it. Null when the result is no T.
        /// </summary>
        public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
        {
            if (mode == MapFlags.None && !(x is java.lang.Throwable))
            {
                x = Map(x);
            }
            return x as T;
        }

        private static java.lang.Throwable Map(Exception x)
        {
            switch (x)
            {
                case NullReferenceException _:
                    return new java.lang.NullPointerException();
                case System.IO.FileNotFoundException _:
                case System.IO.DirectoryNotFoundException _:
                    return new java.io.FileNotFoundException(x.Message);
                case System.IO.IOException _:
                    return new java.io.IOException(x.Message);
                case ArgumentException _:
                    return new java.lang.IllegalArgumentException(x.Message);
                default:
                    return new java.lang.RuntimeException(x.GetType().FullName + ": " + x.Message);
            }
        }
    }
}

namespace ikvm.@internal
{
    /// <summary>The java.lang.Class of T, as a class literal T.class gives it.</summary>
    public static class ClassLiteral<T>
    {
        public static java.lang.Class Value
        {
            get { return java.lang.Class.of(typeof(T)); }
        }
    }

    /// <summary>Identifies the caller of a reflective call.</summary>
    public abstract class CallerID
    {
        protected CallerID()
        {
        }
    }
}

namespace ikvm.lang
{
    /// <summary>A .NET enumerator over a java.lang.Iterable.</summary>
    public sealed class IterableEnumerator : IEnumerator
    {
        private readonly java.lang.Iterable iterable;
        private java.util.Iterator iterator;
        private object current;

        public IterableEnumerator(java.lang.Iterable iterable)
        {
            this.iterable = iterable;
            this.iterator = iterable.iterator();
        }

        public object Current
        {
            get { return current; }
        }

        public bool MoveNext()
        {
            if (!iterator.hasNext())
            {
                return false;
            }
            current = iterator.next();
            return true;
        }

        public void Reset()
        {
            iterator = iterable.iterator();
            current = null;
        }
    }
}
