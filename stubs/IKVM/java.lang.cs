// Stand-in for the Java class library as IKVM exposes it: java.lang. IKVM is not served here; this
// is own code written from the calls in 004_utils, handing the work on to .NET.
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;

namespace java.lang
{
    public class Object
    {
        public virtual string toString()
        {
            return instancehelper_getClass(this).getName() + "@" + GetHashCode().ToString("x");
        }

        public override string ToString()
        {
            return toString();
        }

        public static bool instancehelper_equals(object obj, object other)
        {
            // A null obj throws .NET's NullReferenceException in this stub, where Java throws
            // NullPointerException.
            return obj.Equals(other);
        }

        public static Class instancehelper_getClass(object obj)
        {
            return Class.of(obj.GetType());
        }
    }

    public interface Iterable
    {
        java.util.Iterator iterator();
    }

    public abstract class Enum : Object
    {
        private readonly string enumName;
        private readonly int enumOrdinal;

        protected Enum(string name, int ordinal)
        {
            enumName = name;
            enumOrdinal = ordinal;
        }

        public string name()
        {
            return enumName;
        }

        public int ordinal()
        {
            return enumOrdinal;
        }

        public override string toString()
        {
            return enumName;
        }

        /// <summary>The constant of enumClass named name; an unknown name throws IllegalArgumentException.</summary>
        public static Enum valueOf(Class enumClass, string name)
        {
            foreach (FieldInfo field in enumClass.type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (field.GetValue(null) is Enum constant && constant.enumName == name)
                {
                    return constant;
                }
            }
            throw new IllegalArgumentException("No enum constant " + enumClass.getName() + "." + name);
        }
    }

    public sealed class Class : Object
    {
        private static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Type, Class> classes = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Type, Class>();
        internal readonly global::System.Type type;

        private Class(global::System.Type type)
        {
            this.type = type;
        }

        internal static Class of(global::System.Type type)
        {
            return classes.GetOrAdd(type, t => new Class(t));
        }

        /// <summary>The Java name: nested classes are joined with '$'.</summary>
        public string getName()
        {
            // Array and generic types keep .NET's FullName here, such as System.Int32[], where
            // Java names an int array [I.
            return type.FullName.Replace('+', '$');
        }

        public override string toString()
        {
            return (type.IsInterface ? "interface " : "class ") + getName();
        }

        /// <summary>Finds a loaded class by its Java name, or throws ClassNotFoundException.</summary>
        public static Class forName(string className, ikvm.@internal.CallerID callerID)
        {
            // This stub searches only assemblies already loaded into the app domain, unlike Java,
            // which loads the named class through a class loader and initializes it.
            foreach (Assembly assembly in global::System.AppDomain.CurrentDomain.GetAssemblies())
            {
                global::System.Type found = assembly.GetType(className.Replace('$', '+'));
                if (found != null)
                {
                    return of(found);
                }
            }
            throw new ClassNotFoundException(className);
        }

        public reflect.Method getMethod(string name, Class[] parameterTypes, ikvm.@internal.CallerID callerID)
        {
            global::System.Type[] types = global::System.Array.ConvertAll(parameterTypes, c => c.type);
            MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, types, null);
            if (method == null)
            {
                throw new NoSuchMethodException(getName() + "." + name);
            }
            return new reflect.Method(method);
        }

        /// <summary>False, as on a JVM started without -ea.</summary>
        public bool desiredAssertionStatus()
        {
            return false;
        }

