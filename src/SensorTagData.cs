/*
 * Holds sensor-tag settings (whether depth and temperature tags are in use, a code file path, and
 * a barometric pressure with its unit) and does the arithmetic that turns tag codes into pressure,
 * temperature and depth. The constructor loads the settings from the current user's registry, and
 * RegistrySave writes them back under the same value names. ConvertPressureTo_mBar must run before
 * ConvertPressureToDepth, because it sets the millibar baseline that the depth calculation
 * subtracts; until then that baseline is 0. Unit names move between the enum and strings through a
 * pair of matching switches.
 */
using System;
using System.Data;
using System.Security.Permissions;
using Microsoft.Win32;

namespace GALVEFEN.WinSonicRec
{
    public class SensorTagData
    {
        /// <summary>
        /// Each name matches, letter for letter, a string case in ConvertPressureTo_mBar,
        /// GetPressureUnitFromStringName and GetPressureUnitStringName, so renaming a member means
        /// updating all three switches.
        /// </summary>
        public enum ePressureUnits
        {   atm = 0,
            inHg,
            kPa,
            mBar,
            mmHg,
            psi
        };

        private ePressureUnits _units;
        private bool _isUsingTemperature;
        private bool _isUsingDepth;
        private string _codeFileName;
        private string _pressureUnitName;
        private int _pressureValNumDecimalPlaces;
        /// <summary>
        /// Barometric pressure in the user's chosen unit; this is the value saved to and loaded
        /// from the registry.
        /// </summary>
        private double _barometricPressureVal;
        /// <summary>
        /// Barometric pressure in millibars, set only by ConvertPressureTo_mBar and used as the
        /// surface baseline by ConvertPressureToDepth.
        /// </summary>
        private double _barometricPressureVal_mbar;
        private double _pressureVal;

        public ePressureUnits PressureUnit
        {
            get { return _units; }
            set {_units = value; }
        }
        public bool IsUsingDepth
        {
            get { return _isUsingDepth; }
            set { _isUsingDepth = value; }
        }
        public bool IsUsingTemperature
        {
            get { return _isUsingTemperature; }
            set { _isUsingTemperature = value; }
        }
        public string CodeFileName
        {
            get { return _codeFileName; }
            set { _codeFileName = value; }
        }
        public string PressureUnitName
        {
            get { return _pressureUnitName; }
            set { _pressureUnitName = value; }
        }
        public double BarometricPressure
        {
            get { return _barometricPressureVal; }
            set { _barometricPressureVal = value; }
        }
        public double PressureValue
        {
            get { return _pressureVal; }
            set { _pressureVal = value; }
        }
        public int PressureValNumDecimalPlaces
        {
            get { return _pressureValNumDecimalPlaces; }
            set { _pressureValNumDecimalPlaces = value; }
        }
        /// <summary>
        /// Settings are loaded at construction, so every new instance starts from the values last
        /// saved by RegistrySave.
        /// </summary>
        public SensorTagData()
        {
            RegistryRead();
        }

