/*
 * Generic callback interface whose one method takes a value of element type E and returns nothing.
 */
#pragma warning disable 1591

namespace utils
{
	[global::IKVM.Attributes.SignatureAttribute("<E:Ljava/lang/Object;>Ljava/lang/Object;")]
	public interface Setter
	{
		[global::IKVM.Attributes.SignatureAttribute("(TE;)V")]
		void Assign(object obj);
	}
}
