/*
 * Models one building construction as a COM-visible, XML-serializable record and turns it into a
 * WPF 3D model. A new instance gets fresh dates, a generated id and an empty
 * ECTConstructionAddons, and RenderPicture reads its layer data from that Addons object. Serialize
 * produces the text that SaveToFile writes; LoadFromFile reads the text back and hands it to
 * Deserialize. All of these share one lazily built XmlSerializer. The bool overloads wrap the
 * throwing ones, returning false and handing the exception back through a ref parameter, and the
 * nested interface fixes the DispIds that COM clients bind to.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.VisualBasic;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace TORRODOR.BelriVan
{
    [ComClass(ClassId, InterfaceId, EventsId)]
    [Serializable(), Guid(ECTConstruction.ClassId)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class ECTConstruction : ECTConstruction._ECTConstruction
    {
        #region COM GUIDs
        // These  GUIDs provide the COM identity for this class 
        // and its COM interfaces. If you change them, existing 
        // clients will no longer be able to access the class.
        public const string ClassId = "88500FC8-E849-4071-AA20-7B0A4D26D420";
        public const string InterfaceId = "2E20BB63-B618-46F0-BA3F-5D0F9D67738F";
        public const string EventsId = "FDDA2C10-2944-434D-B8D1-102B943EA02F";
        #endregion
        //-------------------------------------
        //Attributes
        //-------------------------------------
        private ENUMConstructionType counstructionTypeField;
        private string constructionGroupUniqueIDField;
        private string nameField;
        private string infoField;
        private string uniqueIDField;
        private DateTime dateChangedField;
        private DateTime dateCreatedField;
        /// <summary>
        /// Set by the constructor, so a newly constructed instance has a non-null Addons, which
        /// RenderPicture dereferences without a check.
        /// </summary>
        private ECTConstructionAddons addonsField;

        /// <summary>
        /// Read by IsVerticalConstruction, which decides the texture rotation RenderPicture uses
        /// for every layer.
        /// </summary>
        public ENUMConstructionType CounstructionType
        {
            get
            {
                return this.counstructionTypeField;
            }
            set
            {
                this.counstructionTypeField = value;
            }
        }

        public string ConstructionGroupUniqueID
        {
            get
            {
                return this.constructionGroupUniqueIDField;
            }
            set
            {
                this.constructionGroupUniqueIDField = value;
            }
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

        public string Info
        {
            get
            {
                return this.infoField;
            }
            set
            {
                this.infoField = value;
            }
        }

        /// <summary>
        /// Filled by the constructor through Utilities.CreateUniqueID; loading XML replaces it with
        /// the stored value when the document contains one.
        /// </summary>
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

        /// <summary>
        /// Starts equal to DateCreated; only the constructor and this setter write it.
        /// </summary>
        public DateTime DateChanged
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

        public DateTime DateCreated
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

        public ECTConstructionAddons Addons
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

        //-------------------------------------
        //Methods
        //-------------------------------------
        #region Serializer
		private static System.Xml.Serialization.XmlSerializer sSerializer;

		/// <summary>
		/// Built on first access and cached in sSerializer, because constructing an XmlSerializer
		/// for a type is costly; every Serialize and Deserialize call of this class uses the one
		/// instance.
		/// </summary>
		private static System.Xml.Serialization.XmlSerializer Serializer
		{
			get
			{
				if ((sSerializer == null))
				{
					sSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ECTConstruction));
                }
                return sSerializer;
            }
		}

		/// <summary>
		/// The XML is written into a MemoryStream and read back as text, so the string includes the
		/// XML declaration the serializer emits for a stream.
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
				// Serializing leaves the stream position at the end; without rewinding, ReadToEnd
				// would return an empty string.
				memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
				reader = new System.IO.StreamReader(memoryStream);
				result = reader.ReadToEnd();
			}
			finally
			{
				// The reader is disposed before the stream it wraps; both disposals run even when
				// serialization throws, and that exception still propagates to the caller.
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
        
        /// <param name="xml">deserialize this xml</param>
        /// <param name="exception">if not null then exception occured</param>
        /// <returns>True deserialize success, otherwise false</returns>
        public static bool Deserialize(string xml, ref ECTConstruction obj, ref System.Exception exception)
		{
			// Both ref values are reset first, so after a failure obj is null and exception holds
			// the cause, and after success exception is null.
			exception = null;
			obj = null;
			try
			{
				obj = Deserialize(xml);
				return true;
			}
			catch (System.Exception ex)
			{
				// Records and then clears the Visual Basic runtime's Err state, so the caught
				// exception reaches the caller only through the ref parameter and the false
				// result.
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				System.Exception ex2 = ex;
				exception = ex2;
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				return false;
			}
		}
		
		/// <summary>
		/// Same as the three-argument form with the exception discarded; a false return only says
		/// that parsing failed.
		/// </summary>
		public static bool Deserialize(string xml, ref ECTConstruction obj)
		{
			System.Exception exception = null;
			return Deserialize(xml, ref obj, ref exception);
		}
		
		/// <summary>
		/// Parses through an XmlReader over the string. A null xml makes StringReader throw
		/// ArgumentNullException; malformed XML or a different root element makes the serializer
		/// throw InvalidOperationException. XmlSerializer runs the parameterless constructor first,
		/// so properties missing from the XML keep the new id, the current time and the
		/// constructor's Addons.
		/// </summary>
		public static ECTConstruction Deserialize(string xml)
		{
			ECTConstruction result;
			System.IO.StringReader stringReader = null;
			try
			{
				stringReader = new System.IO.StringReader(xml);
				result = ((ECTConstruction)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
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
        #endregion
        /// <summary>
        /// Save to xml file
        /// </summary>
        /// <param name="fileName">file to save</param>
        /// <param name="exception">null if save successfull, otherwise exception details</param>
        /// <returns>True if save successfull, otherwise false</returns>
        public virtual bool SaveToFile(string fileName, ref System.Exception exception)
		{
			// Reset first so that a true result always comes with a null exception.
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
		/// Serialize runs before the file is opened, so a serialization failure leaves any existing
		/// file untouched; FileInfo.CreateText creates the file or truncates an existing one and
		/// writes UTF-8, and WriteLine adds a line break after the XML.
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
				// Close flushes the text; the Dispose in finally covers the case where WriteLine
				// throws, and calling it after Close has no further effect.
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
        /// Load from xml file
        /// </summary>
        /// <param name="fileName">file to load</param>
        /// <param name="exception">null if load successfull, otherwise exception details</param>
        /// <returns>True if load successfull, otherwise false</returns>
		public static bool LoadFromFile(string fileName, ref ECTConstruction obj, ref System.Exception exception)
		{
			// Cleared first so a failed load never leaves an earlier object in the caller's
			// variable.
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
		
		public static bool LoadFromFile(string fileName, ref ECTConstruction obj)
		{
			System.Exception exception = null;
			return LoadFromFile(fileName, ref obj, ref exception);
		}
		
		/// <summary>
		/// FileMode.Open requires an existing file and throws FileNotFoundException otherwise. The
		/// whole file is read into memory and both handles are closed before Deserialize runs, so a
		/// parse error occurs with the file already released.
		/// </summary>
		public static ECTConstruction LoadFromFile(string fileName)
		{
			System.IO.FileStream file = null;
			ECTConstruction result;
			System.IO.StreamReader sr = null;
			try
			{
				file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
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
		/// MemberwiseClone copies fields shallowly: the clone shares the same Addons object, and
		/// with it the layers, with the original, while UniqueID and both dates are copied
		/// unchanged.
		/// </summary>
		public virtual ECTConstruction Clone()
		{
			return ((ECTConstruction)(this.MemberwiseClone()));
		}

        /// <summary>
        /// Builds one Model3DGroup holding a child model per drawn layer. With direct U-value input
        /// a single unit square is drawn with the physics thickness; otherwise layers are stacked
        /// along Z in array order. Example: thicknesses 0.2, 0.05 and 0.1 give Z offsets of 0, 0.2
        /// and 0.25. An empty or null Layers array gives an empty group. pGlobals and pBelriVan
        /// are passed on unchanged.
        /// </summary>
        public Model3D RenderPicture(BelriVanGlobals pGlobals, BelriVan pBelriVan, Hashtable pLayer_Model3DGroupMappingContainer = null) 
        {
            Model3DGroup pWobj = new Model3DGroup();

            float LayerOffsetX = 0;
            float LayerOffsetY = 0;
            float LayerOffsetZ = 0;
            // Vertical constructions get the V rotation and every other type gets H, and that one
            // rotation applies to all layers. Example: ROOF gives gGlobalTextureRotV, while a type
            // outside the six listed in IsVerticalConstruction gives gGlobalTextureRotH.
            gGlobalTexturesC.gGlobalTextureRotENUM LayerTextureRot = (IsVerticalConstruction() ? gGlobalTexturesC.gGlobalTextureRotENUM.gGlobalTextureRotV : gGlobalTexturesC.gGlobalTextureRotENUM.gGlobalTextureRotH);

            // render single material as unit
            if (Addons.InputType == ENUMConstructionInputType.UWERT)
            {
                // define quad
                ECTConstructionAddonsLayer quad = new ECTConstructionAddonsLayer();
                // A one-material layer whose polygon is the unit square, with points in the order
                // (0,0), (0,1), (1,1), (1,0); only its thickness depends on the data.
                quad.AddMaterial(new ECTConstructionAddonsLayersMaterial());
                quad.Materials[0].AddPolygonPoint(new ECTPolygonPoint { X = 0, Y = 0 });
                quad.Materials[0].AddPolygonPoint(new ECTPolygonPoint { X = 0, Y = 1 });
                quad.Materials[0].AddPolygonPoint(new ECTPolygonPoint { X = 1, Y = 1 });
                quad.Materials[0].AddPolygonPoint(new ECTPolygonPoint { X = 1, Y = 0 });

                // Comes from Addons.Physics, which the ECTConstructionAddons constructor creates,
                // so a fresh Addons has a Physics to read.
                quad.Thickness = Addons.Physics.thickness;


                // Drawn at offset zero with the fixed label as TextOverTexture; the mapping
                // container is handed on exactly as for ordinary layers.
                pWobj.Children.Add((Model3D)CreateLayerGeometryModel3D(pGlobals, pBelriVan, quad, LayerOffsetX, LayerOffsetY, LayerOffsetZ, LayerTextureRot, "Direkter U-Wert", pLayer_Model3DGroupMappingContainer));

            }
            else if (Addons.Layers != null)
            {
                // Iterates in array order, so the first element sits at Z 0 and later ones lie
                // further back; X and Y offsets stay 0 throughout.
                foreach (ECTConstructionAddonsLayer layer in Addons.Layers)
                {
                    // A layer without materials produces no model but still adds its thickness.
                    // Example: thicknesses 0.1 without materials, then 0.2 with materials, yield
                    // one child at Z 0.1.
                    if (layer.Materials != null)
                    {
                        pWobj.Children.Add((Model3D)CreateLayerGeometryModel3D(pGlobals, pBelriVan, layer, LayerOffsetX, LayerOffsetY, LayerOffsetZ, LayerTextureRot, "", pLayer_Model3DGroupMappingContainer));
                    }

                    // immer weiterzählen, also die nächste Schicht dahinter setzen
                    LayerOffsetZ = LayerOffsetZ + layer.Thickness;
                }
            }

            // With input type UWERT the group has exactly one child; otherwise it has one child
            // per layer that has materials, which may be none.
            return pWobj;
        }

        //-------------------------------------
        //Constructor
        //-------------------------------------
        public ECTConstruction()
        {
            // Creating Addons here lets RenderPicture and callers read Addons.InputType on a new
            // instance; XmlSerializer also relies on this parameterless constructor when it
            // deserializes.
            this.Addons = new ECTConstructionAddons();
            this.DateCreated = Microsoft.VisualBasic.DateAndTime.Now;
            // Both dates come from one reading of Now, so a new object has identical created and
            // changed times.
            this.DateChanged = this.DateCreated;
            this.UniqueID = Utilities.CreateUniqueID();
        }

        /// <summary>
        /// True for the three wall kinds, ROOF and the two rear-ventilated kinds, six values in
        /// all; any enum value not listed counts as horizontal.
        /// </summary>
        public bool IsVerticalConstruction()
        {
            return this.CounstructionType== ENUMConstructionType.EXTERNAL_WALL || 
                this.CounstructionType==ENUMConstructionType.EXTERNAL_WALL_TO_EARTH || 
                this.CounstructionType==ENUMConstructionType.INTERNAL_WALL || 
                this.CounstructionType==ENUMConstructionType.ROOF || 
                this.CounstructionType==ENUMConstructionType.EXTERNAL_WALL_REAR_VENTILATED || 
                this.CounstructionType== ENUMConstructionType.ROOF_REAR_VENTILATED;
        }


        #region ComVisible Interface

		/// <summary>
		/// Because the class uses ClassInterfaceType.None, COM clients reach members only through
		/// this interface, and late-bound callers use the DispIds declared here, so renumbering or
		/// reusing one breaks compiled clients.
		/// </summary>
		[ComVisible(true), Guid(InterfaceId)]
		public interface _ECTConstruction
		{
            // NOTE: Methods must be declared with DispId attribute containing
            // a numeric literal for the automation identifier. If Displd is not
            // already being used, increment the largest in the class and use
            // the next value.
            #region COM Property
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            ENUMConstructionType CounstructionType
			{
				[System.Runtime.InteropServices.DispId(1)]get; 
				[System.Runtime.InteropServices.DispId(1)]set;
			}
			[System.Runtime.InteropServices.DispIdAttribute(2)]
            string ConstructionGroupUniqueID
			{
				[System.Runtime.InteropServices.DispId(2)]get; 
				[System.Runtime.InteropServices.DispId(2)]set;
			}
			[System.Runtime.InteropServices.DispIdAttribute(3)]
            string Name
			{
				[System.Runtime.InteropServices.DispId(3)]get; 
				[System.Runtime.InteropServices.DispId(3)]set;
			}
			[System.Runtime.InteropServices.DispIdAttribute(4)]
            string Info
			{
				[System.Runtime.InteropServices.DispId(4)]get; 
				[System.Runtime.InteropServices.DispId(4)]set;
			}
			[System.Runtime.InteropServices.DispIdAttribute(5)]
            string UniqueID
			{
				[System.Runtime.InteropServices.DispId(5)]get; 
				[System.Runtime.InteropServices.DispId(5)]set;
			}
			[System.Runtime.InteropServices.DispIdAttribute(6)]
            DateTime DateChanged
			{
				[System.Runtime.InteropServices.DispId(6)]get; 
				[System.Runtime.InteropServices.DispId(6)]set;
			}
			[System.Runtime.InteropServices.DispIdAttribute(7)]
            DateTime DateCreated
			{
				[System.Runtime.InteropServices.DispId(7)]get; 
				[System.Runtime.InteropServices.DispId(7)]set;
			}
			[System.Runtime.InteropServices.DispIdAttribute(8)]
            ECTConstructionAddons Addons
			{
				[System.Runtime.InteropServices.DispId(8)]get; 
				[System.Runtime.InteropServices.DispId(8)]set;
			}
			#endregion COM Property

            #region Methods

            /// <summary>
            /// Serialize this object to a xml string
            /// </summary>
            /// <returns>xml string</returns>
            [System.Runtime.InteropServices.DispIdAttribute(9)]
			string Serialize();

            /// <summary>
            /// Save to a xml file
            /// </summary>
            /// <param name="fileName">path and filename</param>
            /// <param name="exception">null if save successfull, otherwise exception details</param>
            /// <returns>True if save successfull, otherwise false</returns>
            [System.Runtime.InteropServices.DispIdAttribute(10)]
			bool SaveToFile(string fileName, ref System.Exception exception);
			
            /// <summary>
            /// Save to a xml file
            /// </summary>
            /// <param name="fileName">path and filename</param>
            [System.Runtime.InteropServices.DispIdAttribute(11)]
			void SaveToFile(string fileName);

            /// <summary>
            /// Returns the same shallow copy as the class's Clone, sharing Addons with the
            /// original.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(12)]
			ECTConstruction Clone();
			
            /// <summary>
            /// Render this construction in a 2D/3D picture
            /// </summary>
            /// <param name="pGlobals">VERALTET, bitte null übergeben</param>
            /// <param name="pBelriVan">VERALTET, bitte null übergeben</param>
            /// <param name="pLayer_Model3DGroupMappingContainer">Map which stores mapping between layers and model3D</param>
            /// <returns>Render Result</returns>
            [DispId(13)]
            System.Windows.Media.Media3D.Model3D RenderPicture(BelriVanGlobals pGlobals, BelriVan pBelriVan, Hashtable pLayer_Model3DGroupMappingContainer = null);

            /// <summary>
            /// Returns object rather than Model3D; RenderPicture casts each result to Model3D
            /// before adding it to the group.
            /// </summary>
            [DispId(14)]
            object CreateLayerGeometryModel3D(BelriVanGlobals pGlobals, BelriVan pBelriVan, ECTConstructionAddonsLayer layer, float OffsetX, float OffsetY, float OffsetZ, gGlobalTexturesC.gGlobalTextureRotENUM TextureRot, string TextOverTexture = "", Hashtable pLayer_Model3DGroupMappingContainer = null);


            /// <summary>
            /// Exposed so COM clients get the same vertical or horizontal decision that
            /// RenderPicture uses for texture rotation.
            /// </summary>
            [DispId(15)]
            bool IsVerticalConstruction();

            #endregion Methods
        }

        #endregion
    }

}
