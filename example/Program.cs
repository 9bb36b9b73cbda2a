/*
 * Exercises several libraries end to end and writes each result to the console. It shows the
 * effective value of a default value before and after switching to free input, creates and
 * disposes an ADEWrapper, and round-trips a construction and a material through files. It ends by
 * running the utils pair demo and a rectangle union.
 */
using System;
using System.IO;
using TORRODOR.BelriVan;
using TORRODOR.ECTKernelLib;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ECTValueDefaultValue temperature = new ECTValueDefaultValue("Cooling Temperature", "Cel", 2, 1234.5);
            // EffectiveECTValue is printed before and after the two assignments below, so the
            // output shows which value it picks in each mode.
            Console.WriteLine("default: " + temperature.EffectiveECTValue.ValueToString() + " " + temperature.EffectiveECTValue.Unit);
            temperature.FreeInputECTValue.Value = 21.125;
            temperature.FreeInput = true;
            Console.WriteLine("free input: " + temperature.EffectiveECTValue.ValueToString() + " " + temperature.EffectiveECTValue.Unit);

            using (ADEWrapper.ADEWrapper wrapper = new ADEWrapper.ADEWrapper())
            {
                Console.WriteLine("ADEWrapper created");
            }
            // The using block has called Dispose by the time this prints.
            Console.WriteLine("ADEWrapper disposed");

            // Without an argument, Path.GetTempFileName creates a new empty file and returns its
            // path.
            string file = args.Length > 0 ? args[0] : Path.GetTempFileName();
            ECTConstruction wall = new ECTConstruction { Name = "External wall", CounstructionType = ENUMConstructionType.EXTERNAL_WALL };
            // Three layers are appended in this order, and the loop below prints them in the same
            // order.
            foreach (float thickness in new float[] { 0.015f, 0.175f, 0.12f })
            {
                wall.Addons.AddLayer(new ECTConstructionAddonsLayer { Thickness = thickness });
            }
            wall.SaveToFile(file);
            // Everything printed next comes from the reloaded object, so the output checks the
            // file round trip.
            ECTConstruction loaded = ECTConstruction.LoadFromFile(file);
            Console.WriteLine("construction " + loaded.Name + " from " + file + (loaded.IsVerticalConstruction() ? ", vertical" : ", not vertical"));
            foreach (ECTConstructionAddonsLayer layer in loaded.Addons.Layers)
            {
                Console.WriteLine("  layer thickness " + layer.Thickness);
            }

            // Replaces the last extension, for example "x.tmp" becomes "x.material.xml".
            string materialFile = Path.ChangeExtension(file, ".material.xml");
            new ECTMaterial { Name = "Brick" }.SaveToFile(materialFile);
            Console.WriteLine("material " + ECTMaterial.LoadFromFile(materialFile).Name + " from " + materialFile);

            utils.ConsecutiveItPairsGap.main(new string[0]);
            utils.DRectangle union = new utils.DRectangle(0, 0, 2, 2).union(new utils.DRectangle(5, -1, 1, 1));
            Console.WriteLine("union " + union + " contains (4, 0): " + union.contains(4, 0));
        }
    }
}