        /// <summary>
        /// Multiplies by the factor for the named unit, records that unit and its display
        /// precision, and stores the result both as the depth baseline and as PressureValue. For
        /// example, 29.92 inHg × 33.8638815 ≈ 1013.2 mbar. An unrecognised name matches no case:
        /// nothing is updated and the previous millibar value is returned.
        /// </summary>
        public double ConvertPressureTo_mBar(string pressureUnitName, double startingPressureValue)
        {
            switch (pressureUnitName)
            {
                case "atm":
                    // atm gets four decimal places and the other units two, since one atm is a
                    // much larger step than one unit of the others.
                    _pressureValNumDecimalPlaces = 4;
                    _barometricPressureVal_mbar = (startingPressureValue * 1013.25);
                    _units = ePressureUnits.atm;
                    break;
                case "inHg":
                    _pressureValNumDecimalPlaces = 2;
                    _barometricPressureVal_mbar = (startingPressureValue * 33.8638815);
                    _units = ePressureUnits.inHg;
                    break;
                case "kPa":
                    _pressureValNumDecimalPlaces = 2;
                    _barometricPressureVal_mbar = (startingPressureValue * 10);
                    _units = ePressureUnits.kPa;
                    break;
                case "mBar":
                    _pressureValNumDecimalPlaces = 2;
                    _barometricPressureVal_mbar = (startingPressureValue);
                    _units = ePressureUnits.mBar;
                    break;
                case "mmHg":
                    _pressureValNumDecimalPlaces = 2;
                    _barometricPressureVal_mbar = (startingPressureValue * 1.3332239);
                    _units = ePressureUnits.mmHg;
                    break;
                case "psi":
                    _pressureValNumDecimalPlaces = 2;
                    _barometricPressureVal_mbar = (startingPressureValue * 68.9475728);
                    _units = ePressureUnits.psi;
                    break;
            }
            _pressureVal = _barometricPressureVal_mbar;
            return _pressureVal;
        }
        public double ConvertPressureFromCode(string fullcode)
        {
            // Reads the four characters at indices 3 to 6 as hexadecimal. A code shorter than
            // seven characters makes Substring throw, and non-hex characters make Convert.ToInt32
            // throw; neither is caught here.
            string hexPressureString = fullcode.Substring(3, 4);
            int hexValueInt = Convert.ToInt32(hexPressureString, 16);
            // For example, "03E8" is 1000, giving 400.0.
            double pressureVal = (hexValueInt / 2.5);
            return pressureVal;
        }

        /// <summary>
        /// Subtracts the millibar baseline and scales the difference by 10.197 / 1000, then rounds
        /// to two decimals. pUnits is not read, so pressure must already be in millibars.
        /// </summary>
        public double ConvertPressureToDepth(double pressure, ePressureUnits pUnits)
        {
            double depthDbl = 0.0;
            double pressureDiff = pressure - _barometricPressureVal_mbar;
            depthDbl = pressureDiff * 10.197 / 1000.0;
            // Rounding trace for 2000 mbar against a 1000 mbar baseline: 1000 × 10.197 / 1000 =
            // 10.197, then (10197 + 5) / 10 = 1020.2, truncated to 1020, divided by 100 gives
            // 10.20. Casting to int truncates toward zero, so for negative differences the +5 does
            // not round half away from zero.
            depthDbl = ((depthDbl * 1000.0) + 5.0) / 10.0;
            depthDbl = (int)depthDbl;
            depthDbl = depthDbl / 100.0;
            return depthDbl;
        }

        public double ConvertTemperatureFromCode(string fullcode)
        {
            string hexTemperatureString = fullcode.Substring(3, 4);
            int hexValueInt = Convert.ToInt32(hexTemperatureString, 16);
            // Two implied decimal places: for example "0A28" is 2600, giving 26.00.
            double temperatureVal = (hexValueInt / 100.0);
            return temperatureVal;
        }

        /// <summary>
        /// Unknown or null names fall through every case and give atm.
        /// </summary>
        public ePressureUnits GetPressureUnitFromStringName(string unitName)
        {
            ePressureUnits units = ePressureUnits.atm;
            switch (unitName)
            {
                case "atm":
                    units = ePressureUnits.atm;
                    break;
                case "inHg":
                    units = ePressureUnits.inHg;
                    break;
                case "kPa":
                    units = ePressureUnits.kPa;
                    break;
                case "mBar":
                    units = ePressureUnits.mBar;
                    break;
                case "mmHg":
                    units = ePressureUnits.mmHg;
                    break;
                case "psi":
                    units = ePressureUnits.psi;
                    break;
            }
            return units;
        }

        /// <summary>
        /// Reverse of GetPressureUnitFromStringName; an enum value outside the six members gives an
        /// empty string.
        /// </summary>
        public string GetPressureUnitStringName()
        {
            string unitName = "";
            switch (_units)
            {
                case ePressureUnits.atm:
                    unitName = "atm";
                    break;
                case ePressureUnits.inHg:
                    unitName = "inHg";
                    break;
                case ePressureUnits.kPa:
                    unitName = "kPa";
                    break;
                case ePressureUnits.mBar:
                    unitName = "mBar";
                    break;
                case ePressureUnits.mmHg:
                    unitName = "mmHg";
                    break;
                case ePressureUnits.psi:
                    unitName = "psi";
                    break;
            }
            return unitName;
        }

