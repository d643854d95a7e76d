/*
 * Static helpers that turn a comma-separated record of telemetry text into typed values:
 * ParseRawData splits the record into fields, and the other converters read those fields as dates,
 * digit arrays or tenth-scaled numbers. GetErrorSensor reads fixed field positions from the split
 * array and marks out-of-range voltages. None of the helpers keep state, so they can be called in
 * any order.
 */
using System;

namespace RailwaySimulator
{
    public class CommonMethods
    {
        /// <summary>
        /// Trims only the ends of the whole record, not each field; an empty input yields a
        /// one-element array holding an empty string.
        /// </summary>
        public static string[] ParseRawData(string raw_data)
        {
            return raw_data.Trim().Split(',');
        }

        /// <summary>
        /// Expects date as day/month/two-digit-year and time as hour:minute:second, for example
        /// "05/03/21" and "14:07:09" give 5 March 2021 14:07:09.
        /// </summary>
        public static DateTime ConvertStringToDateTime(string date, string time)
        {
            DateTime parseDateTime = default(DateTime);
            try
            {
                string[] parseDateArray = date.Trim().Split('/');

                string[] parseTimeArray = time.Trim().Split(':');

                int parseDateDay = Convert.ToInt32(parseDateArray[0]);
                int parseDateMonth = Convert.ToInt32(parseDateArray[1]);
                // The year is prefixed with "20", so a four-digit year such as "2021" becomes
                // 202021, which the DateTime constructor rejects, and the catch then applies.
                int parseDateYear = Convert.ToInt32("20" + parseDateArray[2]);

                int parseTimeHour = Convert.ToInt32(parseTimeArray[0]);
                int parseTimeMinute = Convert.ToInt32(parseTimeArray[1]);
                int parseTimeSecond = Convert.ToInt32(parseTimeArray[2]);

                parseDateTime = new DateTime(parseDateYear, parseDateMonth, parseDateDay, parseTimeHour, parseTimeMinute, parseTimeSecond);

            }
            catch
            {
                // Any failure, such as missing parts, non-numeric text or an impossible date,
                // falls back to midnight 1 January 1970 instead of throwing.
                parseDateTime = new DateTime(1970, 1, 1);
            }

            return parseDateTime;

        }
        
        /// <summary>
        /// Maps each character of the string to one slot, so "305" gives {3, 0, 5}; a character
        /// that is neither the null marker nor a digit makes Convert throw.
        /// </summary>
        public static int[] ConvertStringToIntArray(string  strArr)
        {
            int[] arrInt = new int[strArr.Length];
            int i = 0;
            foreach (char strChar in strArr)
            {
                if (strChar.Equals(CommonInfo.NULL_VALUE_STR))
                {
                    arrInt[i] = CommonInfo.NULL_VALUE;
                }
                else
                {
                    arrInt[i] = Convert.ToInt32(strChar.ToString());
                }
                i++;
            }
            return arrInt;
        }

        /// <summary>
        /// Slots 0 to 5 come from fields 8 to 13 and slot 7 from field 15; a flagged slot holds its
        /// own index and an unflagged one holds -1.
        /// </summary>
        public static int[] GetErrorSensor(string[] dataArray)
        {
            int[] errorSensor = new int[8];
            for (int i = 0; i < 6; i++)
            {
                double sensorVoltage = ConvertStringToDouble(dataArray[i + 8]);
                // A sensor is flagged when its voltage falls outside the min/max window, while the
                // source voltage in field 15 is checked only against a lower bound.
                if (sensorVoltage < CommonInfo.MIN_SENSOR_VOLTAGE_THRESHOLD || sensorVoltage > CommonInfo.MAX_SENSOR_VOLTAGE_THRESHOLD)
                {
                    errorSensor[i] = i;
                }
                else
                {
                    errorSensor[i] = -1;
                }

            }
            double vol = ConvertStringToDouble(dataArray[15]);
            if (vol < CommonInfo.MIN_SOURCE_VOLTAGE_THRESHOLD)
            {
                errorSensor[7] = 7;
            }
            else
            {
                errorSensor[7] = -1;
            }
            return errorSensor;
        }

        /// <summary>
        /// Fields carry voltages in tenths, so "123" becomes 12.3; text that is not a whole number
        /// makes Convert throw.
        /// </summary>
        public static double ConvertStringToDouble(string number)
        {
            int parseNumber = Convert.ToInt32(number);
            return parseNumber/10.0;
        }

        /// <summary>
        /// True only for the six CAN channel open, close and error codes; every other status code
        /// gives false.
        /// </summary>
        public static bool CCTDStatus(int statusOfSystem)
        {
            switch (statusOfSystem)
            {
                case CommonInfo.CAN_CHAN_1_OPEN:
                case CommonInfo.CAN_CHAN_1_CLOSE:
                case CommonInfo.CAN_CHAN_1_ERROR:
                case CommonInfo.CAN_CHAN_2_OPEN:
                case CommonInfo.CAN_CHAN_2_CLOSE:
                case CommonInfo.CAN_CHAN_2_ERROR:
                    return true;
                default:
                    return false;
            }
        }

    }
}
