using System;
using TORRODOR.ECTKernelLib;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ECTValueDefaultValue temperature = new ECTValueDefaultValue("Cooling Temperature", "Cel", 2, 1234.5);
            Console.WriteLine("default: " + temperature.EffectiveECTValue.ValueToString() + " " + temperature.EffectiveECTValue.Unit);
            temperature.FreeInputECTValue.Value = 21.125;
            temperature.FreeInput = true;
            Console.WriteLine("free input: " + temperature.EffectiveECTValue.ValueToString() + " " + temperature.EffectiveECTValue.Unit);

            using (ADEWrapper.ADEWrapper wrapper = new ADEWrapper.ADEWrapper())
            {
                Console.WriteLine("ADEWrapper created");
            }
            Console.WriteLine("ADEWrapper disposed");
        }
    }
}