        /// <summary>
        /// Opens a resource file: a name starting with '/' lies under the classpath root, the
        /// folder of the class's assembly; any other name under the class's package folder there.
        /// Null when there is no such file.
        /// </summary>
        public java.io.InputStream getResourceAsStream(string name)
        {
            string relative = name.StartsWith("/") ? name.Substring(1) : type.Namespace.Replace('.', '/') + "/" + name;
            string file = global::System.IO.Path.Combine(global::System.IO.Path.GetDirectoryName(type.Assembly.Location), relative);
            return global::System.IO.File.Exists(file) ? new java.io.InputStream(global::System.IO.File.OpenRead(file)) : null;
        }
    }

    public static class Math
    {
        public static double abs(double a)
        {
            return global::System.Math.Abs(a);
        }

        public static double min(double a, double b)
        {
            return global::System.Math.Min(a, b);
        }

        public static double max(double a, double b)
        {
            return global::System.Math.Max(a, b);
        }
    }

    public static class Double
    {
        /// <summary>Java's total order: -0.0 before 0.0, NaN after everything, NaN equal to NaN.</summary>
        public static int compare(double d1, double d2)
        {
            if (d1 < d2)
            {
                return -1;
            }
            if (d1 > d2)
            {
                return 1;
            }
            long bits1 = double.IsNaN(d1) ? 0x7ff8000000000000L : global::System.BitConverter.DoubleToInt64Bits(d1);
            long bits2 = double.IsNaN(d2) ? 0x7ff8000000000000L : global::System.BitConverter.DoubleToInt64Bits(d2);
            return bits1 == bits2 ? 0 : (bits1 < bits2 ? -1 : 1);
        }

        /// <summary>
        /// Java's text of a double: plain with at least one decimal from 0.001 up to 10^7
        /// ("1.0", "0.25"), else one digit, the decimals and an exponent ("1.0E7", "1.5E-5").
        /// </summary>
        internal static string toString(double d)
        {
            if (double.IsNaN(d) || double.IsInfinity(d))
            {
                return double.IsNaN(d) ? "NaN" : (d > 0 ? "Infinity" : "-Infinity");
            }
            if (d == 0)
            {
                return double.IsNegative(d) ? "-0.0" : "0.0";
            }
            double abs = global::System.Math.Abs(d);
            string text = abs.ToString("R", CultureInfo.InvariantCulture);
            string sign = d < 0 ? "-" : "";
            if (abs >= 1e-3 && abs < 1e7)
            {
                return sign + (text.Contains('.') ? text : text + ".0");
            }
            int exponent = 0;
            int e = text.IndexOf('E');
            if (e >= 0)
            {
                exponent = int.Parse(text.Substring(e + 1), CultureInfo.InvariantCulture);
                text = text.Substring(0, e);
            }
            int point = text.IndexOf('.');
            string digits = text.Replace(".", "");
            int leadingZeros = digits.Length - digits.TrimStart('0').Length;
            exponent += (point < 0 ? text.Length : point) - leadingZeros - 1;
            digits = digits.Trim('0');
            return sign + digits.Substring(0, 1) + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + exponent;
        }
    }

    public sealed class Integer : Object
    {
        private readonly int value;

        private Integer(int value)
        {
            this.value = value;
        }

        /// <summary>
        /// Every call makes a new object in this stub, unlike Java, which hands out one cached
        /// Integer for each value from -128 to 127; equality by value still holds through Equals.
        /// </summary>
        public static Integer valueOf(int i)
        {
            return new Integer(i);
        }

        public override string toString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public override bool Equals(object obj)
        {
            return obj is Integer other && other.value == value;
        }

        public override int GetHashCode()
        {
            return value;
        }
    }

    /// <summary>Java's String methods on .NET strings.</summary>
    public static class String
    {
        public static int instancehelper_indexOf(string s, string str, int fromIndex)
        {
            fromIndex = global::System.Math.Max(fromIndex, 0);
            return fromIndex > s.Length ? -1 : s.IndexOf(str, fromIndex, global::System.StringComparison.Ordinal);
        }

        public static string instancehelper_substring(string s, int beginIndex, int endIndex)
        {
            return s.Substring(beginIndex, endIndex - beginIndex);
        }

        public static string instancehelper_substring(string s, int beginIndex)
        {
            return s.Substring(beginIndex);
        }

        public static bool instancehelper_contains(string s, CharSequence sequence)
        {
            return s.Contains(sequence.ToString(), global::System.StringComparison.Ordinal);
        }

        /// <summary>
        /// The regex goes to .NET as it is; in the replacement $n names a group and a backslash
        /// quotes the next character, as in Java.
        /// </summary>
        public static string instancehelper_replaceAll(string s, string regex, string replacement)
        {
            return Regex.Replace(s, regex, Regex.Replace(replacement, @"\\(.)", m => m.Groups[1].Value == "$" ? "$$" : m.Groups[1].Value));
        }
    }

    public sealed class CharSequence
    {
        private readonly object value;

        private CharSequence(object value)
        {
            this.value = value;
        }

        public static CharSequence Cast(object obj)
        {
            return new CharSequence(obj);
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public sealed class StringBuilder : Object
    {
        private readonly global::System.Text.StringBuilder text;

        public StringBuilder()
        {
            text = new global::System.Text.StringBuilder();
        }

        public StringBuilder(string str)
        {
            text = new global::System.Text.StringBuilder(str);
        }

        public StringBuilder append(string str)
        {
            text.Append(str ?? "null");
            return this;
        }

        public StringBuilder append(double d)
        {
            text.Append(Double.toString(d));
            return this;
        }

        public StringBuilder append(object obj)
        {
            text.Append(obj == null ? "null" : obj.ToString());
            return this;
        }

        public override string toString()
        {
            return text.ToString();
        }
    }

    public sealed class StringBuffer : Object
    {
        private readonly global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();

        public StringBuffer append(string str)
        {
            text.Append(str ?? "null");
            return this;
        }

        public override string toString()
        {
            return text.ToString();
        }
    }

    public static class System
    {
        public static readonly java.io.PrintStream @out = new java.io.PrintStream();
    }

    public class Throwable : global::System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }

        public static void instancehelper_printStackTrace(global::System.Exception e)
        {
            // Writes the .NET text of the exception, in .NET's layout for the type, message and
            // stack, instead of Java's 'name: message' line followed by 'at' lines.
            global::System.Console.Error.WriteLine(e);
        }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
    }

    public class AssertionError : Error
    {
    }

    public class IncompatibleClassChangeError : Error
    {
    }

    public class NoSuchFieldError : IncompatibleClassChangeError
    {
    }

    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class NullPointerException : RuntimeException
    {
    }

    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException(string message) : base(message) { }
    }

    public class NoSuchMethodException : Exception
    {
        public NoSuchMethodException(string message) : base(message) { }
    }
}

namespace java.lang.reflect
{
    public sealed class Method : Object
    {
        private readonly MethodInfo method;

        internal Method(MethodInfo method)
        {
            this.method = method;
        }

        /// <summary>Calls the method; an exception it throws comes out as it is.</summary>
        public object invoke(object obj, object[] args, ikvm.@internal.CallerID callerID)
        {
            // Java wraps an exception thrown by the called method in InvocationTargetException;
            // this stub instead rethrows that inner exception with its stack trace kept.
            try
            {
                return method.Invoke(obj, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
