/*
 * Models one material record and gives it XML round-tripping and a COM dispatch interface. The
 * record holds a name, identifiers, two timestamps, a manufacturer reference and a nested Addons
 * tree. The constructor builds the Addons tree down to the quantity measure values, stamps both
 * dates with one reading of the clock and assigns a new UniqueID. Serialize, SaveToFile,
 * LoadFromFile and Deserialize all go through one cached XmlSerializer, and the bool overloads
 * wrap the throwing ones and report failures through a ref Exception. Clone is shallow, so a copy
 * shares its whole Addons tree with the original.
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
    /// Properties are plain get/set pairs over private fields with no validation, so any value,
    /// including null, is accepted. XmlSerializer leaves null strings and a null Addons out of the
    /// written XML.
    /// </summary>
    [SerializableAttribute()]
    [GuidAttribute("57472775-5437-4FED-846A-42EEF9193AC5")]
    [ComClass("57472775-5437-4FED-846A-42EEF9193AC5", "0A46148D-D344-48EE-A5F6-7E7E08C3A421", "9B3C7E09-3F5F-4603-AFE1-BD868030372A")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ECTMaterial : ECTMaterial._ECTMaterial
    {
        /// <summary>
        /// These constants hold the same IDs as the GuidAttribute and ComClass attributes above,
        /// and the two sets must be edited together.
        /// </summary>
        public const string ClassId = "57472775-5437-4FED-846A-42EEF9193AC5";
        public const string InterfaceId = "0A46148D-D344-48EE-A5F6-7E7E08C3A421";
        public const string EventsId = "9B3C7E09-3F5F-4603-AFE1-BD868030372A";

        /// <summary>
        /// This is the only surface COM clients get, since the class interface is suppressed.
        /// Properties and methods are addressed by the DispId numbers listed.
        /// </summary>
        [ComVisibleAttribute(true)]
        [GuidAttribute("0A46148D-D344-48EE-A5F6-7E7E08C3A421")]
        public interface _ECTMaterial
        {
            [DispId(1)]
            string Name { get; set; }

            [DispId(2)]
            string UniqueID { get; set; }

            [DispId(3)]
            string MaterialGroupUniqueID { get; set; }

            [DispId(4)]
            System.DateTime DateCreated { get; set; }

            [DispId(5)]
            System.DateTime DateChanged { get; set; }

            [DispId(6)]
            string ManufactorersID { get; set; }

            [DispId(7)]
            ECTMaterialAddons Addons { get; set; }

            [DispId(8)]
            string Serialize();

            [DispId(9)]
            bool SaveToFile(string fileName, ref Exception exception);

            [DispId(10)]
            void SaveToFile(string fileName);

            [DispId(11)]
            ECTMaterial Clone();
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string UniqueID
        {
            get
            {
                return this.uniqueIDField;
            }
            set
            {
                this.uniqueIDField = value;
            }
        }

        public string MaterialGroupUniqueID
        {
            get
            {
                return this.materialGroupUniqueIDField;
            }
            set
            {
                this.materialGroupUniqueIDField = value;
            }
        }

        /// <summary>
        /// DateTime is a value type, so DateCreated can never be null. It is written to XML as
        /// xsd:dateTime text.
        /// </summary>
        public System.DateTime DateCreated
        {
            get
            {
                return this.dateCreatedField;
            }
            set
            {
                this.dateCreatedField = value;
            }
        }

        public System.DateTime DateChanged
        {
            get
            {
                return this.dateChangedField;
            }
            set
            {
                this.dateChangedField = value;
            }
        }

        public string ManufactorersID
        {
            get
            {
                return this.manufactorersIDField;
            }
            set
            {
                this.manufactorersIDField = value;
            }
        }

        /// <summary>
        /// The getter hands out the stored reference, so changes made through it alter this
        /// material directly. A Clone shares the same object.
        /// </summary>
        public ECTMaterialAddons Addons
        {
            get
            {
                return this.addonsField;
            }
            set
            {
                this.addonsField = value;
            }
        }

        /// <summary>
        /// The serializer is created lazily and kept in sSerializer for every later call. Because
        /// it is built for ECTMaterial, it also covers the nested Addons types.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if ((sSerializer == null))
                {
                    sSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ECTMaterial));
                }
                return sSerializer;
            }
        }

        /// <summary>
        /// Serializes current ECTMaterial object into an XML document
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
                // Without rewinding to the start, the reader would begin at the end of what was
                // just written and return an empty string.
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
        /// Deserializes workflow markup into an ECTMaterial object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output ECTMaterial object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, ref ECTMaterial obj, ref System.Exception exception)
        {
            // obj and exception are cleared first, so after the call exactly one of them is set:
            // obj on success, exception on failure.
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

        /// <summary>
        /// Convenience overload for callers that only need the true/false outcome. The exception is
        /// caught and discarded.
        /// </summary>
        public static bool Deserialize(string xml, ref ECTMaterial obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, ref obj, ref exception);
        }

        public static ECTMaterial Deserialize(string xml)
        {
            System.IO.StringReader stringReader = null;
            try
            {
                // Errors are not caught here. A null xml throws ArgumentNullException, and invalid
                // XML or the wrong root element throws InvalidOperationException from
                // Serializer.Deserialize.
                stringReader = new StringReader(xml);
                return ((ECTMaterial)(Serializer.Deserialize(XmlReader.Create(stringReader))));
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
        /// Serializes current ECTMaterial object into file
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
                // Serialization runs before CreateText, so if it throws, no file has been created
                // or truncated.
                string xml = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                // CreateText overwrites any existing file at fileName, and WriteLine appends a
                // newline after the XML text.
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
        /// load and deserializes ECTMaterial object from file
        /// </summary>
        /// <param name="fileName">Full path of xml file to dserialize</param>
        /// <param name="obj">Output ECTMaterial object</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can load the file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, ref ECTMaterial obj, ref System.Exception exception)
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

        public static bool LoadFromFile(string fileName, ref ECTMaterial obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, ref obj, ref exception);
        }

        public static ECTMaterial LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                // The file is opened read-only and must already exist. Otherwise
                // FileNotFoundException or a similar IO exception propagates.
                file = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                // The whole text is read and both streams are closed before parsing, so the file
                // handle is not held while Deserialize runs.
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
        /// Creates a new ECTMaterial object, having the same characteristics as the current ECTMaterial object.
        /// </summary>
        /// <returns>A duplicate of current ECTMaterial object</returns>
        public virtual ECTMaterial Clone()
        {
            // The copy is shallow. Strings and dates behave independently because strings are
            // immutable and DateTime is a value type. Addons, however, is the same object in both
            // copies, so setting clone.Addons.Physics also changes what the original holds.
            return ((ECTMaterial)(this.MemberwiseClone()));
        }

        /// <summary>
        /// XmlSerializer also runs this constructor when deserializing, then overwrites only the
        /// members present in the XML. For example, a file with no UniqueID element yields a
        /// material that keeps the freshly generated ID and has the load time as DateCreated.
        /// </summary>
        public ECTMaterial()
        {
            // Each level is created before anything is assigned into it, because every later line
            // dereferences the object built just above. Reordering them would throw
            // NullReferenceException. Addons.Properties and Addons.Types are left null.
            this.Addons = new ECTMaterialAddons();
            this.Addons.Display = new ECTMaterialAddonsDisplay();
            this.Addons.Quantity = new ECTMaterialAddonsQuantity();
            this.Addons.Quantity.Thickness = new ECTMaterialMeasurePossibilities();
            this.Addons.Quantity.Thickness.PossibleValues = new ECTMaterialMeasurePossibilitiesPossibleValues();
            this.Addons.Quantity.Width = new ECTMaterialMeasurePossibilities();
            this.Addons.Quantity.Width.PossibleValues = new ECTMaterialMeasurePossibilitiesPossibleValues();
            this.Addons.OekoBaustoffe = new ECTMaterialAddonsOekoBaustoffe();
            this.Addons.Physics = new ECTMaterialAddonsPhysics();

            // Both dates come from one DateTime.Now reading, so a new material starts with
            // DateChanged exactly equal to DateCreated.
            this.DateCreated = DateTime.Now;
            this.DateChanged = this.DateCreated;
            // UniqueID is set from Utilities.CreateUniqueID. Name, MaterialGroupUniqueID and
            // ManufactorersID stay null until they are assigned.
            UniqueID = Utilities.CreateUniqueID();
        }

        /// <summary>
        /// Backing fields for the properties above. XmlSerializer reads and writes the public
        /// properties, not these private fields.
        /// </summary>
        private string nameField;

        private string uniqueIDField;

        private string materialGroupUniqueIDField;

        private System.DateTime dateCreatedField;

        private System.DateTime dateChangedField;

        private string manufactorersIDField;

        private ECTMaterialAddons addonsField;

        /// <summary>
        /// Shared by every ECTMaterial instance, and null until the Serializer getter first runs.
        /// </summary>
        private static XmlSerializer sSerializer;
    }
}
