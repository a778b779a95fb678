/*
 * Tests that tie the parameter names the pages use to the tables in Informations. PageNames scans
 * the page sources for names passed to Global.setParam* calls, APSetup members, and XAML controls
 * wired to the parameter handlers. The first test requires each name to map to a table, to stand
 * in that table's enum at the same number as in Param, and to have a property. The other tests
 * check that alias table types reach the same objects, that a table takes only a full-length
 * array, and how the FileRecoveryState bits are laid out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norremex.Jupiter.JH2.Struct;
using Xunit;

namespace Configurator.Tests
{
    public class ParameterTableTests
    {
        /// <summary>
        /// These are the three tables a page name may map to, each with the enum that lists its
        /// slots. A name mapped to any other table makes the lookup in the first test throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ParamType, Type> TableEnum = new Dictionary<ParamType, Type>
        {
            { ParamType.APSetup, typeof(APSetup) },
            { ParamType.HeliSetup, typeof(HeliSetup) },
            { ParamType.HeliParam, typeof(HeliParam) },
        };

        /// <summary>
        /// The names of the parameter controls the pages bind (Global.setParam*) and wire to the
        /// INFPage handlers, and the APSetup members the pages pass.
        /// </summary>
        private static SortedSet<string> PageNames()
        {
            const string pages = "Jupiter/JH2/Pages";
            // Captures the argument of each Global.setParam* call, with or without a leading this.
            SortedSet<string> names = Sources.Matches(pages, "*.cs", @"Global\.setParam\w+\((?:this\.)?(\w+)\)");
            // The pattern also captures key, which is dropped so it is not checked as a parameter.
            names.Remove("key");
            names.UnionWith(Sources.Matches(pages, "*.cs", @"APSetup\.(\w+)"));
            // Finds controls whose tag sets x:Name before one of the handlers; [^>]* keeps each
            // match inside a single tag.
            names.UnionWith(Sources.Matches(pages, "*.xaml",
                @"x:Name=""(\w+)""[^>]*=""(?:Slider_UserValueChanged|Slider_RT_UserValueChanged|ListBox_SelectionChanged|ComboBox_SelectionChanged|ToggleButton_Changed|NumericBox_ValueChanged|Channel_SelectionChanged)"""));
            // Same search, but for tags that write the handler before x:Name, so either attribute
            // order is caught.
            names.UnionWith(Sources.Matches(pages, "*.xaml",
                @"=""(?:Slider_UserValueChanged|ListBox_SelectionChanged|ComboBox_SelectionChanged|ToggleButton_Changed|NumericBox_ValueChanged|Channel_SelectionChanged)""[^>]*x:Name=""(\w+)"""));
            return names;
        }

        [Fact]
        public void EveryNameThePagesUseReachesAFilledSlotOfItsTable()
        {
            Informations info = new Informations();
            SortedSet<string> names = PageNames();
            // These two checks show the scans still find names, since an empty set would pass the
            // loop below trivially.
            Assert.Contains("Governor_Mode", names);
            Assert.Contains("FlightModeChannel", names);

            foreach (string name in names)
            {
                Assert.True(info.ParamTypeMap.ContainsKey(name), name + " is not in ParamTypeMap");
                ParamType type = info.ParamTypeMap[name];
                // Enum.Parse throws when the name is not a Param member, which fails the test.
                Param param = (Param)Enum.Parse(typeof(Param), name);
                // The page name stands in its table's enum at the same slot as in Param.
                Assert.True(Enum.IsDefined(TableEnum[type], name), name + " is not a " + type + " name");
                // Equal numbers mean one Param value addresses the same slot in the table; for
                // example, a name at slot 5 of HeliSetup must also be Param value 5.
                Assert.Equal((int)Enum.Parse(TableEnum[type], name), (int)param);
                Assert.NotNull(info.GetParamDataProperty(type, param));
            }
        }

        [Fact]
        public void TheSecondTableNamesReachTheSlotsThePagesMean()
        {
            Informations info = new Informations();
            // The trim and collective resets read HeliSetup slots through the Heli table name.
            Assert.Same(info.GetParamDataProperty(ParamType.HeliSetup, Param.Subtrim_Ale), info.GetParamDataProperty(ParamType.Heli, Param.Subtrim_Ale));
            // The swash page picks its sub-page from the swash type.
            Assert.Same(info.GetParamDataProperty(ParamType.HeliSetup, Param.Swash_Type), info.GetParamDataProperty(ParamType.Servo, Param.Swash_Type));
            // Basic and Header also resolve to the HeliSetup table. Assert.Same demands the very
            // same property object, not an equal copy.
            Assert.Same(info.GetParamDataProperty(ParamType.HeliSetup, Param.Governor_Mode), info.GetParamDataProperty(ParamType.Basic, Param.Governor_Mode));
            Assert.Same(info.GetParamDataProperty(ParamType.HeliSetup, Param.Motor_Tail), info.GetParamDataProperty(ParamType.Header, Param.Motor_Tail));
            // Gain resolves to the HeliParam table.
            Assert.Same(info.GetParamDataProperty(ParamType.HeliParam, Param.Swash_Agility), info.GetParamDataProperty(ParamType.Gain, Param.Swash_Agility));
            // The APSetup overloads find the table by the member's name.
            Assert.Same(info.GetParamDataProperty(ParamType.APSetup, Param.FlightModeChannel), info.GetParamDataProperty(APSetup.FlightModeChannel));
            // Casting NotUsed0 to Param gives the same slot that the APSetup overload finds by the
            // member's name.
            Assert.Same(info.GetParamDataProperty(ParamType.APSetup, (Param)APSetup.NotUsed0), info.GetParamDataProperty(APSetup.NotUsed0));
        }

        [Fact]
        public void ATableTakesOnlyAllItsValuesAndClearsToItsDefaults()
        {
            Informations info = new Informations();
            // ParamLength is indexed by the table's ParamType number.
            int length = info.ParamLength[(int)ParamType.HeliSetup];
            short before = info.GetParamDataValue(ParamType.HeliSetup, Param.Max_Thr);

            // Arrays one value short or one value long are refused, and the check below confirms
            // the refused calls left Max_Thr unchanged.
            Assert.False(info.SetAllParamDataValue(ParamType.HeliSetup, new short[length - 1]));
            Assert.False(info.SetAllParamDataValue(ParamType.HeliSetup, new short[length + 1]));
            Assert.Equal(before, info.GetParamDataValue(ParamType.HeliSetup, Param.Max_Thr));

            short[] values = Enumerable.Range(0, length).Select(i => (short)(i * 3)).ToArray();
            Assert.True(info.SetAllParamDataValue(ParamType.HeliSetup, values));
            Assert.Equal(values, info.GetAllParamDataValue(ParamType.HeliSetup));
            // The values are i * 3 and Max_Thr is slot 28, so it reads 84.
            Assert.Equal((short)(28 * 3), info.GetParamDataValue(ParamType.HeliSetup, Param.Max_Thr));

            // Clearing restores the defaults a fresh Informations had, so Max_Thr returns to its
            // first value.
            info.ClearParamDatas(ParamType.HeliSetup);
            Assert.Equal(before, info.GetParamDataValue(ParamType.HeliSetup, Param.Max_Thr));
        }

        [Fact]
        public void EveryRestoreFailureButTheVersionCarriesTheFormatBit()
        {
            // MenuMore_Page.LoadFile reports the format bit, then UnSupportedVersion as a whole.
            foreach (FileRecoveryState state in new[] { FileRecoveryState.FileFormatFailed, FileRecoveryState.UnSupportedDevice, FileRecoveryState.DataTypeFailed })
                Assert.NotEqual(0, (int)(state & FileRecoveryState.FileFormatFailed));
            // UnSupportedVersion and RecoverySuccess both lack the format bit.
            Assert.Equal(0, (int)(FileRecoveryState.UnSupportedVersion & FileRecoveryState.FileFormatFailed));
            Assert.Equal(0, (int)(FileRecoveryState.RecoverySuccess & FileRecoveryState.FileFormatFailed));
            // The distinct values other than RecoverySuccess number exactly four, so no failure
            // state shares another's value.
            Assert.Equal(4, Enum.GetValues(typeof(FileRecoveryState)).Cast<FileRecoveryState>().Where(s => s != FileRecoveryState.RecoverySuccess).Distinct().Count());
        }
    }
}
