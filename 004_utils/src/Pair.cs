namespace utils
{
    /// <summary>
    /// Two consecutive items of a sequence, as ConsecutiveItPairsGap hands them out.
    /// </summary>
    public class Pair : java.lang.Object
    {
        internal object first;
        internal object second;

        public virtual void set1(object o)
        {
            first = o;
        }

        public virtual void set2(object o)
        {
            second = o;
        }

        public override string toString()
        {
            return new java.lang.StringBuilder("(").append(first).append(", ").append(second).append(")").toString();
        }
    }
}
