/*
 * Groups a material's add-on data into one XML-serializable, COM-visible object: Quantity,
 * Physics, OekoBaustoffe, Display, and the two arrays Properties and Types. The class declares no
 * constructor, so every member starts null. ECTMaterial's constructor fills in Quantity, Physics,
 * OekoBaustoffe and Display, while Properties and Types stay null until they are assigned or
 * loaded from XML. String and file conversion use one cached XmlSerializer through throwing
 * methods. Their bool overloads catch any exception and return it through a ref parameter.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.Windows.Controls;
using System.Windows;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

namespace TORRODOR.BelriVan
{
    /// <summary>
    /// The only behaviour beyond storage is serialization and cloning. Nothing here checks or links
    /// the six members to one another.
    /// </summary>
    [SerializableAttribute()]
    [GuidAttribute("1BC44794-0750-45CE-A56B-26951B26A826")]
    [ComClass("1BC44794-0750-45CE-A56B-26951B26A826", "9D1FA47F-3B45-4409-96C0-42F11E2B710A", "B3D1939C-7B27-48E1-BB3F-65CB02CBA5E7")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ECTMaterialAddons : ECTMaterialAddons._ECTMaterialAddons
    {
        /// <summary>
        /// These constants repeat the GUIDs given in the GuidAttribute and ComClass attributes, so
        /// a change to one must be matched in the other.
        /// </summary>
        public const string ClassId = "1BC44794-0750-45CE-A56B-26951B26A826";
        public const string InterfaceId = "9D1FA47F-3B45-4409-96C0-42F11E2B710A";
        public const string EventsId = "B3D1939C-7B27-48E1-BB3F-65CB02CBA5E7";

        /// <summary>
        /// This interface carries XmlArray attributes too, but XmlSerializer shapes the XML from
        /// the class properties, so the attributes repeated on the class are the ones in effect.
        /// </summary>
        [ComVisibleAttribute(true)]
        [GuidAttribute("9D1FA47F-3B45-4409-96C0-42F11E2B710A")]
        public interface _ECTMaterialAddons
        {
            [DispId(1)]
            ECTMaterialAddonsQuantity Quantity { get; set; }

            [DispId(2)]
            ECTMaterialAddonsPhysics Physics { get; set; }

            [DispId(3)]
            ECTMaterialAddonsOekoBaustoffe OekoBaustoffe { get; set; }

            [DispId(4)]
            ECTMaterialAddonsDisplay Display { get; set; }

            [DispId(5)]
            [XmlArrayItemAttribute("Item", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
            [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            ECTMaterialAddonsProperty[] Properties { get; set; }

            [DispId(6)]
            [XmlArrayItemAttribute("Item", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
            [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            ECTMaterialAddonsMaterialType[] Types { get; set; }


            [DispId(7)]
            string Serialize();

            [DispId(8)]
            bool SaveToFile(string fileName, ref Exception exception);

            [DispId(9)]
            void SaveToFile(string fileName);

            [DispId(10)]
            ECTMaterialAddons Clone();
        }


        /// <summary>
        /// Quantity is null unless it is set. Code reaching into Quantity.Thickness or
        /// Quantity.Width on an instance that ECTMaterial's constructor did not build has to allow
        /// for that.
        /// </summary>
        public ECTMaterialAddonsQuantity Quantity
        {
            get
            {
                return this.quantityField;
            }
            set
            {
                this.quantityField = value;
            }
        }

        public ECTMaterialAddonsPhysics Physics
        {
            get
            {
                return this.physicsField;
            }
            set
            {
                this.physicsField = value;
            }
        }

        public ECTMaterialAddonsOekoBaustoffe OekoBaustoffe
        {
            get
            {
                return this.oekoBaustoffeField;
            }
            set
            {
                this.oekoBaustoffeField = value;
            }
        }

        public ECTMaterialAddonsDisplay Display
        {
            get
            {
                return this.displayField;
            }
            set
            {
                this.displayField = value;
            }
        }

        /// <summary>
        /// Properties is written as a Properties element holding one unqualified Item element per
        /// entry. For example, two entries become Properties containing two Item elements. With
        /// IsNullable = false, a null entry produces no element, and a null array leaves Properties
        /// out entirely.
        /// </summary>
        [XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("Item", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public ECTMaterialAddonsProperty[] Properties
        {
            get
            {
                return this.propertiesField;
            }
            set
            {
                this.propertiesField = value;
            }
        }

        /// <summary>
        /// Types has the same layout as Properties: a Types wrapper with one unqualified Item child
        /// per non-null entry. On reading, the Item elements are collected back into a new array.
        /// </summary>
        [XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("Item", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public ECTMaterialAddonsMaterialType[] Types
        {
            get
            {
                return this.typesField;
            }
            set
            {
                this.typesField = value;
            }
        }

        /// <summary>
        /// The serializer is built once for ECTMaterialAddons and cached in the static field. Every
        /// Serialize and Deserialize call of this class shares it.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if ((sSerializer == null))
                {
                    sSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ECTMaterialAddons));
                }
                return sSerializer;
            }
        }

        /// <summary>
        /// Serializes current ECTMaterialAddons object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            System.IO.MemoryStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                stream = new MemoryStream();
                Serializer.Serialize(stream, this);
                // Seeking back to the beginning is required before reading, because serialization
                // left the position at the end.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Dispose();
                }
                if ((stream != null))
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes workflow markup into an ECTMaterialAddons object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output ECTMaterialAddons object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, ref ECTMaterialAddons obj, ref System.Exception exception)
        {
            // Both ref outputs are reset before trying, so a failure leaves obj null and a success
            // leaves exception null.
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string xml, ref ECTMaterialAddons obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, ref obj, ref exception);
        }

        /// <summary>
        /// This overload throws on failure. The bool overloads above are the ones that catch.
        /// </summary>
        public static ECTMaterialAddons Deserialize(string xml)
        {
            System.IO.StringReader stringReader = null;
            try
            {
                // XmlReader.Create wraps the StringReader, so any XML parsing or type mismatch
                // error reaches the caller as InvalidOperationException from the serializer.
                stringReader = new StringReader(xml);
                return ((ECTMaterialAddons)(Serializer.Deserialize(XmlReader.Create(stringReader))));
            }
            finally
            {
                if ((stringReader != null))
                {
                    stringReader.Dispose();
                }
            }
        }

        /// <summary>
        /// Serializes current ECTMaterialAddons object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, ref System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                // Converting to XML comes first, so an exception during serialization leaves the
                // target file unchanged.
                string xml = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                // CreateText replaces the contents of an existing file. The written text is the
                // XML followed by a newline.
                sw = xmlFile.CreateText();
                sw.WriteLine(xml);
                sw.Close();
            }
            finally
            {
                if ((sw != null))
                {
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// load and deserializes ECTMaterialAddons object from file
        /// </summary>
        /// <param name="fileName">Full path of xml file to dserialize</param>
        /// <param name="obj">Output ECTMaterialAddons object</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can load the file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, ref ECTMaterialAddons obj, ref System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, ref ECTMaterialAddons obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, ref obj, ref exception);
        }

        public static ECTMaterialAddons LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                // FileMode.Open with read access means a missing file is reported as an exception
                // instead of being created.
                file = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                // The content is fully read into memory and the file is closed before Deserialize
                // parses it.
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally
            {
                if ((file != null))
                {
                    file.Dispose();
                }
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a new ECTMaterialAddons object, having the same characteristics as the current ECTMaterialAddons object.
        /// </summary>
        /// <returns>A duplicate of current ECTMaterialAddons object</returns>
        public virtual ECTMaterialAddons Clone()
        {
            // The copy is shallow: the clone shares Quantity, Physics, OekoBaustoffe, Display and
            // both arrays with the original. Replacing an element of clone.Properties is therefore
            // seen by the original too, but assigning a whole new array to the clone's Properties
            // is not.
            return ((ECTMaterialAddons)(this.MemberwiseClone()));
        }


        /// <summary>
        /// Private storage behind the public properties. Each field is null until set, since the
        /// class has no constructor.
        /// </summary>
        private ECTMaterialAddonsQuantity quantityField;

        private ECTMaterialAddonsPhysics physicsField;

        private ECTMaterialAddonsOekoBaustoffe oekoBaustoffeField;

        private ECTMaterialAddonsDisplay displayField;

        private ECTMaterialAddonsProperty[] propertiesField;

        private ECTMaterialAddonsMaterialType[] typesField;

        /// <summary>
        /// Static cache for the Serializer getter, created on first use.
        /// </summary>
        private static XmlSerializer sSerializer;
    }
}
