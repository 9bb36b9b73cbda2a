/*
 * Tests for the utils collection types: a two-key cache, a many-to-many map with flipped views, a
 * list-valued multimap, a lockstep iterator over several lists and a pairing iterator. Items
 * drains any Java Iterable into a .NET list so xUnit can compare the results, and ListOf builds
 * the java.util.ArrayList inputs. ConsoleCapture swaps the process-wide console writers to collect
 * printed text, so parallel test runs are turned off for the whole assembly; otherwise tests
 * running at the same time would capture each other's output.
 */
using System.Collections.Generic;
using java.lang;
using utils;
using Xunit;
using JList = java.util.List;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class UtilsCollectionTests
    {
        /// <summary>
        /// Reads the iterator in the order it yields items, so every assertion that uses it also
        /// checks order; an empty iterable gives an empty list.
        /// </summary>
        internal static List<object> Items(Iterable iterable)
        {
            List<object> items = new List<object>();
            java.util.Iterator it = iterable.iterator();
            while (it.hasNext())
            {
                items.Add(it.next());
            }
            return items;
        }

        /// <summary>
        /// Copies the arguments in order into a mutable java.util.ArrayList, which ConIt.remove can
        /// delete from.
        /// </summary>
        internal static java.util.ArrayList ListOf(params object[] items)
        {
            java.util.ArrayList list = new java.util.ArrayList();
            foreach (object item in items)
            {
                list.add(item);
            }
            return list;
        }

        /// <summary>
        /// Logs every create call as key1/key2 so the test can count cache misses; a null second
        /// key gives null, and C# string concatenation renders that null as empty, which produces
        /// entries such as b/.
        /// </summary>
        private class CountingCache2 : Cache2
        {
            public List<string> calls = new List<string>();

            public override object create(object i1, object i2)
            {
                calls.Add(i1 + "/" + i2);
                return i2 == null ? null : i1 + "-" + i2;
            }
        }

        [Fact]
        public void Cache2CreatesOncePerKeyPairButRetriesNull()
        {
            // A repeat lookup of a/1 must not call create, but a null result is not kept, so both
            // b lookups reach create: four calls in total.
            CountingCache2 cache = new CountingCache2();
            Assert.Equal("a-1", cache.get("a", "1"));
            Assert.Equal("a-2", cache.get("a", "2"));
            Assert.Equal("a-1", cache.get("a", "1"));
            Assert.Null(cache.get("b", null));
            Assert.Null(cache.get("b", null));
            Assert.Equal(new[] { "a/1", "a/2", "b/", "b/" }, cache.calls);
        }

        [Fact]
        public void ManyManyMapAsSetCorrespondenceCachesEachItemsSet()
        {
            ManyManyMap map = new ManyManyMap();
            map.addForwards("a", "x");
            map.addForwards("a", "y");
            SetCorrespondence correspondence = map;
            Cache cache = correspondence.asCache();
            Assert.Equal(new object[] { "x", "y" }, Items((Iterable)cache.get("a")));
            // A key with no links gives an empty iterable, and the repeat lookup must return that
            // same object, so empty results are cached as well.
            object missing = cache.get("none");
            Assert.Empty(Items((Iterable)missing));
            Assert.Same(missing, cache.get("none"));
        }

        [Fact]
        public void ManyManyMapLinksBothWaysAndFlipsShallow()
        {
            ManyManyMap map = new ManyManyMap();
            map.addForwards("a", "x");
            map.addForwards("b", "x");
            map.addForwards("a", "y");
            Assert.Equal(new object[] { "x", "y" }, Items(map.getNext("a")));
            Assert.Equal(new object[] { "a", "b" }, Items(map.getPrev("x")));
            Assert.Equal(new object[] { "a", "b" }, Items(map.getSrcSet()));
            Assert.Equal(new object[] { "x", "y" }, Items(map.getDestSet()));

            // The shallow flip shares storage with the original: adding z to c through the flip
            // shows up as c to z in map and adds z to its destination set.
            ManyManyMap flipped = map.getFlipShallow();
            Assert.Equal(new object[] { "a", "b" }, Items(flipped.getNext("x")));
            flipped.addForwards("z", "c");
            Assert.Equal(new object[] { "z" }, Items(map.getNext("c")));
            Assert.Equal(new object[] { "x", "y", "z" }, Items(map.getDestSet()));
        }

        [Fact]
        public void MultiMapKeepsOrderAndChecksDuplicates()
        {
            MultiMap map = new MultiMap();
            map.put("k", "1");
            map.put("k", "2");
            map.put("k", "1");
            Assert.Equal(new object[] { "1", "2", "1" }, Items(map.get("k")));
            // With true, a value the key already holds is skipped; with false it is added again,
            // so d ends with one 1 and e with two.
            map.put("d", "1", true);
            map.put("d", "1", true);
            map.put("e", "1", false);
            map.put("e", "1", false);
            Assert.Equal(new object[] { "1" }, Items(map.get("d")));
            Assert.Equal(new object[] { "1", "1" }, Items(map.get("e")));
            Assert.Equal(new object[] { "k", "d", "e" }, Items(map.keySet()));
            // values and entrySet yield one item per key, three here, not one per stored value,
            // which would be six.
            Assert.Equal(3, map.values() is Iterable values ? Items(values).Count : -1);
            Assert.Equal(3, Items(map.entrySet()).Count);
            Assert.Throws<UnsupportedOperationException>(() => map.containsValue("1"));
        }

        [Fact]
        public void MultiMapGetDoesNotStoreButGetOrAddDoes()
        {
            MultiMap map = new MultiMap();
            // get on a missing key returns a list the map does not store, so the added value is
            // lost and the map stays empty.
            map.get("missing").add("lost");
            Assert.False(map.containsKey("missing"));
            Assert.True(map.isEmpty());
            map.getOrAdd("kept").add("v");
            // getOrAdd stores the list it creates, and later get and getOrAdd calls return that
            // same instance.
            Assert.Same(map.getOrAdd("kept"), map.get("kept"));
            Assert.Equal(new object[] { "v" }, Items(map.get("kept")));

            // addEmpty leaves an existing key's values alone and only adds an entry for a new key;
            // size counts keys, giving 2.
            map.addEmpty("kept");
            map.addEmpty("empty");
            Assert.Equal(new object[] { "v" }, Items(map.get("kept")));
            Assert.True(map.containsKey("empty"));
            Assert.Equal(2, map.size());
        }

        [Fact]
        public void MultiMapRemovesValuesKeysAndTakesMaps()
        {
            MultiMap map = new MultiMap();
            map.put("k", "1");
            map.put("k", "2");
            map.put("k", "1");
            // Only the first match is removed, so 1,2,1 becomes 2,1; a value or key that is not
            // present returns false.
            Assert.True(map.remove("k", "1"));
            Assert.False(map.remove("k", "3"));
            Assert.False(map.remove("none", "1"));
            Assert.Equal(new object[] { "2", "1" }, Items(map.get("k")));

            java.util.HashMap source = new java.util.HashMap();
            source.put("k", "3");
            source.put("m", "4");
            // putAll appends each source value to the key's existing list rather than replacing
            // it.
            map.putAll(source);
            Assert.Equal(new object[] { "2", "1", "3" }, Items(map.get("k")));
            Assert.Equal(new object[] { "4" }, Items(map.remove("m")));
            map.put("n", "5");
            // removeAll takes several keys and skips those that are not present.
            map.removeAll("k", "n", "none");
            Assert.True(map.isEmpty());
            map.put("o", "6");
            map.clear();
            Assert.Equal(0, map.size());
        }

        [Fact]
        public void ConItWalksListsInStepAndRemovesFromEach()
        {
            java.util.ArrayList numbers = ListOf("1", "2", "3");
            java.util.ArrayList letters = ListOf("a", "b", "c");
            // ConIt moves through both lists in step; next returns the current row and get(i)
            // reads the current item of list i.
            ConIt it = new ConIt(numbers, letters);
            List<string> seen = new List<string>();
            while (it.hasNext())
            {
                JList row = it.next();
                seen.Add(row.get(0) + "" + it.get(1));
                if ("2".Equals(it.get(0)))
                {
                    // remove deletes the current item from every list, and the walk still goes on
                    // to 3c afterwards.
                    it.remove();
                }
            }
            Assert.Equal(new[] { "1a", "2b", "3c" }, seen);
            Assert.Equal(new object[] { "1", "3" }, Items(numbers));
            Assert.Equal(new object[] { "a", "c" }, Items(letters));
        }

        [Fact]
        public void ConItLetsTheFirstListDecideWithoutAssertions()
        {
            // Only the first list's length is checked: after its single item hasNext is false,
            // though the second list still holds b.
            ConIt it = new ConIt(ListOf("1"), ListOf("a", "b"));
            Assert.True(it.hasNext());
            it.next();
            Assert.False(it.hasNext());
        }

        [Fact]
        public void ConsecutiveItPairsGapPairsItemsAndDropsALoneLastOne()
        {
            // Items are paired without overlap, 1 with 2 and 3 with 4; the fifth has no partner
            // and is dropped.
            ConsecutiveItPairsGap pairs = new ConsecutiveItPairsGap(ListOf(Integer.valueOf(1), Integer.valueOf(2), Integer.valueOf(3), Integer.valueOf(4), Integer.valueOf(5)));
            List<string> seen = new List<string>();
            foreach (object pair in pairs)
            {
                seen.Add(pair.ToString());
            }
            Assert.Equal(new[] { "(1, 2)", "(3, 4)" }, seen);
            // Once the pairs run out, next returns null instead of throwing.
            Assert.Null(pairs.next());
            Assert.Throws<UnsupportedOperationException>(() => pairs.remove());
            Assert.False(new ConsecutiveItPairsGap(ListOf("alone")).hasNext());
        }

        [Fact]
        public void ConsecutiveItPairsGapMainPrintsThePairs()
        {
            string output = ConsoleCapture.Out(() => ConsecutiveItPairsGap.main(new string[0]));
            Assert.Equal("(1, 2)\n(3, 4)\n", output.Replace("\r\n", "\n"));
        }
    }

    internal static class ConsoleCapture
    {
        internal static string Out(System.Action action)
        {
            return Capture(System.Console.Out, System.Console.SetOut, action);
        }

        internal static string Error(System.Action action)
        {
            return Capture(System.Console.Error, System.Console.SetError, action);
        }

        /// <summary>
        /// The earlier writer is put back in finally, so the console is restored even when action
        /// throws; in that case the exception propagates and the captured text is not returned.
        /// </summary>
        private static string Capture(System.IO.TextWriter before, System.Action<System.IO.TextWriter> set, System.Action action)
        {
            System.IO.StringWriter writer = new System.IO.StringWriter();
            set(writer);
            try
            {
                action();
            }
            finally
            {
                set(before);
            }
            return writer.ToString();
        }
    }
}
