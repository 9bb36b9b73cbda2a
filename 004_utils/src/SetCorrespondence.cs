namespace utils
{
    /// <summary>
    /// A correspondence from A items to sets of B items.
    /// </summary>
    public abstract class SetCorrespondence : java.lang.Object
    {
        /// <summary>
        /// The collection of B items that correspond to a.
        /// </summary>
        public abstract java.util.Collection getSetA(object a);

        /// <summary>
        /// A cache that asks getSetA once per item and keeps the answer.
        /// </summary>
        public virtual Cache asCache()
        {
            return new CorrespondenceSetCache(this);
        }
    }

    internal sealed partial class CorrespondenceSetCache
    {
        internal SetCorrespondence il;
    }
}
