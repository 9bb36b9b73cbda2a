/*
 * Wraps an array of ECTConstructionRes objects as one COM-visible XML document, so the whole
 * collection is saved and loaded at once. The shared XmlSerializer also covers the array's element
 * type, so each ECTConstructionRes and its nested Addons are written inside the single root
 * element. The string and file paths mirror those of the element class: files are read to text and
 * passed to Deserialize, and saves go through Serialize. The overloads that return bool replace
 * thrown exceptions with a false result and a ref exception.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Xml;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Xml.Schema;
using System.Diagnostics.Contracts;

namespace TORRODOR.BelriVan
{
    /// <summary>
    /// Because of ClassInterfaceType.None, only _ECTConstructionsRes is visible to COM, and its
    /// Guid equals ClassId.
    /// </summary>
    [Serializable]
    [ComClass(ECTConstructionsRes.ClassId, ECTConstructionsRes.InterfaceId, ECTConstructionsRes.EventsId)]
    [Guid("EA106FB5-01AA-41E5-899D-C4F20EA10E96")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ECTConstructionsRes : ECTConstructionsRes._ECTConstructionsRes
    {
        public const string ClassId = "EA106FB5-01AA-41E5-899D-C4F20EA10E96";

        public const string InterfaceId = "91660FE0-5496-4CDF-9067-74DBDB10EF82";

        public const string EventsId = "A8807EDC-71D0-4F47-B042-3DBC7E84AD71";

        /// <summary>
        /// Null until it is set or loaded. A null array produces no Item element in the XML.
        /// </summary>
        private ECTConstructionRes[] itemField;

        private static XmlSerializer sSerializer;

        /// <summary>
        /// With no XML attributes, the array is written as an Item wrapper with one
        /// ECTConstructionRes child per entry. For example, two entries give
        /// &lt;Item&gt;&lt;ECTConstructionRes&gt;…&lt;/ECTConstructionRes&gt;&lt;ECTConstructionRes&gt;…&lt;/ECTConstructionRes&gt;&lt;/Item&gt;,
        /// and reading builds a new array with one slot per child.
        /// </summary>
        public ECTConstructionRes[] Item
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
        /// Built once, on first use, for the whole type graph: this type, ECTConstructionRes and
        /// what it contains. If any type in that graph cannot be handled by XmlSerializer, this
        /// throws.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (sSerializer == null)
                    sSerializer = new XmlSerializer(typeof(ECTConstructionsRes));
                return sSerializer;
            }
        }

        public virtual string Serialize()
        {
            MemoryStream memoryStream = null;
            string result;
            StreamReader streamReader = null;
            try
            {
                memoryStream = new MemoryStream();
                Serializer.Serialize((Stream)memoryStream, this);
                // Rewinds so that ReadToEnd starts at the first byte written instead of at the
                // end.
                memoryStream.Seek(0L, SeekOrigin.Begin);
                streamReader = new StreamReader((Stream)memoryStream);
                result = streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Dispose();
                }
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// obj and exception are reset first, so a false return always comes with obj null and the
        /// exception that stopped parsing.
        /// </summary>
        public static bool Deserialize(string xml, ref ECTConstructionsRes obj, ref Exception exception)
        {
            exception = null;
            obj = null;
            bool result;
            try
            {
                obj = ECTConstructionsRes.Deserialize(xml);
                result = true;
            }
            catch (Exception ex)
            {
                // Sets and then clears the Visual Basic Err state, so the caught exception is
                // reported only through the ref parameter.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                exception = ex2;
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        public static bool Deserialize(string xml, ref ECTConstructionsRes obj)
        {
            Exception ex = null;
            return ECTConstructionsRes.Deserialize(xml, ref obj, ref ex);
        }

        /// <summary>
        /// Throws directly; the overloads that return bool are the non-throwing route.
        /// </summary>
        public static ECTConstructionsRes Deserialize(string xml)
        {
            StringReader stringReader = null;
            ECTConstructionsRes result;
            try
            {
                stringReader = new StringReader(xml);
                result = (ECTConstructionsRes)Serializer.Deserialize(XmlReader.Create((TextReader)stringReader));
            }
            finally
            {
                if (stringReader != null)
                {
                    stringReader.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Calls the virtual one-argument overload, so both save paths follow any override.
        /// </summary>
        public virtual bool SaveToFile(string fileName, ref Exception exception)
        {
            exception = null;
            bool result;
            try
            {
                SaveToFile(fileName);
                result = true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                exception = ex2;
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xml = Serialize();
                FileInfo fileInfo = new FileInfo(fileName);
                // Overwrites the target file with UTF-8 text, and the whole collection goes into
                // that one file.
                streamWriter = fileInfo.CreateText();
                streamWriter.WriteLine(xml);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Dispose();
                }
            }
        }

        public static bool LoadFromFile(string fileName, ref ECTConstructionsRes obj, ref Exception exception)
        {
            exception = null;
            obj = null;
            bool result;
            try
            {
                obj = ECTConstructionsRes.LoadFromFile(fileName);
                result = true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                exception = ex2;
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        public static bool LoadFromFile(string fileName, ref ECTConstructionsRes obj)
        {
            Exception ex = null;
            return ECTConstructionsRes.LoadFromFile(fileName, ref obj, ref ex);
        }

        /// <summary>
        /// Reads the entire file into memory before parsing, so a large collection is held as text
        /// and as objects at the same time.
        /// </summary>
        public static ECTConstructionsRes LoadFromFile(string fileName)
        {
            FileStream fileStream = null;
            ECTConstructionsRes result;
            StreamReader streamReader = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                streamReader = new StreamReader((Stream)fileStream);
                string xml = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
                result = ECTConstructionsRes.Deserialize(xml);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
                if (streamReader != null)
                {
                    streamReader.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Makes a shallow copy, so the clone gets the same array instance. Replacing clone.Item[0]
        /// also replaces it in the original, while assigning a new array to clone.Item does not.
        /// </summary>
        public virtual ECTConstructionsRes Clone()
        {
            return (ECTConstructionsRes)MemberwiseClone();
        }

        /// <summary>
        /// Item is DispId 1 and the methods take 2 to 5. COM clients reach the array only through
        /// the Item property.
        /// </summary>
        [Guid("91660FE0-5496-4CDF-9067-74DBDB10EF82")]
        [ComVisible(true)]
        public interface _ECTConstructionsRes
        {
            [DispId(1)]
            ECTConstructionRes[] Item
            {
                [DispId(1)]
                get;
                [DispId(1)]
                set;
            }

            [DispId(2)]
            string Serialize();

            [DispId(3)]
            bool SaveToFile(string fileName, ref Exception exception);

            [DispId(4)]
            void SaveToFile(string fileName);

            [DispId(5)]
            ECTConstructionsRes Clone();
        }
    }
}
