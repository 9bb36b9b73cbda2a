/*
 * Walks an input Iterable and yields its items two at a time as non-overlapping pairs, so the
 * items 1, 2, 3, 4 give (1,2) and then (3,4). The constructor prefetches the first pair. Each next
 * call returns the buffered pair and fetches the one after it, and hasNext only checks whether
 * that buffer is null. Because iterator returns this same object, the sequence can be traversed
 * only once.
 */
namespace utils
{
    using System;
    using System.Runtime.CompilerServices;
    using ikvm.lang;
    using IKVM.Attributes;
    using java.lang;
    using java.util;

    [ImplementsAttribute(new string[] { "java.util.Iterator", "java.lang.Iterable" })]
    public class ConsecutiveItPairsGap : java.lang.Object, Iterator, Iterable, global::System.Collections.IEnumerable
    {
        internal Pair iu;
        internal Iterator it;
        internal object prev;

        public ConsecutiveItPairsGap(java.lang.Iterable input) {
            this.iu = null;
            this.it = input.iterator();
            // The prefetch is needed so that hasNext answers correctly before the first next call.
            this.iu = this.findNext();
        }

        public virtual Iterator iterator() {
            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Pair next() {
            // Once the pairs run out, this returns null instead of throwing.
            Pair pair = this.iu;
            this.iu = this.findNext();
            return pair;
        }

        public virtual bool hasNext() {
            return this.iu != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void remove() {
            string str = "Not supported yet.";
            throw new UnsupportedOperationException(str);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Pair findNext() {
            // An odd trailing item is read and then dropped, so the items 1, 2, 3 yield only
            // (1,2).
            Pair pair = new Pair();
            if (this.it.hasNext()) {
                pair.set1(this.it.next());
                if (this.it.hasNext()) {
                    pair.set2(this.it.next());
                    return pair;
                }
                return null;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void main(string[] args) {
            ArrayList list = new ArrayList();
            list.add(Integer.valueOf(1));
            list.add(Integer.valueOf(2));
            list.add(Integer.valueOf(3));
            list.add(Integer.valueOf(4));
            // For the items 1 to 4 the loop prints two pairs.
            Iterator iterator = new ConsecutiveItPairsGap(list).iterator();
            while (iterator.hasNext())
            {
                Pair pair = (Pair)iterator.next();
                java.lang.System.@out.println(pair);
            }
        }

        [HideFromJava]
        object Iterator.next() {
            return this.next();
        }

        [SpecialName, HideFromJava]
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
            // Lets a C# foreach walk the same single-use sequence.
            return new IterableEnumerator(this);
        }
    }
}
