/*
 * Maps each key to a list of values, backed by a LinkedHashMap of ArrayLists. Keys iterate in the
 * order they were first added, and each key's values in the order they were put. A key's list is
 * created on its first put, getOrAdd or addEmpty. get never returns null: for an unknown key it
 * hands back an empty list that is not stored. The public map field is the only state, and keySet,
 * values and entrySet expose views of it.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace utils
{
  [Signature("<A:Ljava/lang/Object;B:Ljava/lang/Object;>Ljava/lang/Object;")]
  public class MultiMap : Object
  {
    [Signature("Ljava/util/Map<TA;Ljava/util/List<TB;>;>;")]
    public Map map;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 157, 136, 11})]
    public MultiMap()
    {
      this.map = (Map) new LinkedHashMap();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(TA;TB;)V")]
    [LineNumberTable(new byte[] {26, 114, 136, 102, 147, 125})]
    public virtual void put(object key, object value)
    {
      // Example: put(k, 1) then put(k, 2) finds no list the first time and stores a new one, so k
      // ends up holding [1, 2].
      List list = (List) this.map.get(key);
      if (list == null)
      {
        list = (List) new ArrayList();
        this.map.put(key, (object) list);
      }
      list.add(value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("()Ljava/util/Set<TA;>;")]
    [LineNumberTable(120)]
    public virtual Set keySet() => this.map.keySet();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(TA;)Ljava/util/List<TB;>;")]
    [LineNumberTable(new byte[] {159, 189, 114, 99, 104})]
    public virtual List get(object key)
    {
      List list = (List) this.map.get(key);
      // The fresh list is not stored, so adding to it leaves the map unchanged; getOrAdd stores
      // the list it creates.
      return list == null ? (List) new ArrayList() : list;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {65, 107})]
    public virtual void clear() => this.map.clear();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(37)]
    public virtual bool containsKey(object key) => this.map.containsKey(key);

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(TA;)Ljava/util/List<TB;>;")]
    [LineNumberTable(104)]
    public virtual List remove(object key) => (List) this.map.remove(key);

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(TA;TB;Z)V")]
    [LineNumberTable(new byte[] {159, 121, 163, 114, 136, 102, 147, 127, 2, 127, 1})]
    public virtual void put(object key, object value, bool dupeCheck)
    {
      List list = (List) this.map.get(key);
      if (list == null)
      {
        list = (List) new ArrayList();
        this.map.put(key, (object) list);
      }
      // The list is stored before this check, so the first put of a key always adds. Calling
      // put(k, v, true) twice leaves k holding [v].
      if (dupeCheck && list.contains(value))
        return;
      list.add(value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 163, 110, 114})]
    [Signature("(TA;)V")]
    public virtual void addEmpty(object a)
    {
      // An existing key keeps its values. A new key gets an empty list, so it counts in keySet and
      // size while holding no values.
      if (this.map.containsKey(a))
        return;
      this.map.put(a, (object) new ArrayList());
    }

    /// <summary>
    /// Counts keys, not values: after put(k, 1) and put(k, 2) this returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(27)]
    public virtual int size() => this.map.size();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(32)]
    public virtual bool isEmpty() => this.map.isEmpty();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(42)]
    public virtual bool containsValue(object value) => throw new UnsupportedOperationException("Not supported yet.");

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(TA;)Ljava/util/List<TB;>;")]
    [LineNumberTable(new byte[] {5, 114, 131, 102, 110, 130})]
    public virtual List getOrAdd(object key)
    {
      List list1 = (List) this.map.get(key);
      if (list1 == null)
      {
        ArrayList arrayList = new ArrayList();
        this.map.put(key, (object) arrayList);
        return (List) arrayList;
      }
      return list1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {17, 114, 99, 130})]
    [Signature("(TA;TB;)Z")]
    public virtual bool remove(object key, object value)
    {
      List list = (List) this.map.get(key);
      // Removes only the first equal value. The key stays even when its list becomes empty, so
      // keySet still includes it.
      return list != null ? list.remove(value) : false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(Ljava/util/Map<+TA;+TB;>;)V")]
    [LineNumberTable(new byte[] {59, 122, 50, 136})]
    public virtual void putAll(Map m)
    {
      // Each entry of m adds one value through put, appending it to any list the key already has.
      Iterator iterator = m.entrySet().iterator();
      while (iterator.hasNext())
      {
        Map.Entry entry = (Map.Entry) iterator.next();
        this.put(entry.getKey(), entry.getValue());
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("()Ljava/util/Collection<Ljava/util/List<TB;>;>;")]
    [LineNumberTable(125)]
    public virtual Collection values() => this.map.values();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(130)]
    [Signature("()Ljava/util/Set<Ljava/util/Map$Entry<TA;Ljava/util/List<TB;>;>;>;")]
    public virtual Set entrySet() => this.map.entrySet();

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {106, 109, 40, 136})]
    [Signature("([TA;)V")]
    public virtual void removeAll(params object[] a)
    {
      // Each key is dropped together with its whole list. Keys that are not present are skipped
      // without error.
      foreach (object obj in a)
        this.remove(obj);
    }
  }
}
