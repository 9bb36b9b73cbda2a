/*
 * Keeps a group of float values and one bool flag in a COM-visible class that round-trips through
 * XML text and XML files. Each property only stores and returns its field, and no value is
 * computed or checked against another, so keeping them consistent is the caller's job. One lazily
 * built XmlSerializer serves both directions: SaveToFile serializes and then writes, and
 * LoadFromFile reads and then calls the string Deserialize. The overloads that return bool catch
 * failures and return the exception through a ref parameter.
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
    /// ComClass gets all three identities from the constants below, and the Guid repeats ClassId.
    /// ClassInterfaceType.None means COM clients reach the object only through
    /// _ECTConstructionAddonsPhysics.
    /// </summary>
    [Serializable]
    [ComClass(ECTConstructionAddonsPhysics.ClassId, ECTConstructionAddonsPhysics.InterfaceId, ECTConstructionAddonsPhysics.EventsId)]
    [Guid("B67C95BE-1676-4FEA-B156-DCA03FEA3E80")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ECTConstructionAddonsPhysics : ECTConstructionAddonsPhysics._ECTConstructionAddonsPhysics
    {
        public const string ClassId = "B67C95BE-1676-4FEA-B156-DCA03FEA3E80";

        public const string InterfaceId = "D62EB522-E5E7-40BC-922F-5D0B07B884A6";

        public const string EventsId = "DE757BCB-ED32-4666-A228-E34F55C0035C";

        /// <summary>
        /// These fields are value types, so a new instance starts with every float at 0 and the
        /// flag false. Those zeros are written to XML like any other value.
        /// </summary>
        private float uField;

        private float thicknessField;

        private float rS_iField;

        private float rS_eField;

        private bool calcUWertENISO6946R_uIncludeIntoCalcField;

        private float calcUWertENISO6946R_uField;

        private float rField;

        private static XmlSerializer sSerializer;

        /// <summary>
        /// Property names become XML element names exactly as written, including the lower-case u
        /// and thickness. Matching is case-sensitive, so a file containing &lt;U&gt; is ignored for
        /// this property and u stays 0.
        /// </summary>
        public float u
        {
            get
            {
                return this.uField;
            }

            set
            {
                this.uField = value;
            }
        }

        public float thickness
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

        public float RS_i
        {
            get
            {
                return this.rS_iField;
            }

            set
            {
                this.rS_iField = value;
            }
        }

        public float RS_e
        {
            get
            {
                return this.rS_eField;
            }

            set
            {
                this.rS_eField = value;
            }
        }

        /// <summary>
        /// A bool is always serialized, as true or false. When reading, only true, false, 1 and 0
        /// are accepted, and any other text makes the load throw.
        /// </summary>
        public bool CalcUWertENISO6946R_uIncludeIntoCalc
        {
            get
            {
                return this.calcUWertENISO6946R_uIncludeIntoCalcField;
            }

            set
            {
                this.calcUWertENISO6946R_uIncludeIntoCalcField = value;
            }
        }

        public float CalcUWertENISO6946R_u
        {
            get
            {
                return this.calcUWertENISO6946R_uField;
            }

            set
            {
                this.calcUWertENISO6946R_uField = value;
            }
        }

        /// <summary>
        /// Stored separately from the other values: setting u or thickness never changes R, and
        /// setting R never changes them.
        /// </summary>
        public float R
        {
            get
            {
                return this.rField;
            }

            set
            {
                this.rField = value;
            }
        }

        /// <summary>
        /// Created on the first call and reused afterwards, because building an XmlSerializer
        /// generates serialization code.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (sSerializer == null)
                    sSerializer = new XmlSerializer(typeof(ECTConstructionAddonsPhysics));
                return sSerializer;
            }
        }

        /// <summary>
        /// Produces the XML as a string with an ECTConstructionAddonsPhysics root and one element
        /// per property. Floats use culture-independent formatting, so thickness = 0.2 is written
        /// as 0.2 whatever the machine's locale.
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
                // Moves back to the start of the stream, because the serializer leaves the
                // position at the end where ReadToEnd would find nothing.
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
        /// obj and exception are cleared first, so a false return always leaves obj null and the
        /// cause in exception.
        /// </summary>
        public static bool Deserialize(string xml, ref ECTConstructionAddonsPhysics obj, ref Exception exception)
        {
            exception = null;
            obj = null;
            bool result;
            try
            {
                obj = ECTConstructionAddonsPhysics.Deserialize(xml);
                result = true;
            }
            catch (Exception ex)
            {
                // Sets and then clears the Visual Basic Err state, so a caught failure leaves no
                // Err value behind.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                exception = ex2;
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        public static bool Deserialize(string xml, ref ECTConstructionAddonsPhysics obj)
        {
            Exception ex = null;
            return ECTConstructionAddonsPhysics.Deserialize(xml, ref obj, ref ex);
        }

        /// <summary>
        /// Throws on failure. XmlSerializer raises InvalidOperationException when the root element
        /// or a value does not fit this type.
        /// </summary>
        public static ECTConstructionAddonsPhysics Deserialize(string xml)
        {
            StringReader stringReader = null;
            ECTConstructionAddonsPhysics result;
            try
            {
                stringReader = new StringReader(xml);
                result = (ECTConstructionAddonsPhysics)Serializer.Deserialize(XmlReader.Create((TextReader)stringReader));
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

        /// <summary>
        /// Serialize runs before the file is opened, so an error while serializing is thrown before
        /// an existing file is truncated.
        /// </summary>
        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xml = Serialize();
                FileInfo fileInfo = new FileInfo(fileName);
                // Overwrites any existing file. WriteLine adds a line break after the XML, which
                // loading ignores.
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

        /// <summary>
        /// Works like the Deserialize wrapper: obj starts null, and a missing file, a read error or
        /// bad XML all end as false with the exception returned.
        /// </summary>
        public static bool LoadFromFile(string fileName, ref ECTConstructionAddonsPhysics obj, ref Exception exception)
        {
            exception = null;
            obj = null;
            bool result;
            try
            {
                obj = ECTConstructionAddonsPhysics.LoadFromFile(fileName);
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

        public static bool LoadFromFile(string fileName, ref ECTConstructionAddonsPhysics obj)
        {
            Exception ex = null;
            return ECTConstructionAddonsPhysics.LoadFromFile(fileName, ref obj, ref ex);
        }

        /// <summary>
        /// Opens the file read-only and requires it to exist. The streams are closed once the text
        /// is read, and the Dispose calls in finally repeat that without error.
        /// </summary>
        public static ECTConstructionAddonsPhysics LoadFromFile(string fileName)
        {
            FileStream fileStream = null;
            ECTConstructionAddonsPhysics result;
            StreamReader streamReader = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                streamReader = new StreamReader((Stream)fileStream);
                string xml = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
                result = ECTConstructionAddonsPhysics.Deserialize(xml);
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
        /// Makes a shallow copy, but every field is a value type, so the clone shares nothing with
        /// the original.
        /// </summary>
        public virtual ECTConstructionAddonsPhysics Clone()
        {
            return (ECTConstructionAddonsPhysics)MemberwiseClone();
        }

        /// <summary>
        /// Each property shares one DispId with its accessors, numbered 1 to 7 in declaration
        /// order, and the methods follow as 8 to 11. Late-bound COM callers bind to these numbers,
        /// so existing numbers must not change.
        /// </summary>
        [ComVisible(true)]
        [Guid("D62EB522-E5E7-40BC-922F-5D0B07B884A6")]
        public interface _ECTConstructionAddonsPhysics
        {
            [DispId(1)]
            float u
            {
                [DispId(1)]
                get;
                [DispId(1)]
                set;
            }

            [DispId(2)]
            float thickness
            {
                [DispId(2)]
                get;
                [DispId(2)]
                set;
            }

            [DispId(3)]
            float RS_i
            {
                [DispId(3)]
                get;
                [DispId(3)]
                set;
            }

            [DispId(4)]
            float RS_e
            {
                [DispId(4)]
                get;
                [DispId(4)]
                set;
            }

            [DispId(5)]
            bool CalcUWertENISO6946R_uIncludeIntoCalc
            {
                [DispId(5)]
                get;
                [DispId(5)]
                set;
            }

            [DispId(6)]
            float CalcUWertENISO6946R_u
            {
                [DispId(6)]
                get;
                [DispId(6)]
                set;
            }

            [DispId(7)]
            float R
            {
                [DispId(7)]
                get;
                [DispId(7)]
                set;
            }

            [DispId(8)]
            string Serialize();

            [DispId(9)]
            bool SaveToFile(string fileName, ref Exception exception);

            [DispId(10)]
            void SaveToFile(string fileName);

            [DispId(11)]
            ECTConstructionAddonsPhysics Clone();
        }
    }
}
