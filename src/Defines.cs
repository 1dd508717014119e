/*
 * Describes the channels each log family can plot, together with configuration file names, folder
 * paths and message texts. Each family (C5, CAREL, TRV, C6 versions 100 and 101, C8) has a getter
 * that lazily fills one shared four-row jagged table. In that table rows 0 and 1 hold AnalogData
 * entries and rows 2 and 3 hold DigitalData entries, which is the split GetLineType reports. A
 * matching *_DEFAULT_PAR_ARR property picks entries from that table, and GetDefaultCfgStr turns
 * those picks and the digital On/Off values into a semicolon-separated default configuration
 * string. Because every getter shares _DataArr, ResetDataArr has to run before a different
 * family's table is read. GetIndexes maps a channel name back to its row and slot.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Data2Graph_Converter.Properties;

namespace Data2Graph_Converter
{
    /// <summary>
    /// All fields, properties and methods here are static or constant. Reading any non-constant
    /// static member first runs all static field initializers in textual order, including the
    /// Application path lookups and the SplashScreen construction further down. Constants are
    /// substituted at compile time and do not trigger that initialization.
    /// </summary>
    public class Defines
    {
        /// <summary>
        /// Base for one channel entry in the tables; it carries only the display name, set once in
        /// the constructor. Name is the key GetIndexes matches on and the text GetDefaultCfgStr
        /// writes. If one table held two entries with the same name, GetIndexes would report only
        /// the first.
        /// </summary>
        public abstract class CommonData
        {
            public string Name { get; }
            /// <summary>
            /// Returning Name lets WinForms list controls, which display items through ToString,
            /// show the channel caption directly.
            /// </summary>
            public override string ToString() => Name;

            protected CommonData(string name)
            {
                Name = name;
            }
        }

        /// <summary>
        /// Analog channel entry made of a name and a Div value, both fixed at construction.
        /// </summary>
        public class AnalogData : CommonData
        {
            /// <summary>
            /// Every table below passes 1, 10 or 100 here, and rows mix them: C5 row 0 uses 10 for
            /// temperatures and 1 for the four pressures given in Pa.
            /// </summary>
            public int Div { get; }    // Device reading converter

            public AnalogData(string name, int div) : base(name)
            {
                Div = div;
            }
        }

        /// <summary>
        /// Digital channel entry. Invert and Pos are fixed at construction, while On and Off are
        /// the two numbers GetDefaultCfgStr writes as "On:Off". In every table below Off is 0 and
        /// Pos lies between 0 and 31. Several entries can share one Pos: the TRV rows give three
        /// circuits the same Pos and tell them apart by On.
        /// </summary>
        public class DigitalData : CommonData
        {
            public bool Invert { get; }
            public byte Pos { get; }
            /// <summary>
            /// On and Off have setters, unlike the other members. The tables are cached in
            /// _DataArr, so a value changed on an entry stays in effect for later readers of that
            /// table and for GetDefaultCfgStr. It lasts until ResetDataArr drops the cache and a
            /// getter builds fresh entries with the literal values again.
            /// </summary>
            public byte On { get; set; }
            public byte Off { get; set; }

            public DigitalData(string name, bool invert, byte pos, byte on, byte off) : base(name)
            {
                Pos = pos;
                Invert = invert;
                On = on;
                Off = off;
            }
        }
        public const string UPDATER_STR = @"\Updater.exe";

        /// <summary>
        /// These two sizes are static and writable. XYData sizes its arrays from them when it is
        /// first initialized, so changing them afterwards does not resize those arrays.
        /// </summary>
        public static int full = 200000;
        public static int normal = 60000;

        public const int AOUT_COUNT = 6;
        public const int AIN_COUNT = 2;
        public const int DIGIT_IN_COUNT = 4;
        /// <summary>
        /// Written as a sum, this evaluates to 6.
        /// </summary>
        public const int DIGIT_OUT_VALUES = 1 + 5;
        public const int DIGIT_OUT_COUNT = 4;
        public const int CRC_COUNT = 4;

        /// <summary>
        /// GetDefaultCfgStr writes these four bytes in this order after the #CFG marker, giving
        /// "#CFG;7;105;0;10;". The array is readonly only as a reference, so its elements can still
        /// be changed, and any change shows up in every default string built later.
        /// </summary>
        public static readonly byte[] DEFAULT_GRAPH_CFG_ARR = { 7, 105, 0, 10 };

        public const int FONT_SIZE = 7;
        public const int CAREL_AIN_VALUES = 6;
        public const int CAREL_AIN_COUNT = 6;
        public const int CAREL_AINC_VALUES = 6;
        public const int CAREL_AINC_COUNT = 4;

        public const int CAREL_AINSH30_COUNT = 12;

        /// <summary>
        /// Channel captions. The tables use them as entry names, GetIndexes compares them with ==
        /// (exact and case-sensitive), and GetDefaultCfgStr copies them verbatim. Editing one
        /// therefore changes which stored names still match, and small details count, such as the
        /// space before the comma in STRG_SUPP_AIR_TEMP.
        /// </summary>
        public const string STRG_HOT_WATER = "Hot water, %";
        public const string STRG_COLD_WATER = "Cold water, %";
        public const string STRG_HUMIDIFIER = "Humidifier, %";
        public const string STRG_HEAT_EXCHANGE = "Heat exchanger, %";
        public const string STRG_RECIRC = "Recirculation, %";
        public const string STRG_SUPP_FAN = "Supply fan, %";
        public const string STRG_EXHOUST_FAN = "Exhaust fan, %";
        public const string STRG_FRESH_AIR_DUMP = "Fresh air damper, %";
        public const string STRG_EXHOUST_AIR_DUMP = "Exhaust air damper, %";
        public const string STRG_EL_HEATER = "Electric heater, %";
        public const string STRG_HP_STAGE_1 = "HP Stage1, %";
        public const string STRG_SUPP_AIR_TEMP = "Supply air temp. ,C";
        public const string STRG_EXTR_AIR_TEMP = "Extract air temp.,C";
        public const string STRG_OUTDOOR_AIR_TEMP = "Outdoor air temp.,C";
        public const string STRG_EXHOUST_AIR_TEMP = "Exhaust air temp.,C";
        public const string STRG_RETURN_WATER_TEMP = "Return water temp.,C";
        public const string STRG_SUPP_AIR_PRES = "Supply air pres., %";
        public const string STRG_EXHOUST_AIR_PRES = "Extract air pres., %";
        public const string STRG_AIR_QUALITY = "Air quality, %";
        public const string STRG_SUPP_AIR_HUMIDITY = "Supply air humidity, %";
        public const string STRG_SUPP_FAN_AIR_PRES = "Supply fan air pres.,Pa";
        public const string STRG_EXHOUST_FAN_AIR_PRES = "Exhaust fan air pres.,Pa";
        public const string STRG_OUTDOOR_AIR_FLTR_PRES = "Outdoor air filter pres.,Pa";
        public const string STRG_EXTR_AIR_FLTR_PRES = "Extract air filter pres.,Pa";
        public const string STRG_EL_HEATER_TEMP = "El. heater temp.,C";
        public const string STRG_HP_EXHOUST_AIR_TEMP = "HP exhaust air temp.,C";
        public const string STRG_HP_COIL_TEMP = "HP coil temp.,C";
        public const string STRG_HP_HIGH_PRES = "HP high pres.,bar";
        public const string STRG_HP_LOW_PRES = "HP low pres.,bar";
        public const string STRG_INTERNAL_SUPPLY_TEMP = "Internal supply temp.,C";
        public const string STRG_OVR = "OVR";
        public const string STRG_FIRE_SYS = "Fire system";
        public const string STRG_EXTERNAL_STOP = "External stop";
        public const string STRG_CTRL = "Control";
        public const string STRG_EL_HEATER_PROTECT = "El. heater protection";
        public const string STRG_SUPP_FAN_FAIL = "Supply fan failure";
        public const string STRG_EXTR_FAN_FAIL = "Extract fan failure";
        public const string STRG_OUTDOOR_AIR_FLTR = "Outdoor air filter";
        public const string STRG_EXTR_AIR_FLTR = "Extract air filter";
        public const string STRG_HP_STAGE1_FAIL = "HP Stage1 failure";
        public const string STRG_HP_STAGE2_FAIL = "HP Stage2 failure";
        public const string STRG_HP_STAGE3_FAIL = "HP Stage3 failure";
        public const string STRG_SYSTEM_START = "System start";
        public const string STRG_HEATING_WATER_PUMP = "Heating water pump";
        public const string STRG_COOLING_WATER_PUMP = "Cooling water pump";
        public const string STRG_DX_STAGE1_OPERATION = "DX Stage1/Operation";
        public const string STRG_DX_STAGE2_OPERATION = "DX Stage2/Cooling";
        public const string STRG_DX_STAGE3_OPERATION = "DX Stage3/Heating";
        public const string STRG_ALARM_INDI = "Alarm indication";
        public const string STRG_RUN_INDI = "Run indication";
        public const string STRG_AIR_DUMPER = "Air dampers";
        public const string STRG_EL_HEATER_STAGE1 = "El. heater Stage1";
        public const string STRG_EL_HEATER_STAGE2 = "El. heater Stage2";
        public const string STRG_HP_STAGE2 = "HP Stage2 (Stage1)";
        public const string STRG_HP_STAGE3 = "HP Stage3";
        public const string STRG_HP_REVERSE = "HP Reverse";
        public const string STRG_HP_BYPASS = "HP Bypass";
        public const string STRG_HP_OPERATION = "HP Operation";
        public const string STRG_HP_TRAY_HEATING = "HP Tray heating";

        /// <summary>
        /// Log version number of the TRV family; FILE_NAMES uses it as the key for
        /// CFG_TRV_FILE_NAME.
        /// </summary>
        public const int TRV_VER = 4;

        /// <summary>
        /// Captions for the C6 tables, partly reused by C8. Some repeat texts from the C5 group:
        /// STRG_C6_HEAT_EXCH and STRG_HEAT_EXCHANGE are both "Heat exchanger, %". Such repeats do
        /// not collide because GetIndexes searches only the one table it is given.
        /// </summary>
        public const string STRG_C6_SUPPL_TEMP = "Supply air temperature B1, C";
        public const string STRG_C6_EXTR_TEMP = "Extract air temperature B2, C";
        public const string STRG_C6_OUTD_TEMP = "Outdoor air temperature B3, C";
        public const string STRG_C6_EXHOUST_TEMP = "Exhaust air temperature B4, C";
        public const string STRG_C6_WATER_TEMP = "Water temperature B5, C";
        public const string STRG_C6_SUPPL_AIR_PRESS = "Supply air pressure B6, Pa";
        public const string STRG_C6_EXHOUST_AIR_PRESS = "Exhaust air pressure B7, Pa";
        public const string STRG_C6_AIRQUAL_HUM_AIR_B8 = "Air quality/humidity B8, ppm/%";
        public const string STRG_C6_AIRQUAL_HUM_AIR_B9 = "Air quality/humidity B9, ppm/%";
        public const string STRG_C6_SUPPL_TEMP_B10 = "Supply temperature B10, C";
        public const string STRG_C6_HEAT_EXCH = "Heat exchanger, %";
        public const string STRG_C6_EXTR_WATER_COIL = "External water coil, %";
        public const string STRG_C6_DX_UNIT = "Dx unit, %";
        public const string STRG_C6_AOUT_AUX_10V = "AUX 10V, %";
        public const string STRG_C6_SUPPL_FAN = "Supply fan, %";
        public const string STRG_C6_EXHOUST_FAN = "Exhaust fan, %";
        public const string STRG_C6_EL_HEATER = "Electric heater, %";
        public const string STRG_C6_EL_PREHEAT = "Electric preheater, %";
        public const string STRG_C6_OUTPUT_B6 = "Output B6, V";
        public const string STRG_C6_OUTPUT_B7 = "Output B7, V";
        public const string STRG_C6_OVR = "OVR";
        public const string STRG_C6_KITCHEN = "Kitchen";
        public const string STRG_C6_FIREPLACE = "Fireplace";
        public const string STRG_C6_FIRE = "Fire";
        public const string STRG_C6_START_STOP = "Start_stop";
        public const string STRG_C6_AUX_24V = "AUX 24V";
        public const string STRG_C6_HEATING = "Heating";
        public const string STRG_C6_COOLING = "Cooling";
        public const string STRG_C6_ALARM = "Alarm";
        public const string STRG_C6_HEATING_WATER_PUMP = "Heating water pump";
        public const string STRG_C6_AIR_DAMP_AND_FANS = "Air dampers and fans";
        public const string STRG_C6_AIR_DAMP_PWR = "Air dampers and fans power";
        public const string STRG_C6_AUX_5V = "Aux 5V";
        public const string STRG_C6_DOUT_AUX_10V = "Aux 10V";
        public const string STRG_C6_AUX_12V = "Aux 12V";
        public const string STRG_C6_OP1_PWR = "Op1 power";
        public const string STRG_C6_OP2_PWR = "Op2 power";
        public const string STRG_C6_PWR_MEASURMENT = "Power measurement";

        /// <summary>
        /// Panel sensor captions; they appear only in row 0 of the C6_101 and C8 tables.
        /// </summary>
        public const string C6_PANEL1_TEMP = "Temperature of panel 1, C";
        public const string C6_PANEL1_HUMIDITY = "Humidity of panel 1, %";
        public const string C6_PANEL2_TEMP = "Temperature of panel 2, C";
        public const string C6_PANEL2_HUMIDITY = "Humidity of panel 2, %";

        /// <summary>
        /// Log version number of the C8 family and its key in FILE_NAMES.
        /// </summary>
        public const int C8_LOG_VER = 111;

        /// <summary>
        /// Single cache shared by all six *_DataArr getters. Whichever getter runs while it is null
        /// builds its own layout here. Every getter afterwards returns that same table, whatever
        /// family it is named after, until ResetDataArr sets it back to null. Example: reading
        /// TRV_DataArr after C5_DataArr without a reset yields the C5 rows.
        /// </summary>
        private static CommonData[][] _DataArr;

        /// <summary>
        /// C5 layout: two analog rows (21 and 15 slots) and two digital rows (13 and 16 entries).
        /// Entries are created once per build and then shared by reference with C5_DEFAULT_PAR_ARR.
        /// </summary>
        public static CommonData[][] C5_DataArr
        {
            get
            {
                // The table is built only when the cache is empty, that is on first use or after
                // ResetDataArr; otherwise the existing table is returned untouched.
                if (_DataArr == null)
                {
                    _DataArr = new CommonData[4][];

                    // Analog row 0. Div is 10 for temperatures, percentages and bar readings, and
                    // 1 for the four Pa pressures. The trailing null fills slot 20 without naming
                    // a channel; GetIndexes and GetDefaultCfgStr both step over null slots.
                    _DataArr[0] = new CommonData[]
                    {
                        new AnalogData(STRG_SUPP_AIR_TEMP, 10),
                        new AnalogData(STRG_EXTR_AIR_TEMP, 10),
                        new AnalogData(STRG_OUTDOOR_AIR_TEMP, 10),
                        new AnalogData(STRG_EXHOUST_AIR_TEMP, 10),
                        new AnalogData(STRG_RETURN_WATER_TEMP, 10),
                        new AnalogData(STRG_SUPP_AIR_PRES, 10),
                        new AnalogData(STRG_EXHOUST_AIR_PRES, 10),
                        new AnalogData(STRG_AIR_QUALITY, 10),
                        new AnalogData(STRG_SUPP_AIR_HUMIDITY, 10),
                        new AnalogData(STRG_HP_AIR_PRES_DROP, 10),
                        new AnalogData(STRG_SUPP_FAN_AIR_PRES, 1),
                        new AnalogData(STRG_EXHOUST_FAN_AIR_PRES, 1),
                        new AnalogData(STRG_OUTDOOR_AIR_FLTR_PRES, 1),
                        new AnalogData(STRG_EXTR_AIR_FLTR_PRES, 1),
                        new AnalogData(STRG_INTERNAL_SUPPLY_TEMP, 10),
                        new AnalogData(STRG_EL_HEATER_TEMP, 10),
                        new AnalogData(STRG_HP_EXHOUST_AIR_TEMP, 10),
                        new AnalogData(STRG_HP_COIL_TEMP, 10),
                        new AnalogData(STRG_HP_HIGH_PRES, 10),
                        new AnalogData(STRG_HP_LOW_PRES, 10),
                        null
                    };

                    // Analog row 1, all with Div 1. The null slots keep later entries at fixed
                    // indices, so Fresh air damper sits at 8 and HP Stage1 at 13 instead of moving
                    // down. C5_DEFAULT_PAR_ARR relies on slots 5 and 6 being the supply and
                    // exhaust fans.
                    _DataArr[1] = new CommonData[]
                    {
                        new AnalogData(STRG_HOT_WATER, 1),
                        new AnalogData(STRG_COLD_WATER, 1),
                        new AnalogData(STRG_HUMIDIFIER, 1),
                        new AnalogData(STRG_HEAT_EXCHANGE, 1),
                        new AnalogData(STRG_RECIRC, 1),
                        new AnalogData(STRG_SUPP_FAN, 1),
                        new AnalogData(STRG_EXHOUST_FAN, 1),
                        null,
                        new AnalogData(STRG_FRESH_AIR_DUMP, 1),
                        new AnalogData(STRG_EXHOUST_AIR_DUMP, 1),
                        new AnalogData(STRG_EL_HEATER, 1),
                        null,
                        null,
                        new AnalogData(STRG_HP_STAGE_1, 1),
                        null
                    };

                    // Digital row 2, with no inverted entries. Pos runs 0 to 8, skips 9, continues
                    // 10 to 12, and the last entry uses 31. On takes the consecutive values 10 to
                    // 22.
                    _DataArr[2] = new CommonData[]
                    {
                        new DigitalData(STRG_OVR, false, 0, 10, 0),
                        new DigitalData(STRG_FIRE_SYS, false, 1, 11, 0),
                        new DigitalData(STRG_EXTERNAL_STOP, false, 2, 12, 0),
                        new DigitalData(STRG_CTRL, false, 3, 13, 0),
                        new DigitalData(STRG_EL_HEATER_PROTECT, false, 4, 14, 0),
                        new DigitalData(STRG_SUPP_FAN_FAIL, false, 5, 15, 0),
                        new DigitalData(STRG_EXTR_FAN_FAIL, false, 6, 16, 0),
                        new DigitalData(STRG_OUTDOOR_AIR_FLTR, false, 7, 17, 0),
                        new DigitalData(STRG_EXTR_AIR_FLTR, false, 8, 18, 0),
                        new DigitalData(STRG_HP_STAGE1_FAIL, false, 10, 19, 0),
                        new DigitalData(STRG_HP_STAGE2_FAIL, false, 11, 20, 0),
                        new DigitalData(STRG_HP_STAGE3_FAIL, false, 12, 21, 0),
                        new DigitalData(STRG_SYSTEM_START, false, 31, 22, 0)
                    };

                    // Digital row 3. Pos runs 0 to 9 and 11 to 16, with 10 absent. On continues
                    // from row 2 with 23 to 38, so On values are unique across both digital rows
                    // of this table.
                    _DataArr[3] = new CommonData[]
                    {
                        new DigitalData(STRG_HEATING_WATER_PUMP, false, 0, 23, 0),
                        new DigitalData(STRG_COOLING_WATER_PUMP, false, 1, 24, 0),
                        new DigitalData(STRG_DX_STAGE1_OPERATION, false, 2, 25, 0),
                        new DigitalData(STRG_DX_STAGE2_OPERATION, false, 3, 26, 0),
                        new DigitalData(STRG_DX_STAGE3_OPERATION, false, 4, 27, 0),
                        new DigitalData(STRG_ALARM_INDI, false, 5, 28, 0),
                        new DigitalData(STRG_RUN_INDI, false, 6, 29, 0),
                        new DigitalData(STRG_AIR_DUMPER, false, 7, 30, 0),
                        new DigitalData(STRG_EL_HEATER_STAGE1, false, 8, 31, 0),
                        new DigitalData(STRG_EL_HEATER_STAGE2, false, 9, 32, 0),
                        new DigitalData(STRG_HP_STAGE2, false, 11, 33, 0),
                        new DigitalData(STRG_HP_STAGE3, false, 12, 34, 0),
                        new DigitalData(STRG_HP_REVERSE, false, 13, 35, 0),
                        new DigitalData(STRG_HP_BYPASS, false, 14, 36, 0),
                        new DigitalData(STRG_HP_OPERATION, false, 15, 37, 0),
                        new DigitalData(STRG_HP_TRAY_HEATING, false, 16, 38, 0)
                    };
                }
                // Returns the cached reference, not a copy. A caller that modifies a row or an
                // entry modifies the table every later reader sees.
                return _DataArr;
            }
        }

        /// <summary>
        /// Default channel selection for C5: the first three air temperatures from row 0, the
        /// supply and exhaust fans from row 1, then Air dampers and Alarm indication from row 3.
        /// Each read returns a new array, but its elements are the cached entries. The indices
        /// assume the cache holds the C5 layout; with another family's table cached, row 1 or row 3
        /// may be shorter or null and the read throws.
        /// </summary>
        public static CommonData[] C5_DEFAULT_PAR_ARR
        {
            get
            {
                return new CommonData[]
                {
                    C5_DataArr[0][0], C5_DataArr[0][1], C5_DataArr[0][2],
                    C5_DataArr[1][5], C5_DataArr[1][6],
                    C5_DataArr[3][7], C5_DataArr[3][5]
                };
            }
        }

        public const string AXIS_TYPE_DIGITAL = "digital";

        /// <summary>
        /// Used at slot 9 of C5 row 0. As a constant it is available there even though it is
        /// declared after that getter.
        /// </summary>
        public const string STRG_HP_AIR_PRES_DROP = "HP air pres. drop, %";

        /// <summary>
        /// CAREL layout, which fills only row 0 (22 analog entries) and row 2 (6 digital entries);
        /// rows 1 and 3 stay null. GetDefaultCfgStr therefore writes a #DIN section but no #DOUT
        /// section for this family, and GetIndexes skips the missing rows.
        /// </summary>
        public static CommonData[][] CAREL_DataArr
        {
            get
            {
                if (_DataArr == null)
                {
                    _DataArr = new CommonData[4][];

                    // Per-circuit temperatures and superheat use Div 10, while the three EXV
                    // positions and the compressor status use 1. Motor current and voltage close
                    // the row at slots 20 and 21, the two entries CAREL_DEFAULT_PAR_ARR picks.
                    _DataArr[0] = new CommonData[]{
                        new AnalogData(STRG_1_CIRCUIT_ROTOR_SPEED_POWER_PLUS, 10),
                        new AnalogData(STRG_1_CIRCUIT_DISCHARGE_TEMPERATURE, 10),
                        new AnalogData(STRG_1_CIRCUIT_CONDENSATION_TEMPERATURE, 10),
                        new AnalogData(STRG_1_CIRCUIT_SUCTION_TEMPERATURE, 10),
                        new AnalogData(STRG_1_CIRCUIT_EVAPORATION_TEMPERATURE, 10),
                        new AnalogData(STRG_1_CIRCUIT_SUPERHEAT, 10),
                        new AnalogData(STRG_1_EXV_POSITION, 1),
                        new AnalogData(STRG_2_EXV_POSITION, 1),
                        new AnalogData(STRG_3_EXV_POSITION, 1),
                        new AnalogData(STRG_CIRCUIT_BLDC_COMPRESOR_STATUS, 1),
                        new AnalogData(STRG_2_CIRCUIT_DISCHARGE_TEMPERATURE, 10),
                        new AnalogData(STRG_2_CIRCUIT_CONDENSATION_TEMPERATURE, 10),
                        new AnalogData(STRG_2_CIRCUIT_SUCTION_TEMPERATURE, 10),
                        new AnalogData(STRG_2_CIRCUIT_EVAPORATION_TEMPERATURE, 10),
                        new AnalogData(STRG_2_CIRCUIT_SUPERHEAT, 10),
                        new AnalogData(STRG_3_CIRCUIT_DISCHARGE_TEMPERATURE, 10),
                        new AnalogData(STRG_3_CIRCUIT_CONDENSATION_TEMPERATURE, 10),
                        new AnalogData(STRG_3_CIRCUIT_SUCTION_TEMPERATURE, 10),
                        new AnalogData(STRG_3_CIRCUIT_EVAPORATION_TEMPERATURE, 10),
                        new AnalogData(STRG_3_CIRCUIT_SUPERHEAT, 10),
                        new AnalogData(STRG_1_CIRCUIT_MOTOR_CURRENT, 10),
                        new AnalogData(STRG_1_CIRCUIT_MOTOR_VOLTAGE, 10)
                    };

                    // Digital row 2: Pos 0 to 5, On 23 to 28, none inverted.
                    _DataArr[2] = new CommonData[]{
                        new DigitalData(STRG_COMPR_1_STAT_BIN, false, 0, 23, 0),
                        new DigitalData(STRG_COMPR_2_STAT_BIN, false, 1, 24, 0),
                        new DigitalData(STRG_COMPR_3_STAT_BIN, false, 2, 25, 0),
                        new DigitalData(STRG_HOT_GAS_BYPASS_VLV_1, false, 3, 26, 0),
                        new DigitalData(STRG_HOT_GAS_BYPASS_VLV_2, false, 4, 27, 0),
                        new DigitalData(STRG_HOT_GAS_BYPASS_VLV_3, false, 5, 28, 0)
                    };
                }
                return _DataArr;
            }
        }

        /// <summary>
        /// Defaults to the motor current and motor voltage entries of row 0. With the CAREL table
        /// cached, GetDefaultCfgStr(CAREL_DEFAULT_PAR_ARR, CAREL_DataArr) returns "#1;1 Circuit
        /// Motor Current, A;1 Circuit Motor Voltage,
        /// V;#CFG;7;105;0;10;#DIN;23:0;24:0;25:0;26:0;27:0;28:0".
        /// </summary>
        public static CommonData[] CAREL_DEFAULT_PAR_ARR
        {
            get
            {
                return new CommonData[]
                {
                    CAREL_DataArr[0][20], CAREL_DataArr[0][21]
                };
            }
        }

        /// <summary>
        /// Has only static members, so both buffers belong to the type and are shared program-wide
        /// rather than per struct value.
        /// </summary>
        public struct XYData
        {
            /// <summary>
            /// Allocated once when XYData is first touched: full (200000) doubles here and normal
            /// (60000) in xOriginalCoordinates, which is 1,600,000 and 480,000 bytes of element
            /// data.
            /// </summary>
            public static double[] xCoordinates = new double[full];
            public static double[] xOriginalCoordinates = new double[normal];
        }

        /// <summary>
        /// CAREL captions are static fields rather than constants, so they are set during static
        /// initialization and can be reassigned. A reassignment affects only entries built
        /// afterwards, because each entry keeps the string it received in its constructor.
        /// </summary>
        public static string STRG_1_CIRCUIT_ROTOR_SPEED_POWER_PLUS = "1 Circuit Rotor Speed Power Plus, RPS";
        public static string STRG_1_CIRCUIT_DISCHARGE_TEMPERATURE = "1 Circuit Discharge Temp., C";
        public static string STRG_1_CIRCUIT_CONDENSATION_TEMPERATURE = "1 Circuit Condensation Temp., C";
        public static string STRG_1_CIRCUIT_SUCTION_TEMPERATURE = "1 Circuit Suction Temp., C";
        public static string STRG_1_CIRCUIT_EVAPORATION_TEMPERATURE = "1 Circuit Evaporation Temp., C";
        public static string STRG_1_CIRCUIT_SUPERHEAT = "1 Circuit Superheat, C";
        public static string STRG_1_EXV_POSITION = "1 Circuit EXV Position, %";
        public static string STRG_2_EXV_POSITION = "2 Circuit EXV Position, %";
        public static string STRG_3_EXV_POSITION = "3 Circuit EXV Position, %";
        public static string STRG_CIRCUIT_BLDC_COMPRESOR_STATUS = "Circuit BLDC Compressor Status";
        public static string STRG_2_CIRCUIT_DISCHARGE_TEMPERATURE = "2 Circuit Discharge Temp., C";
        public static string STRG_2_CIRCUIT_CONDENSATION_TEMPERATURE = "2 Circuit Condensation Temp., C";
        public static string STRG_2_CIRCUIT_SUCTION_TEMPERATURE = "2 Circuit Suction Temp., C";
        public static string STRG_2_CIRCUIT_EVAPORATION_TEMPERATURE = "2 Circuit Evaporation Temp., C";
        public static string STRG_2_CIRCUIT_SUPERHEAT = "2 Circuit Superheat, C";
        public static string STRG_3_CIRCUIT_DISCHARGE_TEMPERATURE = "3 Circuit Discharge Temp., C";
        public static string STRG_3_CIRCUIT_CONDENSATION_TEMPERATURE = "3 Circuit Condensation Temp., C";
        public static string STRG_3_CIRCUIT_SUCTION_TEMPERATURE = "3 Circuit Suction Temp.e, C";
        public static string STRG_3_CIRCUIT_EVAPORATION_TEMPERATURE = "3 Circuit Evaporation Temp., C";
        public static string STRG_3_CIRCUIT_SUPERHEAT = "3 Circuit Superheat, C";
        public static string STRG_1_CIRCUIT_MOTOR_CURRENT = "1 Circuit Motor Current, A";
        public static string STRG_1_CIRCUIT_MOTOR_VOLTAGE = "1 Circuit Motor Voltage, V";
        public static string STRG_COMPR_1_STAT_BIN = "Compr 1 Status Binary";
        public static string STRG_COMPR_2_STAT_BIN = "Compr 2 Status Binary";
        public static string STRG_COMPR_3_STAT_BIN = "Compr 3 Status Binary";
        public static string STRG_HOT_GAS_BYPASS_VLV_1 = "Hot Gas Bypass Vlv 1";
        public static string STRG_HOT_GAS_BYPASS_VLV_2 = "Hot Gas Bypass Vlv 2";
        public static string STRG_HOT_GAS_BYPASS_VLV_3 = "Hot Gas Bypass Vlv 3";

        /// <summary>
        /// TRV layout, whose captions are written as literals. All four rows are filled: 24 analog
        /// inputs, 15 analog outputs, and 6 and 12 digital entries, each group covering circuits
        /// CR1 to CR3.
        /// </summary>
        public static CommonData[][] TRV_DataArr
        {
            get
            {
                if (_DataArr == null)
                {
                    _DataArr = new CommonData[4][];

                    // Pressures use Div 100, and temperatures and superheat use Div 10. Slots
                    // follow quantity × 3 + circuit (counting from 0), so CR1 discharge pressure
                    // is slot 4 × 3 + 0 = 12 and CR1 discharge temperature is 15.
                    // TRV_DEFAULT_PAR_ARR picks those two slots.
                    _DataArr[0] = new CommonData[]{
                        new AnalogData("CR1 suction pressure, Pa", 100),
                        new AnalogData("CR2 suction pressure, Pa", 100),
                        new AnalogData("CR3 suction pressure, Pa", 100),
                        new AnalogData("CR1 suction temperature, C", 10),
                        new AnalogData("CR2 suction temperature, C", 10),
                        new AnalogData("CR3 suction temperature, C", 10),
                        new AnalogData("CR1 evaporation temperature, C", 10),
                        new AnalogData("CR2 evaporation temperature, C", 10),
                        new AnalogData("CR3 evaporation temperature, C", 10),
                        new AnalogData("CR1 superheat, K", 10),
                        new AnalogData("CR2 superheat, K", 10),
                        new AnalogData("CR3 superheat, K", 10),
                        new AnalogData("CR1 discharge pressure, Pa", 100),
                        new AnalogData("CR2 discharge pressure, Pa", 100),
                        new AnalogData("CR3 discharge pressure, Pa", 100),
                        new AnalogData("CR1 discharge temperature, C", 10),
                        new AnalogData("CR2 discharge temperature, C", 10),
                        new AnalogData("CR3 discharge temperature, C", 10),
                        new AnalogData("CR1 condensation temperature, C", 10),
                        new AnalogData("CR2 condensation temperature, C", 10),
                        new AnalogData("CR3 condensation temperature, C", 10),
                        new AnalogData("CR1 heatpump air temperature, C", 10),
                        new AnalogData("CR2 heatpump air temperature, C", 10),
                        new AnalogData("CR3 heatpump air temperature, C", 10)
                    };

                    // Every output here uses Div 10. With the same quantity × 3 + circuit scheme,
                    // CR1 actual speed is slot 6 and CR1 EXV actual position is slot 12.
                    _DataArr[1] = new CommonData[]{
                        new AnalogData("CR1 compressor speed setpoint, %", 10),
                        new AnalogData("CR2 compressor speed setpoint, %", 10),
                        new AnalogData("CR3 compressor speed setpoint, %", 10),
                        new AnalogData("CR1 compressor calculated setpoint, %", 10),
                        new AnalogData("CR2 compressor calculated setpoint, %", 10),
                        new AnalogData("CR3 compressor calculated setpoint, %", 10),
                        new AnalogData("CR1 compressor actual speed, %", 10),
                        new AnalogData("CR2 compressor actual speed, %", 10),
                        new AnalogData("CR3 compressor actual speed, %", 10),
                        new AnalogData("CR1 EXV setpoint, %", 10),
                        new AnalogData("CR2 EXV setpoint, %", 10),
                        new AnalogData("CR3 EXV setpoint, %", 10),
                        new AnalogData("CR1 EXV actual position, %", 10),
                        new AnalogData("CR2 EXV actual position, %", 10),
                        new AnalogData("CR3 EXV actual position, %", 10)
                    };

                    // Three circuits share each Pos (0 for the low-pressure alarms, 1 for the
                    // high-pressure alarms) and differ only in On, which runs 1 to 6. GetIndexes
                    // still tells them apart because it matches by name, not by Pos.
                    _DataArr[2] = new CommonData[]{
                        new DigitalData("CR1 low pressure alarm", false, 0, 1, 0),
                        new DigitalData("CR2 low pressure alarm", false, 0, 2, 0),
                        new DigitalData("CR3 low pressure alarm", false, 0, 3, 0),
                        new DigitalData("CR1 high pressure alarm", false, 1, 4, 0),
                        new DigitalData("CR2 high pressure alarm", false, 1, 5, 0),
                        new DigitalData("CR3 high pressure alarm", false, 1, 6, 0)
                    };

                    // Same scheme for outputs: Pos 0 to 3 with three circuits each, and On 7 to 18
                    // continuing from row 2.
                    _DataArr[3] = new CommonData[]{
                        new DigitalData("CR1 bypass", false, 0, 7, 0),
                        new DigitalData("CR2 bypass", false, 0, 8, 0),
                        new DigitalData("CR3 bypass", false, 0, 9, 0),
                        new DigitalData("CR1 reverse", false, 1, 10, 0),
                        new DigitalData("CR2 reverse", false, 1, 11, 0),
                        new DigitalData("CR3 reverse", false, 1, 12, 0),
                        new DigitalData("CR1 tray heating", false, 2, 13, 0),
                        new DigitalData("CR2 tray heating", false, 2, 14, 0),
                        new DigitalData("CR3 tray heating", false, 2, 15, 0),
                        new DigitalData("CR1 defrost", false, 3, 16, 0),
                        new DigitalData("CR2 defrost", false, 3, 17, 0),
                        new DigitalData("CR3 defrost", false, 3, 18, 0)
                    };
                }
                return _DataArr;
            }
        }

        /// <summary>
        /// TRV defaults: CR1 suction pressure and temperature, CR1 discharge pressure and
        /// temperature, CR1 actual compressor speed and CR1 EXV actual position.
        /// </summary>
        public static CommonData[] TRV_DEFAULT_PAR_ARR
        {
            get
            {
                return new CommonData[]
                {
                    TRV_DataArr[0][0], TRV_DataArr[0][3], TRV_DataArr[0][12], TRV_DataArr[0][15],
                    TRV_DataArr[1][6], TRV_DataArr[1][12]
                };
            }
        }

        /// <summary>
        /// C6 layout for log version 100: 10 analog inputs, 10 analog outputs, 5 digital inputs,
        /// and 12 digital outputs followed by a closing null.
        /// </summary>
        public static CommonData[][] C6_100_DataArr
        {
            get
            {
                if (_DataArr == null)
                {
                    _DataArr = new CommonData[4][];

                    _DataArr[0] = new CommonData[]
                    {
                        new AnalogData(STRG_C6_SUPPL_TEMP, 10),
                        new AnalogData(STRG_C6_EXTR_TEMP, 10),
                        new AnalogData(STRG_C6_OUTD_TEMP, 10),
                        new AnalogData(STRG_C6_EXHOUST_TEMP, 10),
                        new AnalogData(STRG_C6_WATER_TEMP, 10),
                        new AnalogData(STRG_C6_SUPPL_AIR_PRESS, 1),
                        new AnalogData(STRG_C6_EXHOUST_AIR_PRESS, 1),
                        new AnalogData(STRG_C6_AIRQUAL_HUM_AIR_B8, 1),
                        new AnalogData(STRG_C6_AIRQUAL_HUM_AIR_B9, 1),
                        new AnalogData(STRG_C6_SUPPL_TEMP_B10, 10)
                    };

                    // Outputs use Div 10, except the two voltage outputs at slots 8 and 9, which
                    // use 100.
                    _DataArr[1] = new CommonData[]
                    {
                        new AnalogData(STRG_C6_HEAT_EXCH, 10),
                        new AnalogData(STRG_C6_EXTR_WATER_COIL, 10),
                        new AnalogData(STRG_C6_DX_UNIT, 10),
                        new AnalogData(STRG_C6_AOUT_AUX_10V, 10),
                        new AnalogData(STRG_C6_SUPPL_FAN, 10),
                        new AnalogData(STRG_C6_EXHOUST_FAN, 10),
                        new AnalogData(STRG_C6_EL_HEATER, 10),
                        new AnalogData(STRG_C6_EL_PREHEAT, 10),
                        new AnalogData(STRG_C6_OUTPUT_B6, 100),
                        new AnalogData(STRG_C6_OUTPUT_B7, 100)
                    };

                    // OVR, Kitchen and Fireplace are the only inverted entries. Start_stop uses
                    // Pos 15 instead of continuing at 4, and On runs 1 to 5.
                    _DataArr[2] = new CommonData[]
                    {
                        new DigitalData(STRG_C6_OVR, true, 0, 1, 0),
                        new DigitalData(STRG_C6_KITCHEN, true, 1, 2, 0),
                        new DigitalData(STRG_C6_FIREPLACE, true, 2, 3, 0),
                        new DigitalData(STRG_C6_FIRE, false, 3, 4, 0),
                        new DigitalData(STRG_C6_START_STOP, false, 15, 5, 0)
                    };

                    // Pos runs 0 to 11. On starts at 5, the same value as Start_stop in row 2, and
                    // runs to 16. The final null adds an empty slot that GetDefaultCfgStr and
                    // GetIndexes skip.
                    _DataArr[3] = new CommonData[]{
                        new DigitalData(STRG_C6_AUX_24V, false, 0, 5, 0),
                        new DigitalData(STRG_C6_HEATING, false, 1, 6, 0),
                        new DigitalData(STRG_C6_COOLING, false, 2, 7, 0),
                        new DigitalData(STRG_C6_ALARM, false, 3, 8, 0),
                        new DigitalData(STRG_C6_HEATING_WATER_PUMP, false, 4, 9, 0),
                        new DigitalData(STRG_C6_AIR_DAMP_AND_FANS, false, 5, 10, 0),
                        new DigitalData(STRG_C6_AIR_DAMP_PWR, false, 6, 11, 0),
                        new DigitalData(STRG_C6_AUX_5V, false, 7, 12, 0),
                        new DigitalData(STRG_C6_DOUT_AUX_10V, false, 8, 13, 0),
                        new DigitalData(STRG_C6_AUX_12V, false, 9, 14, 0),
                        new DigitalData(STRG_C6_OP1_PWR, false, 10, 15, 0),
                        new DigitalData(STRG_C6_OP2_PWR, false, 11, 16, 0),
                        null
                    };
                }
                return _DataArr;
            }
        }

        /// <summary>
        /// Picks the supply, extract and outdoor temperatures from slots 0 to 2. The C6_100, C6_101
        /// and C8 tables all hold entries with these names at those slots.
        /// </summary>
        public static CommonData[] C6_100_DEFAULT_PAR_ARR
        {
            get
            {
                return new CommonData[]
                {
                    C6_100_DataArr[0][0], C6_100_DataArr[0][1], C6_100_DataArr[0][2]
                };
            }
        }

        /// <summary>
        /// C6 layout for log version 101: identical to version 100 except that row 0 adds four
        /// panel readings at slots 10 to 13.
        /// </summary>
        public static CommonData[][] C6_101_DataArr
        {
            get
            {
                if (_DataArr == null)
                {
                    _DataArr = new CommonData[4][];

                    // The panel temperatures use Div 10 and the panel humidities use Div 1.
                    _DataArr[0] = new CommonData[]{
                        new AnalogData(STRG_C6_SUPPL_TEMP, 10),
                        new AnalogData(STRG_C6_EXTR_TEMP, 10),
                        new AnalogData(STRG_C6_OUTD_TEMP, 10),
                        new AnalogData(STRG_C6_EXHOUST_TEMP, 10),
                        new AnalogData(STRG_C6_WATER_TEMP, 10),
                        new AnalogData(STRG_C6_SUPPL_AIR_PRESS, 1),
                        new AnalogData(STRG_C6_EXHOUST_AIR_PRESS, 1),
                        new AnalogData(STRG_C6_AIRQUAL_HUM_AIR_B8, 1),
                        new AnalogData(STRG_C6_AIRQUAL_HUM_AIR_B9, 1),
                        new AnalogData(STRG_C6_SUPPL_TEMP_B10, 10),
                        new AnalogData(C6_PANEL1_TEMP, 10),
                        new AnalogData(C6_PANEL1_HUMIDITY, 1),
                        new AnalogData(C6_PANEL2_TEMP, 10),
                        new AnalogData(C6_PANEL2_HUMIDITY, 1)
                    };

                    _DataArr[1] = new CommonData[]
                    {
                        new AnalogData(STRG_C6_HEAT_EXCH, 10),
                        new AnalogData(STRG_C6_EXTR_WATER_COIL, 10),
                        new AnalogData(STRG_C6_DX_UNIT, 10),
                        new AnalogData(STRG_C6_AOUT_AUX_10V, 10),
                        new AnalogData(STRG_C6_SUPPL_FAN, 10),
                        new AnalogData(STRG_C6_EXHOUST_FAN, 10),
                        new AnalogData(STRG_C6_EL_HEATER, 10),
                        new AnalogData(STRG_C6_EL_PREHEAT, 10),
                        new AnalogData(STRG_C6_OUTPUT_B6, 100),
                        new AnalogData(STRG_C6_OUTPUT_B7, 100)
                    };

                    _DataArr[2] = new CommonData[]
                    {
                        new DigitalData(STRG_C6_OVR, true, 0, 1, 0),
                        new DigitalData(STRG_C6_KITCHEN, true, 1, 2, 0),
                        new DigitalData(STRG_C6_FIREPLACE, true, 2, 3, 0),
                        new DigitalData(STRG_C6_FIRE, false, 3, 4, 0),
                        new DigitalData(STRG_C6_START_STOP, false, 15, 5, 0)
                    };

                    _DataArr[3] = new CommonData[]{
                        new DigitalData(STRG_C6_AUX_24V, false, 0, 5, 0),
                        new DigitalData(STRG_C6_HEATING, false, 1, 6, 0),
                        new DigitalData(STRG_C6_COOLING, false, 2, 7, 0),
                        new DigitalData(STRG_C6_ALARM, false, 3, 8, 0),
                        new DigitalData(STRG_C6_HEATING_WATER_PUMP, false, 4, 9, 0),
                        new DigitalData(STRG_C6_AIR_DAMP_AND_FANS, false, 5, 10, 0),
                        new DigitalData(STRG_C6_AIR_DAMP_PWR, false, 6, 11, 0),
                        new DigitalData(STRG_C6_AUX_5V, false, 7, 12, 0),
                        new DigitalData(STRG_C6_DOUT_AUX_10V, false, 8, 13, 0),
                        new DigitalData(STRG_C6_AUX_12V, false, 9, 14, 0),
                        new DigitalData(STRG_C6_OP1_PWR, false, 10, 15, 0),
                        new DigitalData(STRG_C6_OP2_PWR, false, 11, 16, 0),
                        null
                    };
                }
                return _DataArr;
            }
        }

        /// <summary>
        /// Same three temperatures as C6_100_DEFAULT_PAR_ARR, taken from the 101 table.
        /// </summary>
        public static CommonData[] C6_101_DEFAULT_PAR_ARR
        {
            get
            {
                return new CommonData[]
                {
                    C6_101_DataArr[0][0], C6_101_DataArr[0][1], C6_101_DataArr[0][2]
                };
            }
        }

        /// <summary>
        /// C8 layout: a reduced C6 set with 10 analog inputs, 5 analog outputs, 3 digital inputs
        /// and 7 digital outputs, and no null slots.
        /// </summary>
        public static CommonData[][] C8_DataArr
        {
            get
            {
                if (_DataArr == null)
                {
                    _DataArr = new CommonData[4][];

                    // Row order differs from C6: supply temperature B10 moves to slot 3, water
                    // temperature to 4, and only one air-quality input remains, so C6 slot numbers
                    // do not carry over to this row.
                    _DataArr[0] = new CommonData[]
                    {
                        new AnalogData(STRG_C6_SUPPL_TEMP, 10),
                        new AnalogData(STRG_C6_EXTR_TEMP, 10),
                        new AnalogData(STRG_C6_OUTD_TEMP, 10),
                        new AnalogData(STRG_C6_SUPPL_TEMP_B10, 10),
                        new AnalogData(STRG_C6_WATER_TEMP, 10),
                        new AnalogData(STRG_C6_AIRQUAL_HUM_AIR_B8, 1),
                        new AnalogData(C6_PANEL1_TEMP, 10),
                        new AnalogData(C6_PANEL1_HUMIDITY, 1),
                        new AnalogData(C6_PANEL2_TEMP, 10),
                        new AnalogData(C6_PANEL2_HUMIDITY, 1)
                    };

                    // The 0-10V output has a literal caption and Div 1, unlike the Div 10 outputs
                    // around it.
                    _DataArr[1] = new CommonData[]
                    {
                        new AnalogData(STRG_C6_HEAT_EXCH, 10),
                        new AnalogData("Analog output 0-10V, %", 1),
                        new AnalogData(STRG_C6_SUPPL_FAN, 10),
                        new AnalogData(STRG_C6_EXHOUST_FAN, 10),
                        new AnalogData(STRG_C6_EL_HEATER, 10)
                    };

                    // Keeps the Pos, On and Invert values of the matching C6 entries, so the gaps
                    // remain: Pos 0, 3 and 15, and On 1, 4 and 5.
                    _DataArr[2] = new CommonData[]
                    {
                        new DigitalData(STRG_C6_OVR, true, 0, 1, 0),
                        new DigitalData(STRG_C6_FIRE, false, 3, 4, 0),
                        new DigitalData(STRG_C6_START_STOP, false, 15, 5, 0)
                    };

                    // Also keeps the C6 values, so Pos lies between 1 and 10 with gaps and On
                    // between 6 and 15. The air damper entry has its own literal caption.
                    _DataArr[3] = new CommonData[]{
                        new DigitalData(STRG_C6_HEATING, false, 1, 6, 0),
                        new DigitalData(STRG_C6_COOLING, false, 2, 7, 0),
                        new DigitalData("Air dampers control", false, 5, 10, 0),
                        new DigitalData(STRG_C6_AIR_DAMP_PWR, false, 6, 11, 0),
                        new DigitalData(STRG_C6_DOUT_AUX_10V, false, 8, 13, 0),
                        new DigitalData(STRG_C6_AUX_12V, false, 9, 14, 0),
                        new DigitalData(STRG_C6_OP1_PWR, false, 10, 15, 0)
                    };
                }
                return _DataArr;
            }
        }

        /// <summary>
        /// Same supply, extract and outdoor temperatures as the C6 defaults, taken from the C8
        /// table.
        /// </summary>
        public static CommonData[] C8_DEFAULT_PAR_ARR
        {
            get
            {
                return new CommonData[]
                {
                    C8_DataArr[0][0], C8_DataArr[0][1], C8_DataArr[0][2]
                };
            }
        }

        /// <summary>
        /// Builds the factory-default configuration text: "#1;" and each picked name followed by
        /// ';', then "#CFG;" and the four DEFAULT_GRAPH_CFG_ARR values. Next come "#DIN;" with
        /// On:Off pairs from row 2 and "#DOUT;" with pairs from row 3; each section is written only
        /// if its row is non-null, and null slots are skipped. defDataArr must have at least four
        /// rows, and a null entry in defParArr throws when its Name is read.
        /// </summary>
        public static string GetDefaultCfgStr(CommonData[] defParArr, CommonData[][] defDataArr)
        {
            string ret = "#1;";

            foreach (var t in defParArr)
            {
                ret = ret + t.Name + ";";
            }

            ret = ret + "#CFG;";

            foreach (var t in DEFAULT_GRAPH_CFG_ARR)
            {
                ret = ret + $"{t};";
            }

            if (defDataArr[2] != null)
            {
                ret = ret + "#DIN;";

                // The loop variable's declared type casts each element. Null slots pass the cast
                // and are skipped below, while an AnalogData element in this row would throw
                // InvalidCastException.
                foreach (DigitalData t in defDataArr[2])
                {
                    if (t != null)
                    {
                        ret = ret + $"{t.On}:{t.Off};";
                    }
                }
            }

            if (defDataArr[3] != null)
            {
                ret = ret + "#DOUT;";

                foreach (DigitalData t in defDataArr[3])
                {
                    if (t != null)
                    {
                        ret = ret + $"{t.On}:{t.Off};";
                    }
                }
            }

            // At this point the text always ends with ';', since "#CFG;" and its four values are
            // written unconditionally, so removing the last character never cuts content. Example
            // for C6_100: "...#DIN;1:0;2:0;3:0;4:0;5:0;#DOUT;5:0;...;16:0".
            return ret.Remove(ret.Length - 1);
        }

        /// <summary>
        /// Drops the cached table, so the next *_DataArr read builds its own layout with On and Off
        /// back at their literal values. Call it before switching to another log family. Arrays or
        /// entries already handed out keep pointing at the old objects.
        /// </summary>
        public static void ResetDataArr()
        {
            _DataArr = null;
        }

        /// <summary>
        /// Maps a table row index to its kind: rows 0 and 1 are analog and rows 2 and 3 are
        /// digital, matching every table's layout. Any value below 0 or above 3 throws
        /// IndexOutOfRangeException, including the -1 that GetIndexes returns for an unknown name.
        /// </summary>
        public static string GetLineType(int index1)
        {
            if (index1 < 0)
            {
                throw new IndexOutOfRangeException();
            }

            if (index1 < 2)
            {
                return "Analog";
            }

            if (index1 < 4)
            {
                return "Digital";
            }

            throw new IndexOutOfRangeException();
        }

        /// <summary>
        /// Overload for callers that need only the row; the slot index is discarded.
        /// </summary>
        public static void GetIndexes(CommonData[][] dataArr, string name, out int index1)
        {
            int i;

            GetIndexes(dataArr, name, out index1, out i);
        }

        /// <summary>
        /// Finds a channel by exact name. Rows are searched in order 0 to 3, and within a row the
        /// first matching slot wins, so a duplicated name reports its lowest row and slot. Null
        /// rows are skipped, but a null dataArr throws. Example: "Fire" in C8_DataArr gives row 2,
        /// slot 1.
        /// </summary>
        public static void GetIndexes(CommonData[][] dataArr, string name, out int index1, out int index2)
        {
            int i, j;

            for (i = 0; i < dataArr.Length; i++)
            {
                if (dataArr[i] != null)
                {
                    // The ?. guard makes a null slot compare as not matching instead of throwing.
                    j = Array.FindIndex(dataArr[i], obj => obj?.Name == name);
                    if (j >= 0)
                    {
                        index1 = i;
                        index2 = j;
                        return;
                    }
                }
            }

            // Not found: both outputs are -1. This covers an empty dataArr and a name that no
            // entry carries.
            index1 = index2 = -1;
        }

        /// <summary>
        /// The settings folder is the parent of Application.UserAppDataPath, whose last segment is
        /// the product version folder. The config files therefore sit one level up and are shared
        /// by every version. A trailing backslash is appended so a file name can be concatenated
        /// directly, e.g. CONFIG_FILE_PATCH + CFG_C8_FILE_NAME.
        /// </summary>
        public static string CONFIG_FILE_PATCH = Path.GetDirectoryName(Application.UserAppDataPath) + @"\";
        /// <summary>
        /// Folder of the running executable, with a trailing backslash.
        /// </summary>
        public static string EXECUTABLE_FILE_PATCH = Path.GetDirectoryName(Application.ExecutablePath) + @"\";
        public static string USER_APP_FILE_PATCH = Path.GetDirectoryName(Application.UserAppDataPath) + @"\";

        /// <summary>
        /// OpenFileDialog filter format: a caption, '|', then ';'-separated patterns, so all four
        /// extensions are offered in one entry.
        /// </summary>
        public const string OPEN_LOG_FILTER = "C5,C6 log files (*.bin, *.binc, *.l, *.tbin,)|*.bin;*.binc;*.l;*.tbin";

        public const string BTN_DEFAULTS_TXT = "Factory default";
        public const int BTN_DEFAULTS_WIDTH = 101;

        /// <summary>
        /// Per-family configuration file names; FILE_NAMES chooses one by log version number.
        /// </summary>
        public const string CFG_FILE_NAME = "plotter_cfg.txt";
        public const string CFG_CAREL_FILE_NAME = "plotter_carel_cfg.txt";
        public const string CFG_TRV_FILE_NAME = "plotter_trv_cfg.txt";
        public const string CFG_C6_FILE_NAME = "plotter_c6_cfg.txt";
        public const string CFG_C6_FILE_NAME_101 = "plotter_c6_cfg_101.txt";
        public const string CFG_C8_FILE_NAME = "plotter_c8_cfg.txt";

        /// <summary>
        /// Maps a log version number to its configuration file: 2 to CFG_FILE_NAME, 3 to the CAREL
        /// file, TRV_VER (4) to the TRV file, 100 and 101 to the two C6 files, and C8_LOG_VER (111)
        /// to the C8 file. The indexer throws KeyNotFoundException for an unlisted version, while
        /// TryGetValue returns false instead.
        /// </summary>
        public static readonly Dictionary<int, string> FILE_NAMES = new Dictionary<int, string>
        {
            { 2, CFG_FILE_NAME },
            { 3, CFG_CAREL_FILE_NAME },
            { TRV_VER, CFG_TRV_FILE_NAME },
            { 100, CFG_C6_FILE_NAME },
            { 101, CFG_C6_FILE_NAME_101 },
            { C8_LOG_VER, CFG_C8_FILE_NAME }
        };

        /// <summary>
        /// Message texts are read from the resources once, during static initialization. They keep
        /// the culture in effect at that moment.
        /// </summary>
        public static string STRG_MESSAGE_1 = Resources.SETTINGS_ERROR_1_MESSAGE;
        /// <summary>
        /// Creates a SplashScreen form while Defines is being initialized, only to read its version
        /// label. The label text is wrapped in parentheses in front of the resource message, and
        /// the form instance is not kept.
        /// </summary>
        public static string STRG_MESSAGE_2 = "(" + new SplashScreen().lbl_version.Text + ")" + Resources.FILE_SUPPORT_ERROR_MESSAGE;
        public static string STRG_MESSAGE_3 = Resources.FILE_CORUPTED_ERROR_MESSAGE;
        public static string STRG_MESSAGE_4 = Resources.ACCESS_DENIED_ERROR_MESSAGE;

        public const string APP_IMG_NAME = "img_log_ploter.png";
        public const string LOGO_NAME = "obrobex_logo.png";

        public const string HTML_INFO = "Obrobex UAB, Example str. 1, 00000 Example City, Phone: +000 (0) 000 00 00, www.obrobex.example";
        public const string APP_NAME = "LogPlotter";
        public const string FORM1_TEXT = "Obrobex LogPlotter";
        public const string MAIN_WIN_WELCOME_LABEL_TXT = "Welcome to Obrobex LogPlotter.";
        public const string ABOUT_DESCRIPTION_TXT = "Obrobex LogPlotter is the program that allows to analyze the week history of air handling unit operation.\r\n\r\n" +
            "3.0.0.7 Changes:\r\n" +
            "1. Added support for 4 log version (TRV).\r\n" +
            "2. Added changing and saving values \"ON\" and \"OFF\" of digital inputs and outputs for all log versions.\r\n" +
            "3. Removed log handling by file exstension.\r\n\r\n" +
            "3.0.0.6 Changes:\r\n" +
            "1. Added support for 111 log version (C8).\r\n\r\n" +
            "3.0.0.5 Changes:\r\n" +
            "1. Added support for 102 log version (C6).\r\n"+
            "2. Inverted Fireplace, Kitchen Hood, Override and Custom\r\n\r\n" +
            "3.0.0.4 Changes:\r\n" +
            "1. Added support for 101 log version (C6 panels temperature and humidity).\r\n\r\n" +
            "3.0.0.3 Changes:\r\n" +
            "1. Fixed.Exported data to *.csv file are with offset.\r\n\r\n" +
            "3.0.0.2 Changes:\r\n" +
            "1. Reversed time values on graph.\r\n" +
            "2. Reversed Y values on graph.\r\n\r\n" +
            "3.0.0.1 Changes: \r\n" +
            "1. Added wrong file extension and known log version handling.\r\n" +
            "2. Added wrong log version handling.\r\n\r\n" +
            "3.0.0.0 Changes: \r\n" +
            "1.Added TRV Log plotting if file extension *.tbin.";

        public const string LOGO_IMAGE = "iVBORw0KGgoAAAANSUhEUgAAANwAAAAjCAYAAAD/nmRNAAAACXBIWXMAAAsTAAALEwEAmpwYAAAKT2lDQ1\r\n" +
        "BQaG90b3Nob3AgSUNDIHByb2ZpbGUAAHjanVNnVFPpFj333vRCS4iAlEtvUhUIIFJCi4AUkSYqIQkQSogh\r\n" +
        "odkVUcERRUUEG8igiAOOjoCMFVEsDIoK2AfkIaKOg6OIisr74Xuja9a89+bN/rXXPues852zzwfACAyWSD\r\n" +
        "NRNYAMqUIeEeCDx8TG4eQuQIEKJHAAEAizZCFz/SMBAPh+PDwrIsAHvgABeNMLCADATZvAMByH/w/qQplc\r\n" +
        "AYCEAcB0kThLCIAUAEB6jkKmAEBGAYCdmCZTAKAEAGDLY2LjAFAtAGAnf+bTAICd+Jl7AQBblCEVAaCRAC\r\n" +
        "ATZYhEAGg7AKzPVopFAFgwABRmS8Q5ANgtADBJV2ZIALC3AMDOEAuyAAgMADBRiIUpAAR7AGDIIyN4AISZ\r\n" +
        "ABRG8lc88SuuEOcqAAB4mbI8uSQ5RYFbCC1xB1dXLh4ozkkXKxQ2YQJhmkAuwnmZGTKBNA/g88wAAKCRFR\r\n" +
        "Hgg/P9eM4Ors7ONo62Dl8t6r8G/yJiYuP+5c+rcEAAAOF0ftH+LC+zGoA7BoBt/qIl7gRoXgugdfeLZrIP\r\n" +
        "QLUAoOnaV/Nw+H48PEWhkLnZ2eXk5NhKxEJbYcpXff5nwl/AV/1s+X48/Pf14L7iJIEyXYFHBPjgwsz0TK\r\n" +
        "Ucz5IJhGLc5o9H/LcL//wd0yLESWK5WCoU41EScY5EmozzMqUiiUKSKcUl0v9k4t8s+wM+3zUAsGo+AXuR\r\n" +
        "LahdYwP2SycQWHTA4vcAAPK7b8HUKAgDgGiD4c93/+8//UegJQCAZkmScQAAXkQkLlTKsz/HCAAARKCBKr\r\n" +
        "BBG/TBGCzABhzBBdzBC/xgNoRCJMTCQhBCCmSAHHJgKayCQiiGzbAdKmAv1EAdNMBRaIaTcA4uwlW4Dj1w\r\n" +
        "D/phCJ7BKLyBCQRByAgTYSHaiAFiilgjjggXmYX4IcFIBBKLJCDJiBRRIkuRNUgxUopUIFVIHfI9cgI5h1\r\n" +
        "xGupE7yAAygvyGvEcxlIGyUT3UDLVDuag3GoRGogvQZHQxmo8WoJvQcrQaPYw2oefQq2gP2o8+Q8cwwOgY\r\n" +
        "BzPEbDAuxsNCsTgsCZNjy7EirAyrxhqwVqwDu4n1Y8+xdwQSgUXACTYEd0IgYR5BSFhMWE7YSKggHCQ0Ed\r\n" +
        "oJNwkDhFHCJyKTqEu0JroR+cQYYjIxh1hILCPWEo8TLxB7iEPENyQSiUMyJ7mQAkmxpFTSEtJG0m5SI+ks\r\n" +
        "qZs0SBojk8naZGuyBzmULCAryIXkneTD5DPkG+Qh8lsKnWJAcaT4U+IoUspqShnlEOU05QZlmDJBVaOaUt\r\n" +
        "2ooVQRNY9aQq2htlKvUYeoEzR1mjnNgxZJS6WtopXTGmgXaPdpr+h0uhHdlR5Ol9BX0svpR+iX6AP0dwwN\r\n" +
        "hhWDx4hnKBmbGAcYZxl3GK+YTKYZ04sZx1QwNzHrmOeZD5lvVVgqtip8FZHKCpVKlSaVGyovVKmqpqreqg\r\n" +
        "tV81XLVI+pXlN9rkZVM1PjqQnUlqtVqp1Q61MbU2epO6iHqmeob1Q/pH5Z/YkGWcNMw09DpFGgsV/jvMYg\r\n" +
        "C2MZs3gsIWsNq4Z1gTXEJrHN2Xx2KruY/R27iz2qqaE5QzNKM1ezUvOUZj8H45hx+Jx0TgnnKKeX836K3h\r\n" +
        "TvKeIpG6Y0TLkxZVxrqpaXllirSKtRq0frvTau7aedpr1Fu1n7gQ5Bx0onXCdHZ4/OBZ3nU9lT3acKpxZN\r\n" +
        "PTr1ri6qa6UbobtEd79up+6Ynr5egJ5Mb6feeb3n+hx9L/1U/W36p/VHDFgGswwkBtsMzhg8xTVxbzwdL8\r\n" +
        "fb8VFDXcNAQ6VhlWGX4YSRudE8o9VGjUYPjGnGXOMk423GbcajJgYmISZLTepN7ppSTbmmKaY7TDtMx83M\r\n" +
        "zaLN1pk1mz0x1zLnm+eb15vft2BaeFostqi2uGVJsuRaplnutrxuhVo5WaVYVVpds0atna0l1rutu6cRp7\r\n" +
        "lOk06rntZnw7Dxtsm2qbcZsOXYBtuutm22fWFnYhdnt8Wuw+6TvZN9un2N/T0HDYfZDqsdWh1+c7RyFDpW\r\n" +
        "Ot6azpzuP33F9JbpL2dYzxDP2DPjthPLKcRpnVOb00dnF2e5c4PziIuJS4LLLpc+Lpsbxt3IveRKdPVxXe\r\n" +
        "F60vWdm7Obwu2o26/uNu5p7ofcn8w0nymeWTNz0MPIQ+BR5dE/C5+VMGvfrH5PQ0+BZ7XnIy9jL5FXrdew\r\n" +
        "t6V3qvdh7xc+9j5yn+M+4zw33jLeWV/MN8C3yLfLT8Nvnl+F30N/I/9k/3r/0QCngCUBZwOJgUGBWwL7+H\r\n" +
        "p8Ib+OPzrbZfay2e1BjKC5QRVBj4KtguXBrSFoyOyQrSH355jOkc5pDoVQfujW0Adh5mGLw34MJ4WHhVeG\r\n" +
        "P45wiFga0TGXNXfR3ENz30T6RJZE3ptnMU85ry1KNSo+qi5qPNo3ujS6P8YuZlnM1VidWElsSxw5LiquNm\r\n" +
        "5svt/87fOH4p3iC+N7F5gvyF1weaHOwvSFpxapLhIsOpZATIhOOJTwQRAqqBaMJfITdyWOCnnCHcJnIi/R\r\n" +
        "NtGI2ENcKh5O8kgqTXqS7JG8NXkkxTOlLOW5hCepkLxMDUzdmzqeFpp2IG0yPTq9MYOSkZBxQqohTZO2Z+\r\n" +
        "pn5mZ2y6xlhbL+xW6Lty8elQfJa7OQrAVZLQq2QqboVFoo1yoHsmdlV2a/zYnKOZarnivN7cyzytuQN5zv\r\n" +
        "n//tEsIS4ZK2pYZLVy0dWOa9rGo5sjxxedsK4xUFK4ZWBqw8uIq2Km3VT6vtV5eufr0mek1rgV7ByoLBtQ\r\n" +
        "Fr6wtVCuWFfevc1+1dT1gvWd+1YfqGnRs+FYmKrhTbF5cVf9go3HjlG4dvyr+Z3JS0qavEuWTPZtJm6ebe\r\n" +
        "LZ5bDpaql+aXDm4N2dq0Dd9WtO319kXbL5fNKNu7g7ZDuaO/PLi8ZafJzs07P1SkVPRU+lQ27tLdtWHX+G\r\n" +
        "7R7ht7vPY07NXbW7z3/T7JvttVAVVN1WbVZftJ+7P3P66Jqun4lvttXa1ObXHtxwPSA/0HIw6217nU1R3S\r\n" +
        "PVRSj9Yr60cOxx++/p3vdy0NNg1VjZzG4iNwRHnk6fcJ3/ceDTradox7rOEH0x92HWcdL2pCmvKaRptTmv\r\n" +
        "tbYlu6T8w+0dbq3nr8R9sfD5w0PFl5SvNUyWna6YLTk2fyz4ydlZ19fi753GDborZ752PO32oPb++6EHTh\r\n" +
        "0kX/i+c7vDvOXPK4dPKy2+UTV7hXmq86X23qdOo8/pPTT8e7nLuarrlca7nuer21e2b36RueN87d9L158R\r\n" +
        "b/1tWeOT3dvfN6b/fF9/XfFt1+cif9zsu72Xcn7q28T7xf9EDtQdlD3YfVP1v+3Njv3H9qwHeg89HcR/cG\r\n" +
        "hYPP/pH1jw9DBY+Zj8uGDYbrnjg+OTniP3L96fynQ89kzyaeF/6i/suuFxYvfvjV69fO0ZjRoZfyl5O/bX\r\n" +
        "yl/erA6xmv28bCxh6+yXgzMV70VvvtwXfcdx3vo98PT+R8IH8o/2j5sfVT0Kf7kxmTk/8EA5jz/GMzLdsA\r\n" +
        "AAAgY0hSTQAAeiUAAICDAAD5/wAAgOkAAHUwAADqYAAAOpgAABdvkl/FRgAAEidJREFUeNrsnXuUV9V1xz\r\n" +
        "+/YWaAAZyBgeExMICAb/FBokYbE0zVGtRk2SyVuFLTrqRJjfHRJjExNU3XStrGrhhrIo15CEIqNtG0VRuN\r\n" +
        "xEeiRqQqKiAiRXm/h8fwGBjm0T/O95bDmX3uPb8Z/iBrzV5rFsx9nHvuOft79t7fvc+dEtPuw5MSMBUYDH\r\n" +
        "g3uZgtBlU3F7dbPN3NM+X1xfgdyOD26RT/ho/l8/z6i5+zdzc=";

    }
}
