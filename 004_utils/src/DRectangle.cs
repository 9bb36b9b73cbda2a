/*
 * Models a rectangle as a double origin (x, y) plus width and height, which may be negative. It
 * provides point and rectangle containment, intersection, union, area, copying, conversion to
 * java.awt.Rectangle, and read or write access to a single edge chosen by a Bounds value. get and
 * set pick the edge through a switch table that is built lazily and cached in a static field. The
 * static fields mirror the nested Bounds and Direction constants so callers can write
 * DRectangle.XMIN. set and setFrom change the instance in place; toPositive and union return new
 * rectangles.
 */
namespace utils
{
    public partial class DRectangle : global::java.lang.Object
    {

        /// <summary>
        /// These aliases are assigned from the nested enum constants in the static constructor.
        /// </summary>
        public static global::utils.DRectangle.Bounds XMIN;

        public static global::utils.DRectangle.Bounds XMAX;

        public static global::utils.DRectangle.Bounds YMIN;

        public static global::utils.DRectangle.Bounds YMAX;

        public static global::utils.DRectangle.Direction Left;

        public static global::utils.DRectangle.Direction Top;

        public double x;

        public double y;

        public double width;

        public double height;

        /// <summary>
        /// Null until getBoundsSwitchTable first runs; after that it holds the cached table.
        /// </summary>
        private static int[] boundsSwitchTable;

        static DRectangle()
        {
            XMIN = global::utils.DRectangle.Bounds.XMIN;
            XMAX = global::utils.DRectangle.Bounds.XMAX;
            YMIN = global::utils.DRectangle.Bounds.YMIN;
            YMAX = global::utils.DRectangle.Bounds.YMAX;
            Left = global::utils.DRectangle.Direction.Left;
            Top = global::utils.DRectangle.Direction.Top;
        }

        public DRectangle(double x, double y, double width, double height)
            : base()
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public virtual global::utils.DRectangle toPositive()
        {
            // The same instance comes back only when both sizes are strictly positive; a zero size
            // also produces a new copy.
            if (width > 0.0 && height > 0.0)
            {
                return this;
            }

            // Shifts the origin by any negative size so the copy spans the same area, e.g. x=10,
            // width=-4 becomes x=6, width=4, covering 6 to 10.
            DRectangle dRectangle = new DRectangle(x + (width < 0.0 ? width : 0.0), y + (height < 0.0 ? height : 0.0), global::java.lang.Math.abs(width), global::java.lang.Math.abs(height));
            return dRectangle;
        }

