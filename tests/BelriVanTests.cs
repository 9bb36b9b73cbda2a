/*
 * Tests the XML handling of the BelriVan record classes. ECTConstructionTests checks the defaults
 * of a new construction and a new material, a two-layer wall's round trip through a string and a
 * file, which construction types count as vertical, and that Clone shares its Addons.
 * BelriVanRecordTests passes each sample from Samples, and each type from Types, to a reflection
 * helper that finds Serialize, Deserialize, SaveToFile, LoadFromFile and Clone by their parameter
 * types. It checks XML fragments and round trips. It then checks that bad XML, a missing file and
 * a missing folder each come back either as false with the exception in an out argument or as a
 * thrown exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TORRODOR.BelriVan;
using Xunit;

namespace Tests
{
    public class ECTConstructionTests
    {
        /// <summary>
        /// Builds two layers, 0.2 and 0.05 thick, each with one material of two polygon points,
        /// (0,0) and (1.5,2). AddLayer must create the layer array, which a new construction leaves
        /// null, and keep the order, because the round-trip test reads the second layer as the 0.05
        /// one.
        /// </summary>
        internal static ECTConstruction TwoLayerWall()
        {
            ECTConstruction construction = new ECTConstruction { Name = "Wall", CounstructionType = ENUMConstructionType.EXTERNAL_WALL };
            foreach (float thickness in new float[] { 0.2f, 0.05f })
            {
                ECTConstructionAddonsLayer layer = new ECTConstructionAddonsLayer { Thickness = thickness };
                ECTConstructionAddonsLayersMaterial material = new ECTConstructionAddonsLayersMaterial();
                material.AddPolygonPoint(new ECTPolygonPoint { X = 0, Y = 0 });
                material.AddPolygonPoint(new ECTPolygonPoint { X = 1.5f, Y = 2 });
                layer.AddMaterial(material);
                construction.Addons.AddLayer(layer);
            }
            return construction;
        }

        [Fact]
        public void NewConstructionHasAUniqueIdAndIsUnchanged()
        {
            ECTConstruction first = new ECTConstruction();
            Assert.False(string.IsNullOrEmpty(first.UniqueID));
            Assert.NotEqual(first.UniqueID, new ECTConstruction().UniqueID);
            // The two stamps must match exactly, so setting each from a separate clock reading
            // could make this test fail now and then.
            Assert.Equal(first.DateCreated, first.DateChanged);
            Assert.Null(first.Addons.Layers);
            Assert.NotNull(first.Addons.Physics);
        }

        [Fact]
        public void LayersComeBackFromXmlAndFile()
        {
            ECTConstruction construction = TwoLayerWall();
            // GetTempFileName creates an empty file that SaveToFile overwrites; the finally block
            // removes it even when an assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                construction.SaveToFile(file);
                foreach (ECTConstruction back in new[] { ECTConstruction.Deserialize(construction.Serialize()), ECTConstruction.LoadFromFile(file) })
                {
                    Assert.Equal("Wall", back.Name);
                    Assert.Equal(construction.UniqueID, back.UniqueID);
                    Assert.Equal(ENUMConstructionType.EXTERNAL_WALL, back.CounstructionType);
                    Assert.Equal(2, back.Addons.Layers.Length);
                    // Exact float equality holds only if the written text parses back to the very
                    // same float.
                    Assert.Equal(0.05f, back.Addons.Layers[1].Thickness);
                    ECTPolygonPoint[] points = back.Addons.Layers[1].Materials[0].PolygonPoints;
                    Assert.Equal(2, points.Length);
                    Assert.Equal(1.5f, points[1].X);
                    Assert.Equal(2f, points[1].Y);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData(ENUMConstructionType.EXTERNAL_WALL, true)]
        [InlineData(ENUMConstructionType.EXTERNAL_WALL_TO_EARTH, true)]
        [InlineData(ENUMConstructionType.INTERNAL_WALL, true)]
        [InlineData(ENUMConstructionType.ROOF, true)]
        [InlineData(ENUMConstructionType.EXTERNAL_WALL_REAR_VENTILATED, true)]
        [InlineData(ENUMConstructionType.ROOF_REAR_VENTILATED, true)]
        [InlineData(ENUMConstructionType.FLOOR, false)]
        public void OnlyWallsAndRoofsAreVertical(ENUMConstructionType type, bool vertical)
        {
            Assert.Equal(vertical, new ECTConstruction { CounstructionType = type }.IsVerticalConstruction());
        }

        [Fact]
        public void CloneSharesTheAddons()
        {
            ECTConstruction construction = TwoLayerWall();
            ECTConstruction clone = construction.Clone();
            Assert.NotSame(construction, clone);
            // Clone is shallow: both objects share one Addons, so a layer changed through the
            // clone also changes the original.
            Assert.Same(construction.Addons, clone.Addons);
            Assert.Equal(construction.UniqueID, clone.UniqueID);
        }

        [Fact]
        public void NewMaterialHasItsAddonsTree()
        {
            ECTMaterial material = new ECTMaterial();
            Assert.NotNull(material.Addons.Display);
            Assert.NotNull(material.Addons.Quantity.Thickness.PossibleValues);
            Assert.NotNull(material.Addons.Quantity.Width.PossibleValues);
            Assert.NotNull(material.Addons.OekoBaustoffe);
            Assert.NotNull(material.Addons.Physics);
            // Properties stays null while the rest of the tree is built, so code that reads a new
            // material's properties must handle null.
            Assert.Null(material.Addons.Properties);
            Assert.Equal(material.DateCreated, material.DateChanged);
            Assert.NotEqual(material.UniqueID, new ECTMaterial().UniqueID);
        }
    }

    /// <summary>
    /// Every record class has its own copy of the save and load code; each is driven here through
    /// reflection with one sample and the XML fragments that its values must write.
    /// </summary>
    public class BelriVanRecordTests
    {
        public static IEnumerable<object[]> Samples()
        {
            ECTConstructionAddonsPhysics physics = new ECTConstructionAddonsPhysics { u = 0.25f, thickness = 0.3f, RS_i = 0.13f, RS_e = 0.04f, CalcUWertENISO6946R_uIncludeIntoCalc = true, CalcUWertENISO6946R_u = 0.17f, R = 4.5f };
            ECTConstructionAddonsAcustic acustic = new ECTConstructionAddonsAcustic { R_w = 52, R_Info = "measured" };
            ECTConstructionAddons addons = ECTConstructionTests.TwoLayerWall().Addons;
            addons.InputType = ENUMConstructionInputType.UWERT;
            addons.WeaklyVentilatedAirLayerConfinementDone = true;
            addons.Acustic = acustic;
            ECTMaterial material = new ECTMaterial { Name = "Brick", MaterialGroupUniqueID = "G1", ManufactorersID = "M7" };
            ECTMaterialAddons materialAddons = new ECTMaterialAddons
            {
                Properties = new[] { new ECTMaterialAddonsProperty(), new ECTMaterialAddonsProperty() },
                Types = new[] { new ECTMaterialAddonsMaterialType() }
            };
            // Fragments are substrings: 'IncludeIntoCalc>true<' matches the end of the long
            // element name, the value and the start of the closing tag. Floats must be written as
            // short as 0.25, and booleans in lower case.
            yield return new object[] { physics, new[] { "<u>0.25</u>", "<thickness>0.3</thickness>", "<RS_i>0.13</RS_i>", "<RS_e>0.04</RS_e>", "IncludeIntoCalc>true<", "<CalcUWertENISO6946R_u>0.17<", "<R>4.5</R>" } };
            yield return new object[] { acustic, new[] { "<R_w>52</R_w>", "<R_Info>measured</R_Info>" } };
            // This sample reuses TwoLayerWall's layers, so its XML must nest layers, materials,
            // polygon points and the acoustic values.
            yield return new object[] { addons, new[] { "<Thickness>0.05</Thickness>", "<X>1.5</X>", "<InputType>UWERT</InputType>", "Done>true<", "<R_w>52</R_w>" } };
            yield return new object[] { new ECTConstructionRes { Addons = new ECTConstructionResAddons() }, new[] { "<Addons" } };
            // Only the second item has Addons, so the list's XML must hold items both with and
            // without it.
            yield return new object[] { new ECTConstructionsRes { Item = new[] { new ECTConstructionRes(), new ECTConstructionRes { Addons = new ECTConstructionResAddons() } } }, new[] { "<ECTConstructionRes", "<Addons" } };
            yield return new object[] { new ECTConstructionResAddonsAcustic(), new[] { "<ECTConstructionResAddonsAcustic" } };
            // PossibleValues comes from the addons tree that the material's constructor builds, so
            // it is written even though the sample sets no quantity.
            yield return new object[] { material, new[] { "<Name>Brick</Name>", "<UniqueID>" + material.UniqueID + "</UniqueID>", "G1", "M7", "<PossibleValues" } };
            yield return new object[] { new ECTMaterials { Item = new[] { material, new ECTMaterial { Name = "Wood" } } }, new[] { "<Name>Brick</Name>", "<Name>Wood</Name>" } };
            yield return new object[] { materialAddons, new[] { "<Properties>", "<Types>" } };
        }

        public static IEnumerable<object[]> Types()
        {
            foreach (object[] sample in Samples())
            {
                // Types covers the nine sample types plus ECTConstruction, whose round trip is
                // checked in ECTConstructionTests instead.
                yield return new object[] { sample[0].GetType() };
            }
            yield return new object[] { typeof(ECTConstruction) };
        }

        private static object Call(Type type, object target, string name, Type[] parameters, object[] args)
        {
            try
            {
                // GetMethod matches public methods by exact parameter types. If a record lacks the
                // overload, it returns null and the test fails with NullReferenceException. The
                // unwrapping below lets Assert.Throws see the record's own exception type.
                return type.GetMethod(name, parameters).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private static object Deserialize(Type type, string xml)
        {
            return Call(type, null, "Deserialize", new[] { typeof(string) }, new object[] { xml });
        }

        private static string Serialize(object record)
        {
            return (string)Call(record.GetType(), record, "Serialize", Type.EmptyTypes, null);
        }

        [Theory]
        [MemberData(nameof(Samples))]
        public void RoundTripsThroughXmlAndFile(object record, string[] fragments)
        {
            Type type = record.GetType();
            string xml = Serialize(record);
            foreach (string fragment in fragments)
            {
                Assert.Contains(fragment, xml);
            }
            // Serializing the deserialized copy must give the same text, so any value that is
            // written but not read back shows up as a difference.
            Assert.Equal(xml, Serialize(Deserialize(type, xml)));

            string file = Path.GetTempFileName();
            try
            {
                // Reflection writes the out exception back into slot 1 of this array, which is why
                // it is read after the call.
                object[] save = { file, null };
                Assert.True((bool)Call(type, record, "SaveToFile", new[] { typeof(string), typeof(Exception).MakeByRefType() }, save));
                Assert.Null(save[1]);
                object loaded = Call(type, null, "LoadFromFile", new[] { typeof(string) }, new object[] { file });
                Assert.Equal(xml, Serialize(loaded));
                Assert.Equal(xml, Serialize(Call(type, record, "Clone", Type.EmptyTypes, null)));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Theory]
        [MemberData(nameof(Types))]
        public void FailuresAreReportedOrThrown(Type type)
        {
            // A fresh GUID names a path that does not exist. Loading it gives
            // FileNotFoundException, and saving to a file inside it gives
            // DirectoryNotFoundException.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string unwritable = Path.Combine(missing, "record.xml");
            // MakeByRefType matches both ref and out parameters, which selects the overload that
            // reports failure through its arguments.
            Type[] refForm = { typeof(string), type.MakeByRefType(), typeof(Exception).MakeByRefType() };
            // Truncated XML and well-formed XML with the wrong root element must both be reported
            // as InvalidOperationException.
            foreach (string xml in new[] { "<" + type.Name + "><broken", "<SomethingElse />" })
            {
                // The slot starts with a live instance, so the test proves that a failed call sets
                // the out record to null rather than leaving it in place.
                object[] args = { xml, Activator.CreateInstance(type), null };
                Assert.False((bool)Call(type, null, "Deserialize", refForm, args));
                Assert.Null(args[1]);
                Assert.IsType<InvalidOperationException>(args[2]);
                // The one-argument overload throws instead of reporting; any exception type passes
                // here.
                Assert.ThrowsAny<Exception>(() => Deserialize(type, xml));
            }

            object[] load = { missing, Activator.CreateInstance(type), null };
            Assert.False((bool)Call(type, null, "LoadFromFile", refForm, load));
            Assert.Null(load[1]);
            Assert.IsType<FileNotFoundException>(load[2]);
            Assert.Throws<FileNotFoundException>(() => Call(type, null, "LoadFromFile", new[] { typeof(string) }, new object[] { missing }));

            object record = Activator.CreateInstance(type);
            object[] save = { unwritable, null };
            // Saving an empty record into the missing folder must return false with
            // DirectoryNotFoundException, and the overload without an out argument must throw it.
            Assert.False((bool)Call(type, record, "SaveToFile", new[] { typeof(string), typeof(Exception).MakeByRefType() }, save));
            Assert.IsType<DirectoryNotFoundException>(save[1]);
            Assert.Throws<DirectoryNotFoundException>(() => Call(type, record, "SaveToFile", new[] { typeof(string) }, new object[] { unwritable }));
        }
    }
}
