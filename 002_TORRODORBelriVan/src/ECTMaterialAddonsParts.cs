/*
 * Serializable data holders for a material's add-ons. Only the quantity part has members:
 * thickness and width, each a measure-possibilities object that wraps a PossibleValues object.
 * That innermost class and every other add-on class here are empty, so serialized they carry no
 * data of their own.
 */
using System;

namespace TORRODOR.BelriVan
{
    /// <summary>
    /// The possible thicknesses and widths of a material.
    /// </summary>
    [Serializable]
    public class ECTMaterialAddonsQuantity
    {
        private ECTMaterialMeasurePossibilities thicknessField;
        private ECTMaterialMeasurePossibilities widthField;

        /// <summary>
        /// Thickness and width share one type, so both are read the same way: through
        /// PossibleValues.
        /// </summary>
        public ECTMaterialMeasurePossibilities Thickness
        {
            get
            {
                return this.thicknessField;
            }
            set
            {
                this.thicknessField = value;
            }
        }

        public ECTMaterialMeasurePossibilities Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }
    }

    [Serializable]
    public class ECTMaterialMeasurePossibilities
    {
        /// <summary>
        /// Null until set; XmlSerializer leaves a null member out and writes an empty element for a
        /// set one, since the class has no members.
        /// </summary>
        private ECTMaterialMeasurePossibilitiesPossibleValues possibleValuesField;

        public ECTMaterialMeasurePossibilitiesPossibleValues PossibleValues
        {
            get
            {
                return this.possibleValuesField;
            }
            set
            {
                this.possibleValuesField = value;
            }
        }
    }

    /// <summary>
    /// No members, so an instance holds no values yet.
    /// </summary>
    [Serializable]
    public class ECTMaterialMeasurePossibilitiesPossibleValues
    {
    }

    /// <summary>
    /// The physics, OekoBaustoffe, display, property and material type add-ons below are all empty
    /// as well.
    /// </summary>
    [Serializable]
    public class ECTMaterialAddonsPhysics
    {
    }

    [Serializable]
    public class ECTMaterialAddonsOekoBaustoffe
    {
    }

    [Serializable]
    public class ECTMaterialAddonsDisplay
    {
    }

    [Serializable]
    public class ECTMaterialAddonsProperty
    {
    }

    [Serializable]
    public class ECTMaterialAddonsMaterialType
    {
    }
}
