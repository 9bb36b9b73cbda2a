/*
 * Holds a collection of materials as a single array and gives it the same XML string and file
 * round-trip as the single-material type, plus a COM dispatch interface. Serialize and SaveToFile
 * write the whole collection in one document. LoadFromFile reads a file's text and passes it to
 * Deserialize, which creates each contained ECTMaterial through its constructor before applying
 * that material's XML. One cached XmlSerializer serves all these calls, and the bool overloads
 * turn any exception into a false result plus a ref Exception.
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
    /// With ClassInterfaceType.None, COM sees only the nested interface. The ComClass IDs line up
    /// with the constants below.
    /// </summary>
    [SerializableAttribute()]
    [ComClass("4E915F6A-366D-4FE2-8B24-9CEAEFB33D97", "BE8AD8CD-A08D-4EE1-BC6F-443EB9BCC665", "B51AB5BF-783E-4365-AB48-81490E7DE02A")]
    [GuidAttribute("4E915F6A-366D-4FE2-8B24-9CEAEFB33D97")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ECTMaterials : ECTMaterials._ECTMaterials
    {
        /// <summary>
        /// These constants match the IDs in the attributes above and have to be kept in step with
        /// them.
        /// </summary>
        public const string ClassId = "4E915F6A-366D-4FE2-8B24-9CEAEFB33D97";
        public const string InterfaceId = "BE8AD8CD-A08D-4EE1-BC6F-443EB9BCC665";
        public const string EventsId = "B51AB5BF-783E-4365-AB48-81490E7DE02A";

        /// <summary>
        /// Item, Serialize, both SaveToFile overloads and Clone are offered to COM under the fixed
        /// DispIds listed here.
        /// </summary>
        [ComVisibleAttribute(true)]
        [GuidAttribute("BE8AD8CD-A08D-4EE1-BC6F-443EB9BCC665")]
        public interface _ECTMaterials
        {
            [DispId(1)]
            ECTMaterial[] Item { get; set; }


            [DispId(2)]
            string Serialize();

            [DispId(3)]
            bool SaveToFile(string fileName, ref Exception exception);

            [DispId(4)]
            void SaveToFile(string fileName);

            [DispId(5)]
            ECTMaterials Clone();
        }


        /// <summary>
        /// Item has no XmlArray attributes, so XmlSerializer writes it as an Item wrapper element
        /// holding one ECTMaterial element per entry. A null array leaves the wrapper out, and
        /// reading XML without that wrapper leaves Item null.
        /// </summary>
        public ECTMaterial[] Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }


        /// <summary>
        /// Built once for ECTMaterials and cached. It also covers the nested ECTMaterial graph, so
        /// a single instance handles the whole collection.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if ((sSerializer == null))
                {
                    sSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ECTMaterials));
                }
                return sSerializer;
            }
        }

        /// <summary>
        /// Serializes current ECTMaterials object into an XML document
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
                // The stream is rewound because the serializer leaves its position at the end.
                // Without this, the returned string would be empty.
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
        /// Deserializes workflow markup into an ECTMaterials object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output ECTMaterials object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, ref ECTMaterials obj, ref System.Exception exception)
        {
            // Outputs are cleared up front, so on return obj is null after a failure and exception
            // is null after a success.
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

        public static bool Deserialize(string xml, ref ECTMaterials obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, ref obj, ref exception);
        }

        public static ECTMaterials Deserialize(string xml)
        {
            System.IO.StringReader stringReader = null;
            try
            {
                // No exception is caught here. A null xml or unparseable content propagates to the
                // caller or to the bool overloads.
                stringReader = new StringReader(xml);
                return ((ECTMaterials)(Serializer.Deserialize(XmlReader.Create(stringReader))));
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
        /// Serializes current ECTMaterials object into file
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
                // The whole collection is serialized into memory before the file is opened, so a
                // serialization error leaves an existing file intact.
                string xml = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                // CreateText overwrites any file already at fileName. WriteLine then writes the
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
        /// load and deserializes ECTMaterials object from file
        /// </summary>
        /// <param name="fileName">Full path of xml file to dserialize</param>
        /// <param name="obj">Output ECTMaterials object</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can load the file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, ref ECTMaterials obj, ref System.Exception exception)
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

        public static bool LoadFromFile(string fileName, ref ECTMaterials obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, ref obj, ref exception);
        }

        public static ECTMaterials LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                // Opening requires an existing file. Otherwise the constructor throws before any
                // reading starts.
                file = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                // Closing the reader and stream before Deserialize releases the file while the XML
                // is being parsed.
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
        /// Creates a new ECTMaterials object, having the same characteristics as the current ECTMaterials object.
        /// </summary>
        /// <returns>A duplicate of current ECTMaterials object</returns>
        public virtual ECTMaterials Clone()
        {
            // The copy is shallow and points at the same ECTMaterial array. Setting clone.Item[0]
            // therefore replaces the first material in the original as well, while assigning a new
            // array to clone.Item does not.
            return ((ECTMaterials)(this.MemberwiseClone()));
        }

        /// <summary>
        /// Backing field for Item. It is null on a new instance, since no constructor initialises
        /// it.
        /// </summary>
        private ECTMaterial[] itemField;

        /// <summary>
        /// Shared serializer cache for all ECTMaterials instances, filled on the first access to
        /// Serializer.
        /// </summary>
        private static XmlSerializer sSerializer;
    }
}
