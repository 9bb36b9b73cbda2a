namespace utils
{
    /// <summary>
    /// The one-key twin of Cache2: get returns the kept value for a key and calls create on a
    /// miss, keeping what it returns. A null result counts as a miss again.
    /// </summary>
    public abstract class Cache : java.lang.Object
    {
        public java.util.Map cache;

        public Cache()
        {
            cache = new java.util.LinkedHashMap();
        }

        public virtual object get(object key)
        {
            object obj = cache.get(key);
            if (obj == null)
            {
                obj = create(key);
                cache.put(key, obj);
            }
            return obj;
        }

        /// <summary>
        /// Called only on a miss, with the key passed to get.
        /// </summary>
        public abstract object create(object key);
    }
}
