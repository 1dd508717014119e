/*
 * Builds y-axis value arrays for one named parameter from per-record data held by the shared
 * GlobalData instance. Each of the four methods takes a record count and a parameter name, and
 * picks one GlobalData getter by exact string match. It then walks records from index
 * recordsInfile - 1 down to 0 and fills the result from slot 0 upward, so the last record lands
 * first. Output getters return byte arrays, which are packed several slots per record. Input
 * getters return one value per record. A name that matches no branch returns an array of zeros.
 */
using System;

namespace Data2Graph_Converter
{
    class YData
    {

        /// <summary>
        /// Fetched once for each YData object; all four methods read records through this
        /// reference.
        /// </summary>
        GlobalData globalData = GlobalData.getInstance();

        /// <summary>
        /// Returns analog-output bytes for paramName, each widened to a double, last record first.
        /// The result has room for six slots per record reported by getRecordsCount(). If the
        /// copied bytes need more room, Array.Copy throws ArgumentException.
        /// </summary>
        internal double[] get_yAout(int recordsInfile, string paramName)
        {
            // Sized from getRecordsCount(), not from recordsInfile. With 3 counted records the
            // array has 18 slots whatever recordsInfile is, and slots that are never written stay
            // 0.0.
            double[] yAout = new double[globalData.getRecordsCount() * 6];
            byte[] value = new byte[globalData.getRecordsCount() * 6];

            // Records are read last to first. A do-while runs its body before the test, so the
            // getter is always called at least once, even with index -1 when recordsInfile is 0.
            int index = recordsInfile - 1;
            int targetIndex;

            // String == is an ordinal, case-sensitive match. "hotwatact", or the name with a
            // trailing space, matches no branch and gets the zero-filled array back.
            if(paramName == "HotWatAct")
            {
                targetIndex = 0;
                do
                {
                    // value now refers to the getter's own array, so its length, not the six slots
                    // reserved per record, decides how much is copied.
                    value = globalData.getAOut_HotWaterActuator(index);
                    // Array.Copy from byte[] to double[] is a widening copy: byte 200 becomes
                    // 200.0.
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    // Advancing by the returned length packs records with no gaps. If record 2
                    // returns 6 bytes and record 1 returns 4, record 1 starts at slot 6 and record
                    // 0 at slot 10.
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "CldWatAct")
            {
                targetIndex = 0;
                do
                {
                    // Same walk as the branch above, with a different getter. The same holds for
                    // each remaining branch in this method, eleven names in all.
                    value = globalData.getAOut_ColdWaterActuator(index);
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HumCtrl")
            {
                targetIndex = 0;
                do
                {
                    value = globalData.getAOut_HumidityControl(index);
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HeatExchg")
            {
                targetIndex = 0;
                do
                {
                    value = globalData.getAOut_HeatExchanger(index);
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "Recirc")
            {
                targetIndex = 0;
                do
                {
                    value = globalData.getAOut_Recirculation(index);
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "SuppFan")
            {
                targetIndex = 0;
                do
                {
                    value = globalData.getAOut_SupplyFanCtrl(index);
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ExhFan")
            {
                targetIndex = 0;
                do
                {
                    value = globalData.getAOut_ExhaustFunCtrl(index);
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "FrshAirDump")
            {
                targetIndex = 0;
                do
                {
                    value = globalData.getAOut_FreshAirDumperActuator(index);
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ExhAirDump")
            {
                targetIndex = 0;
                do
                {
                    value = globalData.getAOut_ExhaustAirDumperActuator(index);
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ElHeat")
            {
                targetIndex = 0;
                do
                {
                    value = globalData.getAOut_ElHeater(index);
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpStg1")
            {
                targetIndex = 0;
                do
                {
                    // HpStg1 is the last analog-output name here. HpStg2 and HpStg3 are handled
                    // only by get_yDout.
                    value = globalData.getAOut_HPStage1(index);
                    Array.Copy(value, 0, yAout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }

            // An unmatched name reaches here with yAout untouched, so the caller gets
            // getRecordsCount() * 6 zeros and no error.
            return yAout;
        }

        /// <summary>
        /// Returns one analog-input value per record for paramName, last record first. Each getter
        /// yields a single value that goes straight into the next slot. A recordsInfile larger than
        /// getRecordsCount() therefore runs past the end and throws IndexOutOfRangeException.
        /// </summary>
        internal double[] get_yAin(int recordsInfile, string paramName)
        {
            // One slot per counted record. With getRecordsCount() at 5 and recordsInfile at 3,
            // slots 0, 1 and 2 get records 2, 1 and 0, and slots 3 and 4 stay 0.0.
            double[] yAin = new double[globalData.getRecordsCount()];

            int recordCount = globalData.getRecordsCount();
            // As in get_yAout, the walk starts at the last record to read. recordsInfile 0 still
            // calls the getter once, with index -1.
            int index = recordsInfile - 1;
            int targetIndex = 0;

            // Nineteen exact, case-sensitive names are checked in order. The first match wins, and
            // each branch differs from the others only in the getter it calls.
            if (paramName == "SuppAirTemp")
            {
                do
                {
                    // Post-increment writes the current slot and then moves on. The getter's
                    // result is converted to double on assignment.
                    yAin[targetIndex++] = globalData.getAIn_SupplyAirTemp(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ExtrAirTemp")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_ExtrAirTemp(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "OutdrAirTemp")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_OutdoorAirTemp(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ExhAirTemp")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_ExhoustAirTemp(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "RetnWatTemp")
            {
                do
                {
                    // The name RetnWatTemp is served by getAIn_WaterTemp. Callers must pass the
                    // name tested here, not one based on the getter.
                    yAin[targetIndex++] = globalData.getAIn_WaterTemp(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "SuppAirPres")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_SupplyAirPres(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ExhAirPres")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_ExhoustAirPres(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "AirQlty")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_AirQuality(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "SuppAirHum")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_SupplyAirHum(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HPAirPresDrp")
            {
                do
                {
                    // HPAirPresDrp spells HP in capitals, while HpExhAirTemp and the later names
                    // use Hp. Each name must match its own branch letter for letter.
                    yAin[targetIndex++] = globalData.getAIn_HPAirPresDrop(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "SuppFanAirPres")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_SupplyFanAirPres(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ExhFanAirPres")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_ExhoustFanAirPres(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "OutdrAirFltrPres")
            {
                do
                {
                    // Each branch makes exactly recordsInfile getter calls, one per record, no
                    // matter which name was chosen.
                    yAin[targetIndex++] = globalData.getAIn_OutdoorAirFltrPres(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ExtrAirFltrPres")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_ExtractAirFltrPres(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ElHeatTemp")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_ElHeaterTemp(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpExhAirTemp")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_HPExoustAirTemp(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpCoilTemp")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_HPCoilTemp(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpHighPres")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_HPHighPress(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpLowPres")
            {
                do
                {
                    yAin[targetIndex++] = globalData.getAIn_HPLowPress(index);
                    index--;
                } while (index != -1);
            }

            // An unmatched name returns all zeros, getRecordsCount() slots long.
            return yAin;
        }

        /// <summary>
        /// Returns one digital-input value per record, read and ordered exactly as in get_yAin. The
        /// values are stored as doubles, so this series has the same element type as the other
        /// three.
        /// </summary>
        internal double[] get_yDin(int recordsInfile, string paramName)
        {
            // Room for getRecordsCount() values. A recordsInfile greater than that throws
            // IndexOutOfRangeException once targetIndex reaches the end.
            double[] yDin = new double[globalData.getRecordsCount()];

            int recordCount = globalData.getRecordsCount();
            int index = recordsInfile - 1;
            int targetIndex = 0;

            // OVR is the first of thirteen names. The failure names below use a capital HP, while
            // get_yAout and get_yDout use Hp, so a name only works with the method that spells it
            // that way.
            if (paramName == "OVR")
            {
                do
                {
                    // With recordsInfile 2, slot 0 gets record 1 and slot 1 gets record 0.
                    yDin[targetIndex++] = globalData.getDIn_OVRIn(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "FrSys")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_FireSystemIn(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ExtrStp")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_ExtenalStopIn(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "Ctrl")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_CtrlIn(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ElHeatPrtct")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_ElHeatProtect(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "SuppFanFail")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_SupplyFanFail(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ExtrFanFail")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_ExtractFanFail(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "OutdrAirFltr")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_OtdorAirFilter(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ExtrAirFltr")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_ExtractAirFilter(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HPStg1Fail")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_HPStage1Fail(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HPStg2Fail")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_HPStage2Fail(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HPStg3Fail")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_HPStage3Fail(index);
                    index--;
                } while (index != -1);
            }
            else if (paramName == "SysStrt")
            {
                do
                {
                    yDin[targetIndex++] = globalData.getDIn_SystemStart(index);
                    index--;
                } while (index != -1);
            }

            // Zeros come back both for an unmatched name and for slots past recordsInfile, so a
            // zero alone does not show which case occurred.
            return yDin;
        }
    
        /// <summary>
        /// Returns digital-output bytes for paramName, each widened to a double, last record first.
        /// They are copied and packed the same way as in get_yAout.
        /// </summary>
        internal double[] get_yDout(int recordsInfile, string paramName)
        {
            // Same capacity rule as get_yAout: six slots per counted record. With 2 counted
            // records there are 12 slots, and any overflow makes Array.Copy throw
            // ArgumentException.
            double[] yDout = new double[globalData.getRecordsCount() * 6];
            byte[] value = new byte[globalData.getRecordsCount() * 6];

            // Walks from the last record down to record 0. recordsInfile must be at least 1: with
            // 0, index starts at -1 and the stop test at -1 is never met. With 4 records in the
            // file, records 3, 2, 1 and 0 are copied.
            int index = recordsInfile - 1;
            // Set once here, while get_yAout resets it inside each branch. Only one branch runs
            // per call in either method, so both start at slot 0.
            int targetIndex = 0;

            // Sixteen exact names are checked in order, and the first match wins.
            if (paramName == "HotWatPmp")
            {
                do
                {
                    value = globalData.getDOut_HeatingWaterPump(index);
                    // Each byte is widened to one double. If each call returns 6 bytes, record 3
                    // fills slots 0..5 and record 0 fills slots 18..23.
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "CoolWatPmp")
            {
                do
                {
                    value = globalData.getDOut_CoolingWaterPump(index);
                    // Every later branch repeats the walk above with a different getter, so the
                    // existing notes on index and slot layout apply to each of them.
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "DxStg1")
            {
                do
                {
                    value = globalData.getDOut_DXStage1(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "DxStg2")
            {
                do
                {
                    value = globalData.getDOut_DXStage2(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "DxStg3")
            {
                do
                {
                    value = globalData.getDOut_DXStage3(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "AlrmInd")
            {
                do
                {
                    value = globalData.getDOut_AlarmIndication(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "RunInd")
            {
                do
                {
                    value = globalData.getDOut_RunIndication(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "AirDump")
            {
                do
                {
                    value = globalData.getDOut_AirDumpers(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ElHeatStg1")
            {
                do
                {
                    value = globalData.getDOut_ElHeaterStage1(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "ElHeatStg2")
            {
                do
                {
                    value = globalData.getDOut_ElHeaterStage2(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpStg2")
            {
                // HpStg2 and HpStg3 are handled here, but HpStg1 exists only in get_yAout. Asking
                // this method for HpStg1 returns zeros.
                do
                {
                    value = globalData.getDOut_HPStage2(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpStg3")
            {
                do
                {
                    value = globalData.getDOut_HPStage3(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpRvrs")
            {
                do
                {
                    value = globalData.getDOut_HPReverse(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpByPass")
            {
                do
                {
                    value = globalData.getDOut_HPByPass(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpOperat")
            {
                do
                {
                    value = globalData.getDOut_HPOperation(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }
            else if (paramName == "HpTrayHeat")
            {
                do
                {
                    value = globalData.getDOut_HPTrayHeating(index);
                    Array.Copy(value, 0, yDout, targetIndex, value.Length);
                    targetIndex += value.Length;
                    index--;
                } while (index != -1);
            }

            // An unmatched name leaves yDout as it was allocated, getRecordsCount() * 6 zeros.
            return yDout;
        }

    }
}
