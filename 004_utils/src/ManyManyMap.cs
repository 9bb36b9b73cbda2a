/*
 * Records a many-to-many relation between A items and B items with two MultiMaps that mirror each
 * other: forwards maps each A to its B items, and backwards maps each B to its A items.
 * addForwards writes to both maps, so getNext and getPrev read the same relation from either side.
 * getFlipShallow puts the same two maps, swapped, into a new instance, so later additions show
 * through both.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace utils
{
  [Signature("<A:Ljava/lang/Object;B:Ljava/lang/Object;>Ljava/lang/Object;")]
  public class ManyManyMap : SetCorrespondence
  {
    [Signature("Lutils/MultiMap<TA;TB;>;")]
    private MultiMap forwards;
    [Signature("Lutils/MultiMap<TB;TA;>;")]
    private MultiMap backwards;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 156, 136, 107, 235, 61})]
    public ManyManyMap()
    {
      this.forwards = new MultiMap();
      this.backwards = new MultiMap();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 163, 109, 109})]
    [Signature("(TA;TB;)V")]
    public virtual void addForwards(object from, object to)
    {
      // There is no duplicate check, so adding (a, b) twice leaves forwards holding [b, b] under a
      // and backwards holding [a, a] under b.
      this.forwards.put(from, to);
      this.backwards.put(to, from);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {96, 102, 108, 108})]
    [Signature("()Lutils/ManyManyMap<TB;TA;>;")]
    public virtual ManyManyMap getFlipShallow()
    {
      // The new instance's own empty maps are replaced by this one's maps, swapped. Its getNext(b)
      // therefore returns this map's getPrev(b), and adding to either instance changes both.
      return new ManyManyMap() { backwards = this.forwards, forwards = this.backwards };
    }

    /// <summary>
    /// For an A item that was never added, the result is a new empty list that is not kept in the
    /// map. Otherwise it is the stored list itself, so changing it alters forwards without touching
    /// backwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(27)]
    [Signature("(TA;)Ljava/util/List<TB;>;")]
    public virtual List getNext(object from) => this.forwards.get(from);

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(TB;)Ljava/util/List<TA;>;")]
    [LineNumberTable(32)]
    public virtual List getPrev(object to) => this.backwards.get(to);

    /// <summary>
    /// As a SetCorrespondence, the B items of a are its next items.
    /// </summary>
    public override Collection getSetA(object a) => this.getNext(a);

    /// <summary>
    /// Holds only A items that have been added as a source, in the order they were first added.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("()Ljava/util/Set<TA;>;")]
    [LineNumberTable(118)]
    public virtual Set getSrcSet() => this.forwards.keySet();

    [LineNumberTable(123)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("()Ljava/util/Set<TB;>;")]
    public virtual Set getDestSet() => this.backwards.keySet();

    /// <summary>
    /// Returns the map's own forwards MultiMap, so changes made through it bypass the mirroring
    /// that addForwards does.
    /// </summary>
    [LineNumberTable(16)]
    [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
    internal static MultiMap GetForwardMap(ManyManyMap a) => a.forwards;

    [LineNumberTable(17)]
    [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
    internal static MultiMap GetBackwardMap(ManyManyMap a) => a.backwards;

    [Signature("<C:Ljava/lang/Object;>Ljava/lang/Object;")]
    [InnerClass(null, Modifiers.Public)]
    [SourceFile("ManyManyMap.java")]
    public class ConvertInputCollection : Object
    {
      [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
      internal ManyManyMap OwnerMap;
      /// <summary>
      /// Declared as a Cache from A items to collections of C items.
      /// </summary>
      [Signature("Lutils/Cache<TA;Ljava/util/Collection<TC;>;>;")]
      internal Cache converter;

      [MethodImpl(MethodImplOptions.NoInlining)]
      [Signature("(Lutils/Cache<TA;Ljava/util/Collection<TC;>;>;)V")]
      [LineNumberTable(new byte[] {159, 189, 231, 61, 136})]
      public ConvertInputCollection(ManyManyMap mmm, Cache converter)
      {
        this.OwnerMap = mmm;
        this.converter = converter;
      }
    }

    [InnerClass(null, Modifiers.Public)]
    [Signature("<C:Ljava/lang/Object;>Ljava/lang/Object;")]
    [SourceFile("ManyManyMap.java")]
    public class ConvertOutputCollection : Object
    {
      [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
      internal ManyManyMap OwnerMap;
      /// <summary>
      /// Declared as a Cache from B items to collections of C items.
      /// </summary>
      [Signature("Lutils/Cache<TB;Ljava/util/Collection<TC;>;>;")]
      internal Cache converter;

      [MethodImpl(MethodImplOptions.NoInlining)]
      [Signature("(Lutils/Cache<TB;Ljava/util/Collection<TC;>;>;)V")]
      [LineNumberTable(new byte[] {22, 231, 61, 136})]
      public ConvertOutputCollection(ManyManyMap mmm, Cache converter)
      {
        this.OwnerMap = mmm;
        this.converter = converter;
      }
    }
  }
}
