/*
 * Cache subclass that fills a missing entry by asking the SetCorrespondence stored in il for the
 * collection linked to the key. The constructor stores that correspondence, and each create call
 * reads it.
 */
#pragma warning disable 1591

using IKVM.Attributes;

namespace utils
{
	[global::IKVM.Attributes.SignatureAttribute("Lutils/Cache<TA;Ljava/util/Collection<TB;>;>;")]
    [global::IKVM.Attributes.SourceFileAttribute(@"SetCorrespondence.java")]
    [global::IKVM.Attributes.InnerClass((string)null, 0)]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
    [global::IKVM.Attributes.EnclosingMethod(@"utils.SetCorrespondence", @"asCache", @"()Lutils.Cache;")]
    internal sealed partial class CorrespondenceSetCache : global::utils.Cache
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(TA;)Ljava/util/Collection<TB;>;")]
        [global::IKVM.Attributes.LineNumberTable(113)]
        public override object create(object a)
        {
            // The Signature attribute types the key as A and the result as a Collection of B;
            // whatever getSetA returns for a is passed back directly.
            return il.getSetA(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 143, 231, 160, 108 })]
        internal CorrespondenceSetCache(SetCorrespondence a)
        {
            // il must be set here, because create dereferences it on every call.
            il = a;
        }
    }
}
