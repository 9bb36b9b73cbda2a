using System;

namespace TORRODOR.BelriVan
{
    /// <summary>
    /// Add-on data of a construction result.
    /// </summary>
    [Serializable]
    public class ECTConstructionResAddons
    {
    }
}
