/*
 * Stores a float and a string in a COM-visible class and converts instances to and from XML text
 * and XML files. One XmlSerializer, built on first use, is shared by every instance and every
 * static method. Saving runs Serialize and then writes the text to a file. Loading reads the file
 * text and passes it to the string Deserialize. The overloads that return bool run the same calls
 * but catch any exception and pass it back through a ref parameter instead of throwing.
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
    /// ComClass takes the three GUID constants below, and this Guid repeats ClassId.
    /// ClassInterfaceType.None stops an automatic class interface, so COM clients reach the object
    /// only through _ECTConstructionAddonsAcustic.
    /// </summary>
    [Serializable]
    [ComClass(ECTConstructionAddonsAcustic.ClassId, ECTConstructionAddonsAcustic.InterfaceId, ECTConstructionAddonsAcustic.EventsId)]
    [Guid("8FF8443B-7DE8-4F6C-A30B-F1FC2EE946A7")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ECTConstructionAddonsAcustic : ECTConstructionAddonsAcustic._ECTConstructionAddonsAcustic
    {
        public const string ClassId = "8FF8443B-7DE8-4F6C-A30B-F1FC2EE946A7";

        public const string InterfaceId = "73C5188D-429E-41BC-969F-AAA3BEF31A1E";

        public const string EventsId = "F87E3D43-838B-474B-ACB8-339276A8AB16";

        private float r_wField;

        private string r_InfoField;

        private static XmlSerializer sSerializer;

        /// <summary>
        /// With no XML attributes, XmlSerializer writes each public read/write property as an
        /// element with the property's own name. Renaming R_w or R_Info therefore changes the XML,
        /// and files written before the rename stop filling that property.
        /// </summary>
        public float R_w
        {
            get
            {
                return this.r_wField;
            }

            set
            {
                this.r_wField = value;
            }
        }

        public string R_Info
        {
            get
            {
                return this.r_InfoField;
            }

            set
            {
                this.r_InfoField = value;
            }
        }

        /// <summary>
        /// Constructing an XmlSerializer is costly, so one is created on the first call and then
        /// reused. It relies on the class's implicit public parameterless constructor.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (sSerializer == null)
                    sSerializer = new XmlSerializer(typeof(ECTConstructionAddonsAcustic));
                return sSerializer;
            }
        }

        /// <summary>
        /// Serializes into memory and reads the bytes back as a string. Floats are formatted
        /// independently of culture, so R_w = 52.5 becomes &lt;R_w&gt;52.5&lt;/R_w&gt; even on a
        /// machine that uses a decimal comma.
        /// </summary>
        public virtual string Serialize()
        {
            MemoryStream memoryStream = null;
            string result;
            StreamReader streamReader = null;
            try
            {
                memoryStream = new MemoryStream();
                Serializer.Serialize((Stream)memoryStream, this);
                // The serializer leaves the stream position at the end; without this rewind,
                // ReadToEnd would return an empty string.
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
        /// Both outputs are cleared before the attempt. A false return therefore always comes with
        /// obj null and the thrown exception in exception, and a true return leaves exception null.
        /// </summary>
        public static bool Deserialize(string xml, ref ECTConstructionAddonsAcustic obj, ref Exception exception)
        {
            exception = null;
            obj = null;
            bool result;
            try
            {
                obj = ECTConstructionAddonsAcustic.Deserialize(xml);
                result = true;
            }
            catch (Exception ex)
            {
                // Records the exception in the Visual Basic Err object and then clears it, so no
                // Err state remains once this catch ends.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                exception = ex2;
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        public static bool Deserialize(string xml, ref ECTConstructionAddonsAcustic obj)
        {
            Exception ex = null;
            return ECTConstructionAddonsAcustic.Deserialize(xml, ref obj, ref ex);
        }

        /// <summary>
        /// Throws rather than reporting: a null xml fails in the StringReader constructor, and XML
        /// that does not match this type makes XmlSerializer throw InvalidOperationException.
        /// </summary>
        public static ECTConstructionAddonsAcustic Deserialize(string xml)
        {
            StringReader stringReader = null;
            ECTConstructionAddonsAcustic result;
            try
            {
                stringReader = new StringReader(xml);
                result = (ECTConstructionAddonsAcustic)Serializer.Deserialize(XmlReader.Create((TextReader)stringReader));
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
        /// Calls the virtual one-argument SaveToFile, so an override of that method changes this
        /// wrapper too.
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
                // CreateText creates the file or overwrites an existing one and writes UTF-8. A
                // folder that does not exist makes it throw.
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

        public static bool LoadFromFile(string fileName, ref ECTConstructionAddonsAcustic obj, ref Exception exception)
        {
            exception = null;
            obj = null;
            bool result;
            try
            {
                obj = ECTConstructionAddonsAcustic.LoadFromFile(fileName);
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

        public static bool LoadFromFile(string fileName, ref ECTConstructionAddonsAcustic obj)
        {
            Exception ex = null;
            return ECTConstructionAddonsAcustic.LoadFromFile(fileName, ref obj, ref ex);
        }

        /// <summary>
        /// FileMode.Open needs an existing file, otherwise FileNotFoundException is thrown. The
        /// whole text is read and both streams are closed before parsing, so the file is released
        /// during deserialization. The newline that SaveToFile adds after the root element is
        /// whitespace and parses without error.
        /// </summary>
        public static ECTConstructionAddonsAcustic LoadFromFile(string fileName)
        {
            FileStream fileStream = null;
            ECTConstructionAddonsAcustic result;
            StreamReader streamReader = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                streamReader = new StreamReader((Stream)fileStream);
                string xml = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
                result = ECTConstructionAddonsAcustic.Deserialize(xml);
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
        /// MemberwiseClone copies both fields. The string reference is shared, but strings cannot
        /// be changed in place, so the copies stay independent.
        /// </summary>
        public virtual ECTConstructionAddonsAcustic Clone()
        {
            return (ECTConstructionAddonsAcustic)MemberwiseClone();
        }

        /// <summary>
        /// DispIds fix the numbers that late-bound COM callers dispatch on, and each accessor
        /// repeats its property's number. COM interfaces carry only instance members, so the static
        /// Deserialize and LoadFromFile overloads are reachable only from .NET.
        /// </summary>
        [Guid("73C5188D-429E-41BC-969F-AAA3BEF31A1E")]
        [ComVisible(true)]
        public interface _ECTConstructionAddonsAcustic
        {
            [DispId(1)]
            float R_w
            {
                [DispId(1)]
                get;
                [DispId(1)]
                set;
            }

            [DispId(2)]
            string R_Info
            {
                [DispId(2)]
                get;
                [DispId(2)]
                set;
            }

            [DispId(3)]
            string Serialize();

            [DispId(4)]
            bool SaveToFile(string fileName, ref Exception exception);

            [DispId(5)]
            void SaveToFile(string fileName);

            [DispId(6)]
            ECTConstructionAddonsAcustic Clone();
        }
    }
}