        /// <summary>
        /// A flag is set to true only when its stored value is exactly "T"; otherwise it keeps its
        /// current value, which is false on a new instance. Missing values come back from GetValue
        /// as null rather than throwing.
        /// </summary>
        public void RegistryRead()
        {
            //
            //  Get settings from previous time program was run
            //
            string useData = "";


            // Software is opened writable and each level below it is created if absent, so the
            // Settings key exists after the first run.
            RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey galvefenHome = softwareKey.CreateSubKey("GarvaRio, Inc");
            RegistryKey stHome = galvefenHome.CreateSubKey("GALVEFEN Trident Receiver");
            RegistryKey settingsKey = stHome.CreateSubKey("Settings");
            // The parent keys are closed once the Settings handle is obtained, and that handle
            // stays usable on its own until it is closed at the end.
            softwareKey.Close(); galvefenHome.Close(); stHome.Close();
            try
            {
                useData = (string)settingsKey.GetValue("UsingDepthTags");
                if (useData == "T")
                {
                    _isUsingDepth = true;
                }
            }
            catch (Exception e2)
            {
                _isUsingDepth = false;
            }
            try
            {
                useData = (string)settingsKey.GetValue("UsingTemperatureTags");
                if (useData == "T")
                {
                    _isUsingTemperature = true;
                }
            }
            catch (Exception e2)
            {
                _isUsingTemperature = false;
            }
            try
            {
                _codeFileName = (string)settingsKey.GetValue("LastCodeFile");
            }
            catch (Exception e3)
            {
                _codeFileName = @"c:\GarvaRio, Inc\GALVEFEN Trident Receiver\Depth and Temperature Tags\SensorTagCodeFile.csv";
            }
            try
            {
                useData = (string)settingsKey.GetValue("LastPressureVal");
                _barometricPressureVal = Convert.ToDouble(useData);
                useData = (string)settingsKey.GetValue("LastPressureUnits");
                PressureUnit = GetPressureUnitFromStringName(useData);
            }
            catch (Exception e4)
            {
                // If the pressure or its unit cannot be read, both fall back together to 29.47
                // inHg.
                _barometricPressureVal = 29.47;
                PressureUnit = ePressureUnits.inHg;
            }
            settingsKey.Close();
        }

        /// <summary>
        /// Writes the same value names that RegistryRead reads, storing flags as "T" or "F" and the
        /// unit as its string name.
        /// </summary>
        public void RegistrySave()
        {
            //
            //  Save selection settings to use when program runs next time
            //
            string useData = "";


            RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey galvefenHome = softwareKey.CreateSubKey("GarvaRio, Inc");
            RegistryKey stHome = galvefenHome.CreateSubKey("GALVEFEN Trident Receiver");
            RegistryKey settingsKey = stHome.CreateSubKey("Settings");
            softwareKey.Close(); galvefenHome.Close(); stHome.Close();
            try
            {
                if (_isUsingDepth)
                {
                    useData = "T";
                }
                else
                {
                    useData = "F";
                }
                settingsKey.SetValue("UsingDepthTags", useData);
                if (_isUsingTemperature)
                {
                    useData = "T";
                }
                else
                {
                    useData = "F";
                }
                settingsKey.SetValue("UsingTemperatureTags", useData);
                // SetValue rejects a null value, so a code file that was never set is left out
                // rather than written.
                if (_codeFileName != null) settingsKey.SetValue("LastCodeFile", _codeFileName);
                settingsKey.SetValue("LastPressureVal", Convert.ToString(_barometricPressureVal));
                useData = GetPressureUnitStringName();
                settingsKey.SetValue("LastPressureUnits", useData);
            }
            catch (Exception e4)
            {
                // A failed write skips the remaining writes; the values entered stay in memory.
                System.Windows.Forms.MessageBox.Show("Error SensorTagData RegistrySave: " + e4.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }
            settingsKey.Close();
        }
    }
}
