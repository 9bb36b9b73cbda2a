/*
 * Holds DRectangle's nested types: two enum types and a comparator. Bounds names the four edges
 * used by DRectangle.get and set. Direction names two axes, and FromComparator orders rectangles
 * by their x or y origin according to its Direction. Each enum creates its constants in its static
 * constructor with fixed ordinals and keeps them in a private array; values hands out a copy of
 * that array. The comparator maps Direction ordinals to cases through a lazily cached switch
 * table, in the same way that DRectangle handles Bounds.
 */
namespace utils
{
    public partial class DRectangle
    {

        [global::System.Serializable]
        public sealed class Bounds : global::java.lang.Enum
        {
            public static global::utils.DRectangle.Bounds XMIN;

            public static global::utils.DRectangle.Bounds XMAX;

            public static global::utils.DRectangle.Bounds YMIN;

            public static global::utils.DRectangle.Bounds YMAX;

            private static global::utils.DRectangle.Bounds[] valuesArray;

            static Bounds()
            {
                // Ordinals 0 to 3 follow declaration order; DRectangle's switch table is indexed
                // by them.
                XMIN = new Bounds("XMIN", 0);
                XMAX = new Bounds("XMAX", 1);
                YMIN = new Bounds("YMIN", 2);
                YMAX = new Bounds("YMAX", 3);
                valuesArray = new Bounds[]
                    {
                        XMIN, 
                        XMAX, 
                        YMIN, 
                        YMAX
                    };
            }

            public static global::utils.DRectangle.Bounds[] values()
            {
                // A copy is returned so that callers cannot reorder or overwrite the shared
                // valuesArray.
                global::utils.DRectangle.Bounds[] copy = new global::utils.DRectangle.Bounds[valuesArray.Length];
                global::System.Array.Copy(valuesArray, 0, copy, 0, valuesArray.Length);
                return copy;
            }

            private Bounds(string s, int i)
                : base((string) s, (int) i)
            {
            }

            public static global::utils.DRectangle.Bounds valueOf(string str)
            {
                // The name must match a constant exactly, such as "XMIN"; Java's Enum.valueOf
                // throws IllegalArgumentException for unknown names.
                return (global::utils.DRectangle.Bounds)(object) global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::utils.DRectangle.Bounds>.Value, str);
            }

        }

        [global::System.Serializable]
        public sealed class Direction : global::java.lang.Enum
        {
            public static global::utils.DRectangle.Direction Left;

            public static global::utils.DRectangle.Direction Top;

            private static global::utils.DRectangle.Direction[] valuesArray;

            private Direction(string s, int i)
                : base((string) s, (int) i)
            {
            }

            static Direction()
            {
                // Left gets ordinal 0 and Top gets ordinal 1; getDirectionSwitchTable indexes by
                // these.
                Left = new Direction("Left", 0);
                Top = new Direction("Top", 1);
                valuesArray = new Direction[]
                    {
                        Left, 
                        Top
                    };
            }

            public static global::utils.DRectangle.Direction[] values()
            {
                global::utils.DRectangle.Direction[] copy = new global::utils.DRectangle.Direction[valuesArray.Length];
                global::System.Array.Copy(valuesArray, 0, copy, 0, valuesArray.Length);
                return copy;
            }

            public static global::utils.DRectangle.Direction valueOf(string str)
            {
                return (global::utils.DRectangle.Direction)(object) global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::utils.DRectangle.Direction>.Value, str);
            }

        }

        public class FromComparator : global::java.lang.Object, global::java.util.Comparator
        {
            /// <summary>
            /// Chooses the axis to sort by; it is set once by the constructor.
            /// </summary>
            internal global::utils.DRectangle.Direction dir;

            private static int[] directionSwitchTable;

            public virtual int compare(global::utils.DRectangle arg0, global::utils.DRectangle arg1)
            {
                // Left maps to case 1 and Top maps to case 2.
                switch (getDirectionSwitchTable()[dir.ordinal()])
                {
                    case 1:
                    {
                        // Double.compare places -0.0 before 0.0 and NaN after every other value,
                        // e.g. x 3 against 5 gives a negative result.
                        return global::java.lang.Double.compare((double)arg0.x, (double)arg1.x);
                    }

                    case 2:
                    // Any table slot left at 0 also lands here, so such a direction sorts by y.
                    default:
                    {
                        return global::java.lang.Double.compare((double)arg0.y, (double)arg1.y);
                    }
                }
            }

            internal static int[] getDirectionSwitchTable()
            {
                // Built on first use and reused after that.
                int[] values = directionSwitchTable;
                if (values != null)
                    return values;
                values = new int[global::utils.DRectangle.Direction.values().Length];
                try
                {
                    values[global::utils.DRectangle.Direction.Left.ordinal()] = 1;
                }
                catch (global::java.lang.NoSuchFieldError) { }
                try
                {
                    values[global::utils.DRectangle.Direction.Top.ordinal()] = 2;
                }
                catch (global::java.lang.NoSuchFieldError) { }
                return directionSwitchTable = values;
            }

            public FromComparator(global::utils.DRectangle.Direction l)
                : base()
            {
                dir = l;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public virtual int compare(object obj1, object obj2)
            {
                // The untyped overload casts its arguments, so anything other than a DRectangle
                // throws on the cast.
                return ((global::utils.DRectangle.FromComparator)this).compare((global::utils.DRectangle) obj1, (global::utils.DRectangle) obj2);
            }

            bool global::java.util.Comparator.equals(object value)
            {
                // Equality is identity, inherited from Object.
                return global::java.lang.Object.instancehelper_equals((object) this, value);
            }

        }

    }
}
