/*
 * Walks several Iterables in lockstep: each step yields a fresh List holding the next element of
 * every source, in constructor argument order. The constructor takes one iterator per source. next
 * builds the row and keeps it in b so that get can read one column of the latest row. hasNext and
 * remove act on all iterators together, so sources are expected to have equal lengths.
 */
namespace utils
{
    public class ConIt : global::java.lang.Object, global::java.util.Iterator
    {
        /// <summary>
        /// One iterator per source, at the same index as its constructor argument.
        /// </summary>
        internal global::java.util.Iterator[] its;

        internal global::java.util.List b;

        public virtual global::java.util.List next()
        {
            // A new list on every call, so rows returned earlier are not changed by later calls; b
            // only ever refers to the newest row.
            b = new global::java.util.ArrayList();
            // Example: sources [1,2], [a,b] and [x,y] give [1,a,x] on the first call and [2,b,y]
            // on the second.
            for (int i = 0; i < ((utils.ConIt)this).its.Length; i++)
            {
                b.add(((utils.ConIt)this).its[i].next());
            }

            return (global::java.util.List)b;
        }

        static ConIt()
        {
            assertionsDisabled = !global::ikvm.@internal.ClassLiteral<global::utils.ConIt>.Value.desiredAssertionStatus();
        }

        public ConIt(params global::java.lang.Iterable[] list)
            : base()
        {
            this.its = new global::java.util.Iterator[((global::java.lang.Iterable[]) list).Length];
            for (int i = 0; i < ((global::java.lang.Iterable[]) list).Length; i++)
            {
                ((utils.ConIt)this).its[i] = list[i].iterator();
            }
        }

        public virtual bool hasNext()
        {
            global::java.util.Iterator[] array = its;
            int num = ((global::java.util.Iterator[]) array).Length;
            for (int value = 0; value < num; value++)
            {
                global::java.util.Iterator it = ((global::java.util.Iterator[]) array)[value];
                // With assertions enabled, every iterator must agree with the first on whether
                // more elements remain, otherwise an AssertionError is thrown.
                if (!ConIt.assertionsDisabled && it.hasNext() != ((utils.ConIt)this).its[0].hasNext())
                {
                    throw new global::java.lang.AssertionError();
                }
            }

            // Only the first source decides the result; with no sources at all this index is out
            // of range and the call throws.
            return ((utils.ConIt)this).its[0].hasNext();
        }

        public virtual object get(int i)
        {
            // Reads column i of the row built by the most recent next call.
            return b.get(i);
        }

        public virtual void remove()
        {
            global::java.util.Iterator[] array = its;
            int num = ((global::java.util.Iterator[]) array).Length;
            for (int value = 0; value < num; value++)
            {
                global::java.util.Iterator it = ((global::java.util.Iterator[]) array)[value];
                // Removes the last returned element from each source, in source order.
                it.remove();
            }
        }

        object global::java.util.Iterator.next()
        {
            // The untyped Iterator.next forwards to the List-returning next.
            return this.next();
        }

        internal static bool assertionsDisabled;

    }
}
