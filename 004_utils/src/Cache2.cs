/*
 * Memoizes values computed from a pair of keys: the outer map is keyed by the first key and holds
 * inner maps keyed by the second, and get calls the subclass's create only on a miss, then stores
 * the result for reuse.
 */
using System;
using java.util;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace utils
{
	[Signature("<I1:Ljava/lang/Object;I2:Ljava/lang/Object;O:Ljava/lang/Object;>Ljava/lang/Object;")]
	public abstract class Cache2 : java.lang.Object
	{
		[LineNumberTable(new byte[] { 159, 152, 136, 11 }), MethodImpl(MethodImplOptions.NoInlining)]
		public Cache2()
		{
			cache = new LinkedHashMap();
		}

		[Signature("Ljava/util/Map<TI1;Ljava/util/Map<TI2;TO;>;>;")]
		public Map cache;

		[LineNumberTable(new byte[] { 159, 158, 114, 104, 148, 125, 99, 159, 15 }), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(TI1;TI2;)TO;")]
		public virtual object get(object i1, object i2)
		{
			object obj;
			Map map = (Map)cache.get(i1);
			// An empty inner map is stored for a new first key before the second lookup, so that
			// key stays in the cache even if create then throws.
			if ((object)map == null)
			{
				Map map2 = cache;
				object obj2 = i1;
				LinkedHashMap linkedHashMap = new LinkedHashMap();
				map = linkedHashMap;
				map2.put(obj2, linkedHashMap);
			}
			Map map3 = map;
			object key = i2;
			object obj3 = map3;
			Map map4;
			if ((map4 = (obj3 as Map)) == null && obj3 != null)
			{
				throw new java.lang.IncompatibleClassChangeError();
			}
			// A null value counts as a miss, so for a pair whose create returns null, create runs
			// again on every call.
			if ((obj = map4.get(key)) == null)
			{
				Map map5 = map;
				object obj4 = i2;
				object obj5 = obj = create(i1, i2);
				key = obj4;
				object obj6 = map5;
				Map map6;
				if ((map6 = (obj6 as Map)) == null && obj6 != null)
				{
					throw new java.lang.IncompatibleClassChangeError();
				}
				map6.put(key, obj5);
			}
			return obj;
		}

		/// <summary>
		/// Called by get at most once per key pair that produces a non-null value.
		/// </summary>
		[Signature("(TI1;TI2;)TO;")]
		public abstract object create(object obj1, object obj2);
	}
}
