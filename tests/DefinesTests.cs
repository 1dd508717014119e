/*
 * Checks the Defines table lookups: the default settings string of a version, the search for a
 * channel name across the table groups, and the line type of each group.
 */
using System;
using Xunit;

namespace Data2Graph_Converter.Tests
{
    public class DefinesTests
    {
        [Fact]
        public void GetDefaultCfgStr_LeavesOutNullGroup()
        {
            // Version 3 has no digital outputs, so no #DOUT part.
            Defines.ResetDataArr();

            // Listed names follow #1 and settings follow #CFG, then one pair per digital input;
            // the first number of each pair matches that input's On level, 23 for Compr 1 Status
            // Binary.
            Assert.Equal("#1;1 Circuit Motor Current, A;1 Circuit Motor Voltage, V;#CFG;7;105;0;10;#DIN;23:0;24:0;25:0;26:0;27:0;28:0",
                Defines.GetDefaultCfgStr(Defines.CAREL_DEFAULT_PAR_ARR, Defines.CAREL_DataArr));
        }

        [Fact]
        public void GetIndexes_FindsNamesPastNullsOrGivesMinusOne()
        {
            int index1, index2;
            Defines.ResetDataArr();

            Defines.GetIndexes(Defines.C5_DataArr, Defines.STRG_SUPP_FAN, out index1, out index2);
            Assert.Equal((1, 5), (index1, index2));
            // Slot 7 of the analog outputs is null.
            Defines.GetIndexes(Defines.C5_DataArr, Defines.STRG_FRESH_AIR_DUMP, out index1, out index2);
            // index2 is the slot's position in the group, counting the null slot, not a count of
            // the named channels before it.
            Assert.Equal((1, 8), (index1, index2));
            Defines.GetIndexes(Defines.C5_DataArr, "No such channel", out index1, out index2);
            // An unknown name gives -1 in both, which plotData takes as the sign to skip that
            // channel.
            Assert.Equal((-1, -1), (index1, index2));

            // Group 1 of the version 3 tables is null.
            Defines.ResetDataArr();
            Defines.GetIndexes(Defines.CAREL_DataArr, Defines.STRG_COMPR_1_STAT_BIN, out index1, out index2);
            Assert.Equal((2, 0), (index1, index2));
        }

        [Fact]
        public void GetLineType_ThrowsOutOfRange()
        {
            Assert.Equal("Analog", Defines.GetLineType(1));
            Assert.Equal("Digital", Defines.GetLineType(2));
            // Group indexes outside the line-type table are not clamped; both -1 and 4 throw.
            Assert.Throws<IndexOutOfRangeException>(() => Defines.GetLineType(-1));
            Assert.Throws<IndexOutOfRangeException>(() => Defines.GetLineType(4));
        }
    }
}
