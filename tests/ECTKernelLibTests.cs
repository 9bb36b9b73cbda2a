/*
 * Tests a named numeric value with a unit that formats itself with a set number of decimals and
 * raises PropertyChanged. It also tests a holder that pairs a default value with a free-input
 * value. The holder's effective value switches on its FreeInput flag. The holder re-raises changes
 * from the inner values it currently holds and stops doing so for values it has replaced.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using TORRODOR.ECTKernelLib;
using Xunit;

namespace Tests
{
    public class ECTValueTests
    {
        [Fact]
        public void HoldsItsValuesAndFormatsThemWithDigitsAndGroups()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            // Formatting uses the thread culture, so the test pins it to the invariant culture for
            // fixed ',' grouping and '.' decimals, then restores the old culture in finally.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                ECTValue value = new ECTValue("Cooling Temperature", "Cel", 2, 1234.5);
                Assert.Equal("Cooling Temperature", value.Name);
                Assert.Equal("Cel", value.Unit);
                Assert.Equal(2, value.DigitsBehindComma);
                Assert.Equal(1234.5, value.Value);
                // Two decimals pad 1234.5 to 1,234.50; three decimals round 1234567.8915 to
                // 1,234,567.892.
                Assert.Equal("1,234.50", value.ValueToString());
                value.DigitsBehindComma = 3;
                value.Value = 1234567.8915;
                Assert.Equal("1,234,567.892", value.ValueToString());
                // The three-argument constructor starts the value at 0.
                Assert.Equal(0, new ECTValue("n", "u", 1).Value);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void RaisesPropertyChangedOnEverySet()
        {
            ECTValue value = new ECTValue("n", "u", 1, 5);
            List<string> names = new List<string>();
            value.PropertyChanged += (s, e) => { Assert.Same(value, s); names.Add(e.PropertyName); };
            value.Name = "m";
            value.Unit = "K";
            value.DigitsBehindComma = 2;
            value.Value = 5;
            // Assigning the same 5 twice still raises Value twice.
            value.Value = 5;
            Assert.Equal(new[] { "Name", "Unit", "DigitsBehindComma", "Value", "Value" }, names);
        }
    }

    public class ECTValueDefaultValueTests
    {
        [Fact]
        public void EffectiveValueFollowsFreeInput()
        {
            ECTValueDefaultValue holder = new ECTValueDefaultValue("n", "u", 1, 10);
            // With FreeInput false, the effective value is the default instance itself.
            Assert.Same(holder.DefaultECTValue, holder.EffectiveECTValue);
            holder.FreeInputECTValue.Value = 20;
            holder.FreeInput = true;
            Assert.Same(holder.FreeInputECTValue, holder.EffectiveECTValue);
            Assert.Equal(20, holder.EffectiveECTValue.Value);
            holder.FreeInput = false;
            Assert.Equal(10, holder.EffectiveECTValue.Value);
        }

        [Fact]
        public void ForwardsInnerChangesOnlyFromTheCurrentValues()
        {
            ECTValueDefaultValue holder = new ECTValueDefaultValue("n", "u", 1);
            ECTValue oldDefault = holder.DefaultECTValue;
            ECTValue oldFree = holder.FreeInputECTValue;
            List<string> names = new List<string>();
            holder.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            oldDefault.Value = 1;
            oldFree.Unit = "K";
            // Each change inside a current inner value reaches the holder's listeners once, under
            // the names asserted here.
            Assert.Equal(new[] { "DefaultECTValue.Value", "FreeInputECTValue.Value" }, names);

            names.Clear();
            holder.DefaultECTValue = new ECTValue("n", "u", 1);
            holder.FreeInputECTValue = new ECTValue("n", "u", 1);
            holder.FreeInput = true;
            oldDefault.Value = 2;
            oldFree.Value = 2;
            // Replacing both inner values and switching FreeInput each raise their own name; later
            // changes to the replaced objects are no longer forwarded.
            Assert.Equal(new[] { "DefaultECTValue", "FreeInputECTValue", "FreeInput" }, names);
            holder.DefaultECTValue.Value = 3;
            holder.FreeInputECTValue.Value = 3;
            // The new inner values are forwarded just as the old ones were.
            Assert.Equal(new[] { "DefaultECTValue", "FreeInputECTValue", "FreeInput", "DefaultECTValue.Value", "FreeInputECTValue.Value" }, names);
        }

        [Fact]
        public void ConstructorsSetTheStartingValues()
        {
            ECTValueDefaultValue bare = new ECTValueDefaultValue("n", "u", 1);
            Assert.False(bare.FreeInput);
            Assert.Equal(0, bare.DefaultECTValue.Value);
            // The two inner values are distinct objects even when no default is given.
            Assert.NotSame(bare.DefaultECTValue, bare.FreeInputECTValue);

            ECTValueDefaultValue withDefault = new ECTValueDefaultValue("n", "u", 1, 7);
            Assert.False(withDefault.FreeInput);
            // Without an explicit free-input value, the free-input value starts at the default, 7.
            Assert.Equal(7, withDefault.FreeInputECTValue.Value);
            Assert.NotSame(withDefault.DefaultECTValue, withDefault.FreeInputECTValue);

            ECTValueDefaultValue withFree = new ECTValueDefaultValue("n", "u", 1, 7, true, 9);
            Assert.True(withFree.FreeInput);
            Assert.Equal(7, withFree.DefaultECTValue.Value);
            Assert.Equal(9, withFree.EffectiveECTValue.Value);
            // The free-input value also carries the name given to the constructor.
            Assert.Equal("n", withFree.EffectiveECTValue.Name);
        }
    }
}
