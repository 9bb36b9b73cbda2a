/*
 * Gives the acoustic add-on type XML round-tripping and a COM-visible surface. Serialize turns the
 * instance into an XML string through one lazily built XmlSerializer that all instances share.
 * SaveToFile writes that string to disk, and the static LoadFromFile reads a file's text and
 * passes it to Deserialize. Each throwing operation has a bool-returning overload that catches any
 * exception, hands it back through a ref parameter and clears its outputs first. The class
 * declares no data members, so its XML is a root element with no children, and Clone returns a
 * fresh empty instance.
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
    /// ClassInterfaceType.None stops an automatic class interface from being generated, so COM
    /// clients see only the nested dispatch interface. The three IDs in ComClass line up with the
    /// constants below.
    /// </summary>
    [SerializableAttribute()]
    [ComClass("986D5B4D-EA9A-46D7-9E20-2FAC0BF0BA69", "18F71CC9-0EE7-46F4-9D06-20F3E7374EA4", "9B389096-B6F6-4498-87F3-47005CD7E084")]
    [GuidAttribute("986D5B4D-EA9A-46D7-9E20-2FAC0BF0BA69")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ECTConstructionResAddonsAcustic : ECTConstructionResAddonsAcustic._ECTConstructionResAddonsAcustic
    {
        /// <summary>
        /// Mirrors the GUID strings in the attributes above. Changing only one side makes the
        /// constant and the attribute disagree.
        /// </summary>
        public const string ClassId = "986D5B4D-EA9A-46D7-9E20-2FAC0BF0BA69";
        public const string InterfaceId = "18F71CC9-0EE7-46F4-9D06-20F3E7374EA4";
        public const string EventsId = "9B389096-B6F6-4498-87F3-47005CD7E084";

        /// <summary>
        /// COM callers reach the class through this interface by DispId number, so renumbering an
        /// entry changes which member an existing ID reaches.
        /// </summary>
        [ComVisibleAttribute(true)]
        [GuidAttribute("18F71CC9-0EE7-46F4-9D06-20F3E7374EA4")]
        public interface _ECTConstructionResAddonsAcustic
        {

          [DispId(1)]
          string Serialize();

          [DispId(2)]
          bool SaveToFile(string fileName, ref Exception exception);

          [DispId(3)]
          void SaveToFile(string fileName);

          [DispId(4)]
          ECTConstructionResAddonsAcustic Clone();

        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, because it creates the object
        /// through it before reading the XML.
        /// </summary>
        public ECTConstructionResAddonsAcustic()
        {
        }

        /// <summary>
        /// The XmlSerializer is built on first access and then reused from the static field, so the
        /// type's serializer is constructed once rather than on every Serialize or Deserialize
        /// call.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if ((sSerializer == null))
                {
                    sSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ECTConstructionResAddonsAcustic));
                }
                return sSerializer;
            }
        }

        /// <summary>
        /// Serializes current ECTConstructionResAddonsAcustic object into an XML document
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
                // Writing leaves the stream position at the end. Without this rewind, ReadToEnd
                // would return an empty string.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                // StreamReader decodes the bytes as UTF-8 unless a byte-order mark says otherwise.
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
        /// Deserializes workflow markup into an ECTConstructionResAddonsAcustic object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output ECTConstructionResAddonsAcustic object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, ref ECTConstructionResAddonsAcustic obj, ref System.Exception exception)
        {
            // Both outputs are reset before the attempt. A success leaves exception null, and a
            // failure leaves obj null, so nothing from an earlier call survives.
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
        /// Works like the three-argument overload but drops the caught exception, leaving only the
        /// true/false result.
        /// </summary>
        public static bool Deserialize(string xml, ref ECTConstructionResAddonsAcustic obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, ref obj, ref exception);
        }

        public static ECTConstructionResAddonsAcustic Deserialize(string xml)
        {
            System.IO.StringReader stringReader = null;
            try
            {
                // A null xml makes StringReader throw ArgumentNullException. Malformed XML, or a
                // root element other than this type's, makes Serializer.Deserialize throw
                // InvalidOperationException. Both propagate to the bool overloads, which catch
                // them.
                stringReader = new StringReader(xml);
                return ((ECTConstructionResAddonsAcustic)(Serializer.Deserialize(XmlReader.Create(stringReader))));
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
        /// Serializes current ECTConstructionResAddonsAcustic object into file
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
                // The XML is built before the file is touched, so a serialization error leaves any
                // existing file as it was.
                string xml = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                // CreateText creates the file, or truncates an existing one, and writes UTF-8.
                // WriteLine adds a line break after the XML.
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
        /// load and deserializes ECTConstructionResAddonsAcustic object from file
        /// </summary>
        /// <param name="fileName">Full path of xml file to dserialize</param>
        /// <param name="obj">Output ECTConstructionResAddonsAcustic object</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can load the file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, ref ECTConstructionResAddonsAcustic obj, ref System.Exception exception)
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

        public static bool LoadFromFile(string fileName, ref ECTConstructionResAddonsAcustic obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, ref obj, ref exception);
        }

        public static ECTConstructionResAddonsAcustic LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                // FileMode.Open requires the file to exist. A missing path throws
                // FileNotFoundException, which the bool overloads report as false.
                file = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                // Both streams are closed before parsing, so the file is released before
                // Deserialize runs.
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
        /// Creates a new ECTConstructionResAddonsAcustic object, having the same characteristics as the current ECTConstructionResAddonsAcustic object.
        /// </summary>
        /// <returns>A duplicate of current ECTConstructionResAddonsAcustic object</returns>
        public virtual ECTConstructionResAddonsAcustic Clone()
        {
            // MemberwiseClone copies fields shallowly. With no instance fields here, the result is
            // just a new object of the same runtime type.
            return ((ECTConstructionResAddonsAcustic)(this.MemberwiseClone()));
        }

        private static XmlSerializer sSerializer;
    }
}
