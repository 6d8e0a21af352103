/*
 * Checks serial numbers made of a Z, two model digits, a month letter, a year letter and three
 * digits, and maps valid ones to DeviceInfo records. IsValidSerialNumberFragment checks character
 * by character and accepts any well-formed prefix; IsValidSerialNumber adds the exact
 * eight-character length rule on top of it. GetDeviceInfoFromSerialNumber validates first, then
 * tries a remapping for certain 43/44 serials before the plain model lookup. GetSerialNumberPrefix
 * works in the other direction, building the first five characters from a location type and a date
 * with the same month and year tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ToolControlSystem.Enums;
using ToolControlSystem.LocalizedText;

namespace ToolControlSystem
{
    /// <summary>
    /// Helper class for validating the serial number format
    /// Z 11 D J 001
    /// 0 12 3 4 567
    /// Characters:
    ///    0: 'Z'
    ///    1: First digit of the Model Number
    ///    2: Second digit of the Model Number
    ///    3: Month Letter: A-M skipping I
    ///    4: Year Letter: upper case letter skipping I and O
    ///    5: Digit from '0' to '9'
    ///    6: Digit from '0' to '9'
    ///    7: Digit from '0' to '9'
    /// </summary>
    public static class SerialNumberValidator
    {
        /// <summary>
        /// Length of a complete serial. Fragments may be shorter, but IsValidSerialNumber requires
        /// exactly this many characters.
        /// </summary>
        public const int SERIAL_NUM_VALID_LENGTH = 8;

        // Model Number encoding
        private static readonly Dictionary<string, DeviceInfo> ValidModelNumbers = new()
        {
            {"01", new DeviceInfo("L5Ax36xxx", GUIStrings.Model_01, LocationTypes.OpticalToolBox, BatteryControlConfig.NoBatteriesOrUPS, 4, false)},
            {"02", new DeviceInfo("L5Ax54xxx", GUIStrings.Model_02, LocationTypes.OpticalToolBox, BatteryControlConfig.NoBatteriesOrUPS, 6, false)},
            {"11", new DeviceInfo("L5ARC36xxx", GUIStrings.Model_11, LocationTypes.OpticalToolBox, BatteryControlConfig.ExternalBatteriesOnly, 4, false)},
            {"12", new DeviceInfo("L5ARC54xxx", GUIStrings.Model_12, LocationTypes.OpticalToolBox, BatteryControlConfig.ExternalBatteriesOnly, 6, false)},
            {"21", new DeviceInfo("L5Ax36xxx", GUIStrings.Model_21, LocationTypes.OpticalToolBox, BatteryControlConfig.NoBatteriesOrUPS, 4, false)},
            {"22", new DeviceInfo("L5Ax54xxx", GUIStrings.Model_22, LocationTypes.OpticalToolBox, BatteryControlConfig.NoBatteriesOrUPS, 6, false)},
            {"31", new DeviceInfo("L5ARC36xxx", GUIStrings.Model_31, LocationTypes.OpticalToolBox, BatteryControlConfig.ExternalBatteriesAndUPS, 4, false)},
            {"32", new DeviceInfo("L5ARC54xxx", GUIStrings.Model_32, LocationTypes.OpticalToolBox, BatteryControlConfig.ExternalBatteriesAndUPS, 6, false)},
            {"41", new DeviceInfo("L5Ax36xxx", GUIStrings.Model_41, LocationTypes.OpticalToolBox, BatteryControlConfig.UPS_Only, 4, false)},
            {"42", new DeviceInfo("L5Ax54xxx", GUIStrings.Model_42, LocationTypes.OpticalToolBox, BatteryControlConfig.UPS_Only, 6, false)},
            {"43", new DeviceInfo("L5331Jxxxxx", GUIStrings.Model_43, LocationTypes.RfidCabinet, BatteryControlConfig.UPS_Only, 0, false)},
            {"44", new DeviceInfo("L5331Jxxxxx", GUIStrings.Model_44, LocationTypes.RfidCabinet, BatteryControlConfig.UPS_Only, 0, false)},
            {"05", new DeviceInfo("L5Ax36xxx", GUIStrings.Model_05, LocationTypes.OpticalToolBox, BatteryControlConfig.NoBatteriesOrUPS, 4, false)},
            {"06", new DeviceInfo("L5Ax54xxx", GUIStrings.Model_06, LocationTypes.OpticalToolBox, BatteryControlConfig.NoBatteriesOrUPS, 6, false)},
            {"51", new DeviceInfo("L5ARC36xxx", GUIStrings.Model_51, LocationTypes.OpticalToolBox, BatteryControlConfig.ExternalBatteriesAndUPS, 4, false)},
            {"52", new DeviceInfo("L5ARC54xxx", GUIStrings.Model_52, LocationTypes.OpticalToolBox, BatteryControlConfig.ExternalBatteriesAndUPS, 6, false)},
            {"61", new DeviceInfo("L5Ax36xxx", GUIStrings.Model_61, LocationTypes.OpticalToolBox, BatteryControlConfig.UPS_Only, 4, false)},
            {"62", new DeviceInfo("L5Ax54xxx", GUIStrings.Model_62, LocationTypes.OpticalToolBox, BatteryControlConfig.UPS_Only, 6, false)},
            {"63", new DeviceInfo("L5331Jxxxxx", GUIStrings.Model_63, LocationTypes.RfidCabinet, BatteryControlConfig.UPS_Only, 0, false)},
            {"64", new DeviceInfo("L5331Jxxxxx", GUIStrings.Model_64, LocationTypes.RfidCabinet, BatteryControlConfig.UPS_Only, 0, false)},
            //Simulators:
            {"91", new DeviceInfo("SimulatorToolbox36", "Toolbox Simulator 36", LocationTypes.OpticalToolBox, BatteryControlConfig.NoBatteriesOrUPS, 4, true)},
            {"92", new DeviceInfo("SimulatorToolbox54", "Toolbox Simulator 54", LocationTypes.OpticalToolBox, BatteryControlConfig.NoBatteriesOrUPS, 6, true)},
            {"93", new DeviceInfo("SimulatorRFIDCab", "RFID Cabinet Simulator", LocationTypes.RfidCabinet, BatteryControlConfig.UPS_Only, 0, true)},
            {"99", new DeviceInfo("ToolCrib", GUIStrings.ToolCrib, LocationTypes.ToolCrib, BatteryControlConfig.NoBatteriesOrUPS, 0, false)}  //ToolCrib
        };

        // Year code encoding
        private static readonly Dictionary<int, string> YearCodes = new()
        {
            { 2010, "D" },
            { 2011, "E" },
            { 2012, "F" },
            { 2013, "G" },
            { 2014, "H" },
            { 2015, "J" },
            { 2016, "K" },
            { 2017, "L" },
            { 2018, "M" },
            { 2019, "N" },
            { 2020, "P" },
            { 2021, "Q" },
            { 2022, "R" },
            { 2023, "S" },
            { 2024, "T" },
            { 2025, "U" },
            { 2026, "V" },
            { 2027, "W" },
            { 2028, "X" },
            { 2029, "Y" },
        };

        // Month Code encoding
        private static readonly string[] MonthCodes = new string[]{"A","B","C","D","E","F","G","H","J","K","L","M"}; // no I

        /// <summary>
        /// Check if a fragment of a serial number is potentially valid (not complete)
        /// </summary>
        /// <param name="fragment"></param>
        /// <returns></returns>
        public static bool IsValidSerialNumberFragment(string fragment)
        {
            // An empty fragment skips the loop and counts as valid. Each position is checked with
            // the rule for its index, so a partial value such as "Z1" passes.
            for (int i = 0; i < fragment.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        if (!IsValidFirstChar(fragment[0]))
                            return false;
                        break;
                    case 1:
                        // Only the first model digit exists at this point, so it passes if any key
                        // starts with it. Keys begin with 0, 1, 2, 3, 4, 5, 6 or 9, so "Z7" fails
                        // at once.
                        if (!IsValidFirstModelChar(fragment[i]))
                            return false;
                        break;
                    case 2:
                        // At index 2 both model digits exist, so the pair must be an exact key:
                        // "Z45" passes position 1 (because "41" exists) but fails here, since "45"
                        // is not a key.
                        if (!IsValidModelString(ExtractModelNumber(fragment)))
                            return false;
                        break;
                    case 3:
                        if (!IsValidMonthCodeChar(fragment[i]))
                            return false;
                        break;
                    case 4:
                        if (!IsValidYearCodeChar(fragment[i]))
                            return false;
                        break;
                    case 5:
                    case 6:
                    case 7:
                        if (!IsValidProdChar(fragment[i]))
                            return false;
                        break;
                    default:
                        // Any character past index 7 makes the fragment invalid, so fragments can
                        // be at most eight characters long.
                        return false;
                }
            }
            return true;
        }

        public static bool IsValidSerialNumber(string serialNumber)
        {
            // Because of the length check, a well-formed but short fragment such as "Z11DJ"
            // returns false here, even though the fragment check alone would accept it.
            if (serialNumber == null || serialNumber.Length != SERIAL_NUM_VALID_LENGTH)
                return false;
            return IsValidSerialNumberFragment(serialNumber);
        }

        private static bool IsValidFirstChar(char letter)
        {
            return Equals(letter, 'Z');
        }

        private static bool IsValidFirstModelChar(char modelChar)
        {
            return ValidModelNumbers.Keys.Any(mn => mn[0] == modelChar);
        }

        private static bool IsValidModelString(string model)
        {
            return ValidModelNumbers.ContainsKey(model);
        }

        private static bool IsValidMonthCodeChar(char dc)
        {
            return char.IsUpper(dc) && (dc < 'N') && !Equals(dc, 'I');
        }

        private static bool IsValidYearCodeChar(char dc)
        {
            return char.IsUpper(dc) && !Equals(dc, 'I') && !Equals(dc, 'O');
        }

        private static bool IsValidProdChar(char pc)
        {
            return char.IsDigit(pc);
        }

        private static string ExtractDateCode(string validSerialNumber) 
        { 
            // Characters 3 and 4 are the month and year letters; for example, "Z43FJ005" gives
            // "FJ".
            return validSerialNumber.Substring(3, 2);
        }

        private static string ExtractModelNumber(string validSerialNumber)
        {
            // Characters 1 and 2. This is also called on fragments of length 3 or more, not only
            // on full serials.
            return validSerialNumber.Substring(1, 2);
        }

        public static int ExtractProductNumber(string validSerialNumber)
        {
            // Parses the last three digits, so "Z11DJ001" gives 1 and "Z11DJ120" gives 120. The
            // input is expected to have passed validation already.
            return int.Parse(validSerialNumber.Substring(5, 3));
        }

        public static DeviceInfo GetDeviceInfoFromSerialNumber(string serialNumber)
        {
            // Special cases are tried before the normal lookup so that some 43/44 serials resolve
            // to other models. The lookup itself finds its key, because validation already
            // required the model pair to be a key.
            if (IsValidSerialNumber(serialNumber))
            {
                DeviceInfo specialModel = CheckForSpecialCaseSerialNumbers(serialNumber);
                if (specialModel != null)
                {
                    return specialModel;
                }

                return ValidModelNumbers[ExtractModelNumber(serialNumber)];
            }

            throw new ArgumentException("Invalid serial number");
        }

        /// <summary>
        /// Supports existing tool cabinet serial numbers that were written with a different model number.
        /// 
        /// To be valid within this context, all of the following criteria must be met:
        /// 1. The date code (month and year letters) MUST be "FJ"
        /// 2. The model number must equal 43 or 44
        /// 3. The product number must be:
        ///     Greater than 1, and
        ///     Less than or equal to 12 for model number 43 (mapped to model 41), or
        ///     Less than or equal to 23 for model number 44 (mapped to model 42).
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        private static DeviceInfo CheckForSpecialCaseSerialNumbers(string serialNumber)
        {
            // F is the sixth month letter and J is the letter YearCodes gives 2015, so only
            // serials with exactly this date code are remapped.
            if (ExtractDateCode(serialNumber) == "FJ")
            {
                string modelNumber = ExtractModelNumber(serialNumber);
                int productNumber = ExtractProductNumber(serialNumber);

                // Check for 43 (J1)
                if (modelNumber == "43" && (productNumber > 1 && productNumber <= 12))
                {
                    // The bounds exclude 1 and include 12: "Z43FJ005" returns model 41's entry,
                    // while "Z43FJ001" and "Z43FJ013" fall through and keep model 43.
                    return ValidModelNumbers["41"];
                }

                // Check for 44 (J2)
                if (modelNumber == "44" && (productNumber > 1 && productNumber <= 23))
                {
                    // Same rule with an upper bound of 23: product numbers 2 to 23 of model 44 map
                    // to model 42.
                    return ValidModelNumbers["42"];
                }
            }

            // null tells GetDeviceInfoFromSerialNumber to use the model number's own entry.
            return null;
        }

        public static string GetSerialNumberPrefix(LocationTypes type, DateTime theDate)
        {
            // Takes the first entry whose Type matches, in the dictionary's enumeration order. A
            // location type with no entry makes First throw InvalidOperationException.
            var modelNumber = ValidModelNumbers.First(m => m.Value.Type == type).Key; // the String has two digits
            // TryGetValue leaves yearCode null for years outside 2010 to 2029, and the next line
            // turns that into "A".
            YearCodes.TryGetValue(theDate.Year, out string yearCode);
            // Months 1 to 12 map to indexes 0 to 11. For example, ToolCrib has only the "99"
            // entry, so March 2024 gives "Z99CT", the five characters that come before the three
            // product digits.
            return "Z" + modelNumber + MonthCodes[theDate.Month - 1] + (yearCode ?? "A");
        }
    }
}
