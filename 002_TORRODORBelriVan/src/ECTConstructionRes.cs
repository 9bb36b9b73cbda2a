/*
 * Holds one nested Addons object and round-trips it through XML text and files under an
 * ECTConstructionRes root element, exposed to COM through its explicit interface. The shared
 * XmlSerializer is built for this type and, through it, for the Addons type, so everything
 * reachable from Addons is written and read in one pass. The load and save paths mirror each
 * other: file text goes through the string Deserialize, and SaveToFile goes through Serialize.
 * Methods that return bool report failure through a ref exception instead of throwing.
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
    /// With ClassInterfaceType.None, COM sees only _ECTConstructionRes, whose identities come from
    /// the constants below.
    /// </summary>
    [Serializable]
    [ComClass(ECTConstructionRes.ClassId, ECTConstructionRes.InterfaceId, ECTConstructionRes.EventsId)]
    [Guid("B69580F9-FF0B-431C-B51B-637F750E45CB")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ECTConstructionRes : ECTConstructionRes._ECTConstructionRes
    {
        public const string ClassId = "B69580F9-FF0B-431C-B51B-637F750E45CB";

        public const string InterfaceId = "4CB831B3-FC02-46E1-B6B5-0B02E5004AB3";

        public const string EventsId = "73685D6C-262B-42B1-A5B6-C8DB6B6A058F";

        /// <summary>
        /// Null until it is set or loaded. A null Addons is left out of the XML, and a file with no
        /// Addons element loads with Addons null.
        /// </summary>
        private ECTConstructionResAddons addonsField;

        private static XmlSerializer sSerializer;

        public ECTConstructionResAddons Addons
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
        /// Constructing this serializer also inspects ECTConstructionResAddons. If that type cannot
        /// be XML-serialized, the first use throws InvalidOperationException here, and every later
        /// serialize or load fails the same way.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (sSerializer == null)
                    sSerializer = new XmlSerializer(typeof(ECTConstructionRes));
                return sSerializer;
            }
        }

        /// <summary>
        /// The nested Addons object is written as an Addons element inside the root, in the same
        /// string.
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
                // The stream must be rewound before reading back, otherwise the result would be an
                // empty string.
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
        /// obj and exception are cleared first, so after a false return obj is null and exception
        /// holds what was thrown.
        /// </summary>
        public static bool Deserialize(string xml, ref ECTConstructionRes obj, ref Exception exception)
        {
            exception = null;
            obj = null;
            bool result;
            try
            {
                obj = ECTConstructionRes.Deserialize(xml);
                result = true;
            }
            catch (Exception ex)
            {
                // Records the failure in the Visual Basic Err object and then clears it, leaving
                // Err empty when the method returns.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                exception = ex2;
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        public static bool Deserialize(string xml, ref ECTConstructionRes obj)
        {
            Exception ex = null;
            return ECTConstructionRes.Deserialize(xml, ref obj, ref ex);
        }

        /// <summary>
        /// Parses the whole string in one call, and any error reaches the caller as an exception.
        /// </summary>
        public static ECTConstructionRes Deserialize(string xml)
        {
            StringReader stringReader = null;
            ECTConstructionRes result;
            try
            {
                stringReader = new StringReader(xml);
                result = (ECTConstructionRes)Serializer.Deserialize(XmlReader.Create((TextReader)stringReader));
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
        /// Calls the virtual SaveToFile(string), so an override there applies here too.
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
                // Serialize runs before CreateText, so a failure while serializing leaves an
                // existing file untouched.
                string xml = Serialize();
                FileInfo fileInfo = new FileInfo(fileName);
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

        public static bool LoadFromFile(string fileName, ref ECTConstructionRes obj, ref Exception exception)
        {
            exception = null;
            obj = null;
            bool result;
            try
            {
                obj = ECTConstructionRes.LoadFromFile(fileName);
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

        public static bool LoadFromFile(string fileName, ref ECTConstructionRes obj)
        {
            Exception ex = null;
            return ECTConstructionRes.LoadFromFile(fileName, ref obj, ref ex);
        }

        /// <summary>
        /// The file must exist. It is read whole and closed before parsing starts.
        /// </summary>
        public static ECTConstructionRes LoadFromFile(string fileName)
        {
            FileStream fileStream = null;
            ECTConstructionRes result;
            StreamReader streamReader = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                streamReader = new StreamReader((Stream)fileStream);
                string xml = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
                result = ECTConstructionRes.Deserialize(xml);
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
        /// Makes a shallow copy, so the clone and the original share one Addons object. Changing a
        /// property of clone.Addons also changes it for the original, but assigning a new Addons to
        /// the clone does not.
        /// </summary>
        public virtual ECTConstructionRes Clone()
        {
            return (ECTConstructionRes)MemberwiseClone();
        }

        /// <summary>
        /// DispId 1 is Addons with both of its accessors. Serialize, the two SaveToFile overloads
        /// and Clone follow as 2 to 5, and late-bound callers depend on those numbers staying
        /// fixed.
        /// </summary>
        [Guid("4CB831B3-FC02-46E1-B6B5-0B02E5004AB3")]
        [ComVisible(true)]
        public interface _ECTConstructionRes
        {
            [DispId(1)]
            ECTConstructionResAddons Addons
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
            ECTConstructionRes Clone();
        }
    }
}
