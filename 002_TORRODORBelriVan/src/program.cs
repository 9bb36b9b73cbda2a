//Definition of ECTConstruction
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Threading;

namespace TORRODOR.BelriVan 
{
	/// <summary>
	/// Holds a construction's detail data: its layer array, physics and acoustic objects, an input
	/// type and a flag. ECTConstruction.RenderPicture reads InputType to choose between a single
	/// quad drawn with Physics.thickness and the Layers array. The class has XML and file
	/// persistence that mirrors ECTConstruction's, with its own cached serializer whose root is
	/// this type.
	/// </summary>
	[System.Serializable()][System.Runtime.InteropServices.Guid("1CBB2A5D-4D94-4F99-B998-C428C7CB2622")][System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)][Microsoft.VisualBasic.ComClass("1CBB2A5D-4D94-4F99-B998-C428C7CB2622", "62827133-0665-46DF-8F60-191FC8C6A29C", "6BABF670-D10C-48E4-BE94-72AE4FDE5289")]public class ECTConstructionAddons : ECTConstructionAddons._ECTConstructionAddons
	{
		
			#region das COM-Objekt
			/// <summary>
			/// Must match the literals repeated in the ComClass and Guid attributes on the class.
			/// </summary>
			public const string ClassId = "1CBB2A5D-4D94-4F99-B998-C428C7CB2622";
			public const string InterfaceId = "62827133-0665-46DF-8F60-191FC8C6A29C";
			public const string EventsId = "6BABF670-D10C-48E4-BE94-72AE4FDE5289";
			#endregion das COM-Objekt

		/// <summary>
		/// Null until AddLayer or loaded XML fills it, which is why RenderPicture checks it before
		/// iterating. In XML each entry is an unqualified Item element inside an unqualified Layers
		/// element.
		/// </summary>
		private ECTConstructionAddonsLayer[] layersField;
		private ECTConstructionAddonsPhysics physicsField;
		private ECTConstructionAddonsAcustic acusticField;
		private ENUMConstructionInputType inputTypeField;
		/// <summary>
		/// Only stored and serialized here; no method of this class reads it.
		/// </summary>
		private bool weaklyVentilatedAirLayerConfinementDoneField;

		//-------------------------------------
		//Attributes
		//-------------------------------------
		
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ECTConstructionAddonsLayer[] Layers
		{
            get
            {
                return this.layersField;
            }
            set
            {
                this.layersField = value;
            }
		}

        public ECTConstructionAddonsPhysics Physics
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

        public ECTConstructionAddonsAcustic Acustic
		{
			get
			{
				return this.acusticField;
			}
			set
			{
				this.acusticField = value;
			}
		}

        /// <summary>
        /// Defaults to the enum's zero value; UWERT makes RenderPicture draw a single quad and
        /// ignore Layers.
        /// </summary>
        public ENUMConstructionInputType InputType
		{
			get
			{
				return this.inputTypeField;
			}
			set
			{
				this.inputTypeField = value;
			}
		}

        public bool WeaklyVentilatedAirLayerConfinementDone
        {
            get
            {
                return this.weaklyVentilatedAirLayerConfinementDoneField;
            }
            set
            {
                this.weaklyVentilatedAirLayerConfinementDoneField = value;

            }
        }

		//-------------------------------------
		//Constructor
		//-------------------------------------
		public ECTConstructionAddons()
		{
            // Acustic and Physics start non-null so reading Physics.thickness on a new object does
            // not hit null; Layers is left null.
            this.Acustic = new ECTConstructionAddonsAcustic();
            this.Physics = new ECTConstructionAddonsPhysics();
		}

		//-------------------------------------
		//Methods
		//-------------------------------------
		public void AddLayer(ECTConstructionAddonsLayer pLayer)
		{
			// A property cannot be passed by ref, so the array goes through a local that
			// Tools.AddToCollection receives by ref, and the local's final reference is stored
			// back. While Layers is null the helper receives null.
			ECTConstructionAddonsLayer[] Layers = this.Layers;
            Tools.AddToCollection(ref Layers, pLayer);
			this.Layers = Layers;
		}



		/// <summary>
		/// Separate from ECTConstruction's cached serializer because the root type differs; it is
		/// created on first use and kept in sSerializer.
		/// </summary>
		private static System.Xml.Serialization.XmlSerializer Serializer
		{
			get
			{
				if ((sSerializer == null))
				{
					sSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ECTConstructionAddons));
				}
				return sSerializer;
			}
		}
		
		/// <summary>
		/// Rewinds the MemoryStream before reading for the same reason as
		/// ECTConstruction.Serialize; an exception propagates after both objects are disposed.
		/// </summary>
		public virtual string Serialize()
		{
			System.IO.MemoryStream memoryStream = null;
			System.IO.StreamReader reader = null;
			string result;
			try
			{
				memoryStream = new System.IO.MemoryStream();
				Serializer.Serialize(memoryStream, this);
				memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
				reader = new System.IO.StreamReader(memoryStream);
				result = reader.ReadToEnd();
			}
			finally
			{
				if ((reader != null))
				{
					reader.Dispose();
				}
				if ((memoryStream != null))
				{
					memoryStream.Dispose();
				}
			}
			return result;
		}
		
		/// <summary>
		/// Clears obj and exception first, then turns any exception from Deserialize into a false
		/// result with the exception in the ref parameter.
		/// </summary>
		public static bool Deserialize(string xml, ref ECTConstructionAddons obj, ref System.Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				obj = Deserialize(xml);
				return true;
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				System.Exception ex2 = ex;
				exception = ex2;
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				return false;
			}
		}
		
		public static bool Deserialize(string xml, ref ECTConstructionAddons obj)
		{
			System.Exception exception = null;
			return Deserialize(xml, ref obj, ref exception);
		}
		
		/// <summary>
		/// Expects an ECTConstructionAddons root element, so XML produced by
		/// ECTConstruction.Serialize has a different root and fails here. Properties absent from
		/// the XML keep the values the constructor set.
		/// </summary>
		public static ECTConstructionAddons Deserialize(string xml)
		{
			ECTConstructionAddons result;
			System.IO.StringReader stringReader = null;
			try
			{
				stringReader = new System.IO.StringReader(xml);
				result = ((ECTConstructionAddons)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
			}
			finally
			{
				if ((stringReader != null))
				{
					stringReader.Dispose();
				}
			}
			return result;
		}
		
		public virtual bool SaveToFile(string fileName, ref System.Exception exception)
		{
			exception = null;
			try
			{
				SaveToFile(fileName);
				return true;
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				System.Exception ex2 = ex;
				exception = ex2;
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				return false;
			}
		}
		
		/// <summary>
		/// Overwrites an existing file; the XML is produced before the file is opened, so a
		/// serialization error leaves the file as it was.
		/// </summary>
		public virtual void SaveToFile(string fileName)
		{
			System.IO.StreamWriter streamWriter = null;
			try
			{
				string xmlString = Serialize();
				System.IO.FileInfo oFileInfo = new System.IO.FileInfo(fileName);
				streamWriter = oFileInfo.CreateText();
				streamWriter.WriteLine(xmlString);
				streamWriter.Close();
			}
			finally
			{
				if ((streamWriter != null))
				{
					streamWriter.Dispose();
				}
			}
		}
		
		/// <summary>
		/// obj is set to null before loading, so the caller's variable holds either the new object
		/// or null.
		/// </summary>
		public static bool LoadFromFile(string fileName, ref ECTConstructionAddons obj, ref System.Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				obj = LoadFromFile(fileName);
				return true;
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				System.Exception ex2 = ex;
				exception = ex2;
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				return false;
			}
		}
		
		public static bool LoadFromFile(string fileName, ref ECTConstructionAddons obj)
		{
			System.Exception exception = null;
			return LoadFromFile(fileName, ref obj, ref exception);
		}
		
		/// <summary>
		/// Requires an existing file; it is read completely and both handles are closed before
		/// parsing.
		/// </summary>
		public static ECTConstructionAddons LoadFromFile(string fileName)
		{
			System.IO.FileStream file = null;
			ECTConstructionAddons result;
			System.IO.StreamReader sr = null;
			try
			{
				file = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read);
				sr = new System.IO.StreamReader(file);
				string xmlString = sr.ReadToEnd();
				sr.Close();
				file.Close();
				result = Deserialize(xmlString);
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
			return result;
		}
		
		/// <summary>
		/// Shallow copy: the clone refers to the same Layers array, Physics and Acustic objects as
		/// the original, so changes made to a shared layer object show through both.
		/// </summary>
		public virtual ECTConstructionAddons Clone()
		{
			return ((ECTConstructionAddons)(this.MemberwiseClone()));
		}
		
		/// <summary>
		/// Filled lazily by Serializer; static, so one instance serves every object of this class.
		/// </summary>
		private static System.Xml.Serialization.XmlSerializer sSerializer;

        /// <summary>
        /// Declares the members COM clients see, with DispIds 1 to 10; the XML attributes on Layers
        /// repeat those on the class property.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        [System.Runtime.InteropServices.GuidAttribute("62827133-0665-46DF-8F60-191FC8C6A29C")]
        public interface _ECTConstructionAddons
		{
			[System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Xml.Serialization.XmlArrayItemAttribute("Item", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
			[System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            ECTConstructionAddonsLayer[] Layers
			{
				[System.Runtime.InteropServices.DispId(1)] get;
				[System.Runtime.InteropServices.DispId(1)] set;
			}
			
			[System.Runtime.InteropServices.DispId(2)]
            ECTConstructionAddonsPhysics Physics
			{
				[System.Runtime.InteropServices.DispId(2)] get;
				[System.Runtime.InteropServices.DispId(2)] set;
			}
			
			[System.Runtime.InteropServices.DispId(3)]
            ECTConstructionAddonsAcustic Acustic
			{
				[System.Runtime.InteropServices.DispId(3)] get;
				[System.Runtime.InteropServices.DispId(3)] set;
			}
			
			[System.Runtime.InteropServices.DispId(4)]
            ENUMConstructionInputType InputType
			{
				[System.Runtime.InteropServices.DispId(4)] get;
				[System.Runtime.InteropServices.DispId(4)] set;
			}
            
            [System.Runtime.InteropServices.DispId(5)]
            bool WeaklyVentilatedAirLayerConfinementDone
            {
                [System.Runtime.InteropServices.DispId(5)]get;
                [System.Runtime.InteropServices.DispId(5)]set;
            }
			
			/// <summary>
			/// Serialize, both SaveToFile overloads, Clone and AddLayer are exposed; the static
			/// Deserialize and LoadFromFile members are not part of this interface.
			/// </summary>
			[System.Runtime.InteropServices.DispId(6)]
			string Serialize();
			
			[System.Runtime.InteropServices.DispId(7)]
			bool SaveToFile(string fileName, ref System.Exception exception);
			
			[System.Runtime.InteropServices.DispId(8)]
			void SaveToFile(string fileName);
			
			[System.Runtime.InteropServices.DispId(9)]
			ECTConstructionAddons Clone();
			
			[System.Runtime.InteropServices.DispId(10)]
			void AddLayer(ECTConstructionAddonsLayer pLayer);
		}
	}
}
