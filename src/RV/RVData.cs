/*
 * Wraps a remote string and its default string, and converts them on demand through implicit
 * operators to string, bool, long, double, int and float. Each bool or numeric conversion tries
 * the value, then the default, then returns false or zero, logging each failure. Null or empty
 * inputs are replaced and logged at construction.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace RV
{
    /// <summary>
    /// Used by RVAccess as return value to provide casting and errors catching. Operates on string values,
    /// because bool types are unavailable in Remote Config.
    /// </summary>
    public class RVData
    {
        private string defaultValue;
        
        private string stringValue;
        private bool boolValue;
        private long longValue;
        private double doubleValue;
        private int intValue;
        private float floatValue;

        /// <summary>
        /// Used when no remote value is available, so the value and the default are the same
        /// string.
        /// </summary>
        public RVData(string defaultValue)
        {
            if (string.IsNullOrEmpty(defaultValue))
            {
                defaultValue = string.Empty;
                Debug.LogError("RVData. Default value is empty or null!");
            }
            
            this.stringValue = defaultValue;
            this.defaultValue = defaultValue;
        }
        
        public RVData(string stringValue, string defaultValue)
        {
            // Checked before the default is normalized, so an empty value takes the default
            // exactly as passed in.
            if (string.IsNullOrEmpty(stringValue))
            {
                stringValue = defaultValue;
                Debug.LogError("RVData. Value is empty or null!");
            }
            
            if (string.IsNullOrEmpty(defaultValue))
            {
                defaultValue = string.Empty;
                Debug.LogError("RVData. Default value is empty or null!");
            }
            
            this.stringValue = stringValue;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Returns the stored value without parsing, so an unparsable string passes through as is.
        /// </summary>
        public static implicit operator string(RVData d)
        {
            return d.stringValue;
        }

        /// <summary>
        /// Each conversion parses the string again, and nothing is kept between reads.
        /// </summary>
        public static implicit operator bool(RVData d)
        {
            return d.ToBoolean();
        }

        public static implicit operator long(RVData d)
        {
            return d.ToLong();
        }

        public static implicit operator double(RVData d)
        {
            return d.ToDouble();
        }

        public static implicit operator int(RVData d)
        {
            return d.ToInt();
        }

        public static implicit operator float(RVData d)
        {
            return d.ToFloat();
        }

        private bool ToBoolean()
        {
            var value = false;
            
            try
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case, while "1" or
                // "yes" throws and falls back to the default.
                value = Convert.ToBoolean(stringValue);
            }
            catch
            {
                Debug.LogError($"RVData. Parsing value: {stringValue} to boolean failed!");
             
                try
                {
                    value = Convert.ToBoolean(defaultValue);
                }
                catch
                {
                    Debug.LogError($"RVData. Parsing default value: {defaultValue} to boolean failed!");
                }
            }

            return value;
        }
        
        private long ToLong()
        {
            var value = (long) 0;
            
            try
            {
                // No decimal part is allowed: "2.5" throws here, so with default "3" the result is
                // 3.
                value = Convert.ToInt64(stringValue);
            }
            catch
            {
                Debug.LogError($"RVData. Parsing value: {stringValue} to long failed!");
             
                try
                {
                    value = Convert.ToInt64(defaultValue);
                }
                catch
                {
                    Debug.LogError($"RVData. Parsing default value: {defaultValue} to long failed!");
                }
            }

            return value;
        }
        
        private double ToDouble()
        {
            var value = .0;
            
            try
            {
                // Remote values use a dot as the decimal separator, whatever the device culture.
                value = Convert.ToDouble(stringValue, CultureInfo.InvariantCulture);
            }
            catch
            {
                Debug.LogError($"RVData. Parsing value: {stringValue} to double failed!");
             
                try
                {
                    // Value "abc" with default "1" gives 1.0; if the default also fails, the
                    // result stays 0.
                    value = Convert.ToDouble(defaultValue, CultureInfo.InvariantCulture);
                }
                catch
                {
                    Debug.LogError($"RVData. Parsing default value: {defaultValue} to double failed!");
                }
            }

            return value;
        }
        
        private int ToInt()
        {
            // Parses as a long first, then narrows to int.
            return (int)ToLong();
        }
        
        private float ToFloat()
        {
            // Goes through the invariant-culture double parse, then narrows to float.
            return (float)ToDouble();
        }
    }
}
