/*
 * Plain data classes for XML serialization: a layer holds a thickness and an array of materials,
 * and each material holds the polygon points that outline it. The Add methods grow these arrays by
 * one through Tools.AddToCollection, which also turns a null array into a one-item array. The new
 * array is then stored back through the property setter, so each add copies the whole array.
 */
using System;
using System.Xml.Serialization;

namespace TORRODOR.BelriVan
{
    /// <summary>
    /// One layer of a construction: its thickness and the materials that fill it.
    /// </summary>
    [Serializable]
    public class ECTConstructionAddonsLayer
    {
        private ECTConstructionAddonsLayersMaterial[] materialsField;
        private float thicknessField;

        /// <summary>
        /// Serialized as a Materials element holding one unqualified Item element per material.
        /// </summary>
        [XmlArrayItem("Item", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ECTConstructionAddonsLayersMaterial[] Materials
        {
            get
            {
                return this.materialsField;
            }
            set
            {
                this.materialsField = value;
            }
        }

        /// <summary>
        /// CreateLayerGeometryModel3D extrudes every material polygon of the layer from its z
        /// offset by this amount.
        /// </summary>
        public float Thickness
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

        public void AddMaterial(ECTConstructionAddonsLayersMaterial pMaterial)
        {
            // Array.Resize puts a new array in the local, so the setter below is what makes the
            // added material part of the layer.
            ECTConstructionAddonsLayersMaterial[] Materials = this.Materials;
            Tools.AddToCollection(ref Materials, pMaterial);
            this.Materials = Materials;
        }
    }

    /// <summary>
    /// A material inside a layer, drawn as the polygon its points trace.
    /// </summary>
    [Serializable]
    public class ECTConstructionAddonsLayersMaterial
    {
        private ECTPolygonPoint[] polygonPointsField;

        /// <summary>
        /// Points in drawing order; the geometry joins each point to the next and the last back to
        /// the first, so the first point need not be repeated.
        /// </summary>
        [XmlArrayItem("Item", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ECTPolygonPoint[] PolygonPoints
        {
            get
            {
                return this.polygonPointsField;
            }
            set
            {
                this.polygonPointsField = value;
            }
        }

        public void AddPolygonPoint(ECTPolygonPoint pPoint)
        {
            ECTPolygonPoint[] PolygonPoints = this.PolygonPoints;
            // Same copy-and-store-back pattern as AddMaterial; starting from null gives a
            // one-point array.
            Tools.AddToCollection(ref PolygonPoints, pPoint);
            this.PolygonPoints = PolygonPoints;
        }
    }

    /// <summary>
    /// The geometry adds the layer offsets to X and Y for positions but uses the raw values as
    /// texture coordinates.
    /// </summary>
    [Serializable]
    public class ECTPolygonPoint
    {
        private float xField;
        private float yField;

        public float X
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        public float Y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }
    }
}
