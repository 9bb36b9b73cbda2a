// Stand-in for the Java class library as IKVM exposes it: java.util and java.text.SimpleDateFormat.
// IKVM is not served here; this is own code written from the calls in 004_utils, handing the work
// on to .NET collections and time zones.
using System;
using System.Collections.Generic;
using System.Linq;

namespace java.util
{
    public interface Iterator
    {
        bool hasNext();
        object next();
        void remove();
    }

    public interface Collection : java.lang.Iterable
    {
    }

    public interface List : Collection
    {
        bool add(object e);
        object get(int index);
        bool contains(object o);
        bool remove(object o);
    }

    public interface Set : Collection
    {
    }

    public interface Map
    {
        object get(object key);
        object put(object key, object value);
        bool containsKey(object key);
        object remove(object key);
        void clear();
        int size();
        bool isEmpty();
        Set keySet();
        Collection values();
        Set entrySet();

        public interface Entry
        {
            object getKey();
            object getValue();
        }
    }

    public interface Comparator
    {
        int compare(object o1, object o2);
        bool equals(object obj);
    }

    public class ArrayList : java.lang.Object, List
    {
        internal readonly List<object> items = new List<object>();

        public virtual bool add(object e)
        {
            items.Add(e);
            return true;
        }

        public virtual object get(int index)
        {
            // An index outside the list throws .NET's ArgumentOutOfRangeException in this stub,
            // where Java throws IndexOutOfBoundsException.
            return items[index];
        }

        public virtual bool contains(object o)
        {
            return items.Contains(o);
        }

        public virtual bool remove(object o)
        {
            return items.Remove(o);
        }

        public virtual Iterator iterator()
        {
            return new Itr(this);
        }

        /// <summary>Walks the list in order; remove takes out the item that next returned last.</summary>
        private sealed class Itr : java.lang.Object, Iterator
        {
            private readonly ArrayList list;
            private int cursor;
            private int lastReturned = -1;

            internal Itr(ArrayList list)
            {
                this.list = list;
            }

            public bool hasNext()
            {
                return cursor < list.items.Count;
            }

            public object next()
            {
                // There is no check for changes made to the list outside this iterator, unlike
                // Java's fail-fast ConcurrentModificationException, and calling next past the end
                // throws ArgumentOutOfRangeException instead of NoSuchElementException.
                lastReturned = cursor++;
                return list.items[lastReturned];
            }

            public void remove()
            {
                // Calling remove before next, or twice in a row, runs RemoveAt(-1) and throws
                // ArgumentOutOfRangeException, where Java throws IllegalStateException.
                list.items.RemoveAt(lastReturned);
                cursor = lastReturned;
                lastReturned = -1;
            }
        }
    }

    /// <summary>The keys, values or entries of a map at the time they were asked for.</summary>
    internal sealed class MapContent : ArrayList, Set
    {
        internal MapContent(IEnumerable<object> content)
        {
            items.AddRange(content);
        }
    }

    /// <summary>A map in insertion order that takes null as a key, as Java's maps do.</summary>
    public class HashMap : java.lang.Object, Map
    {
        private readonly Dictionary<Key, LinkedListNode<Node>> index = new Dictionary<Key, LinkedListNode<Node>>();
        private readonly LinkedList<Node> order = new LinkedList<Node>();

        private readonly record struct Key(object Value);

        private sealed class Node : java.lang.Object, Map.Entry
        {
            internal object key;
            internal object value;

            public object getKey()
            {
                return key;
            }

            public object getValue()
            {
                return value;
            }
        }

        public virtual object get(object key)
        {
            return index.TryGetValue(new Key(key), out LinkedListNode<Node> node) ? node.Value.value : null;
        }

        public virtual object put(object key, object value)
        {
            if (index.TryGetValue(new Key(key), out LinkedListNode<Node> node))
            {
                object old = node.Value.value;
                node.Value.value = value;
                return old;
            }
            index.Add(new Key(key), order.AddLast(new Node { key = key, value = value }));
            return null;
        }

        public virtual bool containsKey(object key)
        {
            return index.ContainsKey(new Key(key));
        }

        public virtual object remove(object key)
        {
            if (!index.Remove(new Key(key), out LinkedListNode<Node> node))
            {
                return null;
            }
            order.Remove(node);
            return node.Value.value;
        }

        public virtual void clear()
        {
            index.Clear();
            order.Clear();
        }

        public virtual int size()
        {
            return index.Count;
        }

        public virtual bool isEmpty()
        {
            return index.Count == 0;
        }

        public virtual Set keySet()
        {
            // Java's keySet, values and entrySet are views backed by the map; here each is a copy,
            // so removing from it leaves the map unchanged.
            return new MapContent(order.Select(n => n.key));
        }

        public virtual Collection values()
        {
            return new MapContent(order.Select(n => n.value));
        }

        public virtual Set entrySet()
        {
            return new MapContent(order);
        }
    }

    public class LinkedHashMap : HashMap
    {
    }

    public class Date : java.lang.Object
    {
        internal readonly long millis;

        public Date(long date)
        {
            millis = date;
        }
    }

    public class TimeZone : java.lang.Object
    {
        internal readonly TimeZoneInfo zone;

        private TimeZone(TimeZoneInfo zone)
        {
            this.zone = zone;
        }

        /// <summary>The zone of that id; an unknown id gives UTC, as Java gives GMT.</summary>
        public static TimeZone getTimeZone(string id)
        {
            return new TimeZone(TimeZoneInfo.TryFindSystemTimeZoneById(id, out TimeZoneInfo zone) ? zone : TimeZoneInfo.Utc);
        }
    }
}

namespace java.text
{
    /// <summary>
    /// Formats dates by a pattern in which H, m and s are the hour of the day, minute and second,
    /// as many digits as letters; every other character is printed as it stands.
    /// </summary>
    public class SimpleDateFormat : java.lang.Object
    {
        private readonly string pattern;
        private TimeZoneInfo zone = TimeZoneInfo.Local;

        public SimpleDateFormat(string pattern)
        {
            this.pattern = pattern;
        }

        public virtual void setTimeZone(java.util.TimeZone zone)
        {
            this.zone = zone.zone;
        }

        public virtual string format(java.util.Date date)
        {
            DateTime time = TimeZoneInfo.ConvertTimeFromUtc(DateTimeOffset.FromUnixTimeMilliseconds(date.millis).UtcDateTime, zone);
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            for (int i = 0, run; i < pattern.Length; i += run)
            {
                char letter = pattern[i];
                for (run = 1; i + run < pattern.Length && pattern[i + run] == letter; run++)
                {
                }
                // S also gives the millisecond. Letters that Java treats as date fields, such as
                // y, M or d, and quoted text come out unchanged here, unlike Java.
                int? value = letter == 'H' ? time.Hour : letter == 'm' ? time.Minute : letter == 's' ? time.Second : letter == 'S' ? time.Millisecond : (int?)null;
                text.Append(value.HasValue ? value.Value.ToString().PadLeft(run, '0') : new string(letter, run));
            }
            return text.ToString();
        }
    }
}