        public virtual bool containsAllowingNegative(double X, double Y)
        {
            double width = (double)(double)this.width;
            double height = (double)(double)this.height;
            if (width < 0.0 || height < 0.0)
            {
                // The normalized copy has no negative size, so this recursion goes only one level
                // deep.
                DRectangle positive = ((DRectangle)this).toPositive();
                return ((DRectangle)positive).containsAllowingNegative((double)(double)X, (double)(double)Y);
            }

            // Points left of or above the origin are rejected before the far edges are computed.
            if ((double)(double)X < (double)(double)x || (double)(double)Y < (double)(double)y)
            {
                return false;
            }

            width = (double)(double)((double)(double)width + (double)(double)x);
            height = (double)(double)((double)(double)height + (double)(double)y);
            if ((width < x || width > X) && (height < y || height > Y))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Every field keeps its default of 0.0.
        /// </summary>
        public DRectangle()
            : base()
        {
        }

        /// <summary>
        /// With a negative width this is smaller than x.
        /// </summary>
        public virtual double getMaxX()
        {
            return (double)(double)x + (double)(double)width;
        }

        public virtual double getMaxY()
        {
            return (double)(double)y + (double)(double)height;
        }

        internal static int[] getBoundsSwitchTable()
        {
            // Built on first use and cached afterwards. If two threads build it at the same time,
            // both produce identical tables.
            int[] values = boundsSwitchTable;
            if (values != null)
                return values;
            // Sized by the number of Bounds constants. A slot whose assignment below is skipped
            // stays 0, which sends get and set to their default branch.
            values = new int[global::utils.DRectangle.Bounds.values().Length];
            try
            {
                // Case numbers are XMIN 1, XMAX 2, YMIN 3 and YMAX 4; the switches in set and get
                // depend on this mapping.
                values[global::utils.DRectangle.Bounds.XMAX.ordinal()] = 2;
            }
            catch (global::java.lang.NoSuchFieldError) { }
            try
            {
                values[global::utils.DRectangle.Bounds.XMIN.ordinal()] = 1;
            }
            catch (global::java.lang.NoSuchFieldError) { }
            try
            {
                values[global::utils.DRectangle.Bounds.YMAX.ordinal()] = 4;
            }
            catch (global::java.lang.NoSuchFieldError) { }
            try
            {
                values[global::utils.DRectangle.Bounds.YMIN.ordinal()] = 3;
            }
            catch (global::java.lang.NoSuchFieldError) { }
            return boundsSwitchTable = values;
        }

        public virtual bool contains(double X, double Y)
        {
            double width = (double)(double)this.width;
            double height = (double)(double)this.height;
            // Unlike containsAllowingNegative, a negative size is not normalized here; the method
            // returns false instead.
            if ((double)(double)width < 0.0 || (double)(double)height < 0.0)
            {
                return false;
            }

            if ((double)(double)X < (double)(double)x || (double)(double)Y < (double)(double)y)
            {
                return false;
            }

            width = (double)(double)((double)(double)width + (double)(double)x);
            height = (double)(double)((double)(double)height + (double)(double)y);
            if ((width < x || width > X) && (height < y || height > Y))
            {
                return true;
            }

            return false;
        }

        public DRectangle(utils.DRectangle dr)
            : this(dr.x, dr.y, dr.width, dr.height)
        {
        }

        public virtual bool intersects(utils.DRectangle other)
        {
            // A rectangle with zero or negative size never intersects anything, not even itself.
            if ((double)(double)width <= 0.0 || (double)(double)height <= 0.0 || (double)(double)other.width <= 0.0 || (double)(double)other.height <= 0.0)
            {
                return false;
            }

            // All comparisons are strict, so touching edges do not count. Example: (0,0,10,10) and
            // (10,0,5,5) give other.x 10 < 0+10, which is false, so the result is false.
            if ((double)(double)other.x + (double)(double)other.width > (double)(double)x && (double)(double)other.y + (double)(double)other.height > (double)(double)y && (double)(double)other.x < (double)(double)x + (double)(double)width && (double)(double)other.y < (double)(double)y + (double)(double)height)
            {
                return true;
            }

            return false;
        }

        public virtual global::java.awt.Rectangle toInteger()
        {
            // Java double-to-int conversion truncates toward zero, turns NaN into 0 and clamps
            // out-of-range values, so (1.9, -1.9, 3.7, 2.2) becomes (1, -1, 3, 2).
            return new global::java.awt.Rectangle(global::IKVM.Runtime.ByteCodeHelper.d2i(x), global::IKVM.Runtime.ByteCodeHelper.d2i(y), global::IKVM.Runtime.ByteCodeHelper.d2i(width), global::IKVM.Runtime.ByteCodeHelper.d2i(height));
        }

        public virtual void setFrom(utils.DRectangle rect)
        {
            // Copies the four values; rect itself is not kept.
            width = (double)(double)rect.width;
            height = (double)(double)rect.height;
            x = (double)(double)rect.x;
            y = (double)(double)rect.y;
        }

        public virtual double area()
        {
            // Taking the absolute value keeps the area non-negative for a negative size: width -3
            // and height 4 give 12.
            return (double)global::java.lang.Math.abs((double)(double)width * (double)(double)height);
        }

        public virtual utils.DRectangle union(utils.DRectangle b)
        {
            // The result runs from the smaller origin to the larger far edge. Example: (0,0,2,2)
            // and (5,1,1,3) give x 0, y 0, width 6-0=6, height 4-0=4.
            DRectangle r = new DRectangle();
            r.x = (double)global::java.lang.Math.min((double)(double)x, (double)(double)b.x);
            r.y = (double)global::java.lang.Math.min((double)(double)y, (double)(double)b.y);
            r.width = (double)global::java.lang.Math.max(((DRectangle)this).getMaxX(), b.getMaxX()) - (double)(double)r.x;
            r.height = (double)global::java.lang.Math.max(((DRectangle)this).getMaxY(), b.getMaxY()) - (double)(double)r.y;
            return (DRectangle)r;
        }

        public override string toString()
        {
            // Produces text such as "( 1.0 ,2.0 ,3.0 ,4.0)".
            return new global::java.lang.StringBuilder("( ").append(x).append(" ,").append(y).append(" ,").append(width).append(" ,").append(height).append(")").toString();
        }

        public virtual bool sameAs(global::utils.DRectangle o)
        {
            // Exact double comparison: a NaN field never matches, while 0.0 and -0.0 do match.
            if ((double)(double)x == (double)(double)o.x && (double)(double)y == (double)(double)o.y && (double)(double)width == (double)(double)o.width && (double)(double)height == (double)(double)o.height)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// b must be a Bounds, otherwise the cast throws. keepMax only affects the min edges;
        /// moving a max edge always keeps the origin.
        /// </summary>
        public virtual void set(object b, double value, bool keepMax)
        {
            double delta;
            switch (getBoundsSwitchTable()[((DRectangle.Bounds)b).ordinal()])
            {
                case 1:
                {
                    // Example: x=2, width=8 (max 10), then set XMIN to 4 with keepMax gives delta
                    // 2, x 4, width 6, and the max stays 10. Without keepMax the width stays 8 and
                    // the max moves to 12.
                    delta = value - x;
                    x = value;
                    if (keepMax)
                    {
                        width = width - delta;
                    }
                    break;
                }

                case 2:
                {
                    // A value below x yields a negative width.
                    width = value - x;
                    break;
                }

                case 3:
                {
                    delta = value - y;
                    y = value;
                    if (keepMax)
                    {
                        height = height - delta;
                    }
                    break;
                }

                case 4:
                {
                    height = value - y;
                    break;
                }

                default:
                {
                    throw new global::java.lang.Error("WtF?");
                }
            }
        }

        public virtual double get(object @object)
        {
            // Uses the same case numbers as set; XMAX and YMAX are computed from origin plus size,
            // not stored.
            switch (getBoundsSwitchTable()[((DRectangle.Bounds)@object).ordinal()])
            {
                case 1:
                {
                    return (double)(double)x;
                }
    
                case 2:
                {
                    return (double)(double)x + (double)(double)width;
                }
    
                case 3:
                {
                    return (double)(double)y;
                }
    
                case 4:
                {
                    return (double)(double)y + (double)(double)height;
                }
    
                default:
                {
                    throw new global::java.lang.Error("WtF?");
                }
            }
        }

        public virtual bool contains(global::utils.DRectangle r)
        {
            // All four corners must pass the point test, so a rectangle with any negative size is
            // never contained.
            if (((DRectangle)this).contains(r.x, r.y) && ((DRectangle)this).contains((double)(double)r.x + (double)(double)r.width, r.y) && ((DRectangle)this).contains(r.x, (double)(double)r.y + (double)(double)r.height) && ((DRectangle)this).contains((double)(double)r.x + (double)(double)r.width, (double)(double)r.y + (double)(double)r.height))
            {
                return true;
            }

            return false;
        }
    }
}
