using System;

namespace TORRODOR.BelriVan
{
    /// <summary>
    /// Kind of a construction; IsVerticalConstruction treats the walls and roofs as vertical.
    /// </summary>
    [Serializable]
    public enum ENUMConstructionType
    {
        EXTERNAL_WALL,
        EXTERNAL_WALL_TO_EARTH,
        INTERNAL_WALL,
        ROOF,
        EXTERNAL_WALL_REAR_VENTILATED,
        ROOF_REAR_VENTILATED,
        FLOOR
    }

    /// <summary>
    /// How a construction was entered: as layers, or as a direct U-value (UWERT).
    /// </summary>
    [Serializable]
    public enum ENUMConstructionInputType
    {
        LAYERS,
        UWERT
    }
}
