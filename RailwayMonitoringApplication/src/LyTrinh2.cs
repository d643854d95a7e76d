/*
 * Turns each incoming report for one monitored entity into a semicolon-joined string of error
 * messages, or an empty string when there is nothing to report. CheckForAlerts drops reports with
 * empty raw_data and reports whose first comma field repeats the last sequence number, then
 * ProcessData reads the second field as a status code. Codes accepted by HasTrain go through
 * CheckBarrierStatusWithTauDen, CheckStatusOfSystem, CheckSlowTrainStatus and the per-code
 * CheckStatusOfBarrier. All other codes go through CheckBarrierStatusWithKPHT and the check of the
 * fourth field's digit array. Every check reads and writes the shared fields statusOfTrain,
 * startTime and the cc1/cc2 flags, so results depend on the order reports arrive in. When
 * startTime is still unset, FindStartTime fetches the day's history over HTTP and scans it from
 * the end.
 */
using System;
using System.Collections.Generic;
using Railway.Models;
using SYMEDOR.Connection.Obsolete;

namespace RailwayMonitoringApplication
{
    public class LyTrinh2
    {
        public int id { get; set; }
        public string name { get; set; }
        public int company_id { get; set; }

        /// <summary>
        /// Set to 1 by codes 1/4, 2 by 2/5, 3 by 3/6, 4 by code 7 and 5 by the first code 92;
        /// starts at 0. The barrier checks compare against it to decide whether elapsed time is an
        /// error.
        /// </summary>
        private int statusOfTrain;
        private bool cc1justclosed; 
        private bool cc2justclosed;
        /// <summary>
        /// Set to true on any barrier-1 update and cleared only by InitializeFlags; together with
        /// cc1mo it lets the barrier-1 trouble message fire on the first null state or a change
        /// into null, but not on repeats.
        /// </summary>
        private bool cc1cotinhieu; 
        private bool cc2cotinhieu;
        /// <summary>
        /// Three-valued: true after code 10 or a set digit at index 6 of the fourth field, false
        /// after code 11 or a set digit at index 5, null before any signal or after code 12 or both
        /// digits empty. cc2mo follows codes 13/14/15 and indexes 3/4 the same way.
        /// </summary>
        private bool? cc1mo;
        private bool? cc2mo;
        /// <summary>
        /// Set by code 92 and cleared by code 93, so repeats of either code act only once.
        /// </summary>
        private bool taucham;
        /// <summary>
        /// Time of the last report with code 1, 4, 3 or 6. The default value equals
        /// DateTime.MinValue and means "not yet known", which makes the checks call FindStartTime.
        /// </summary>
        private DateTime startTime;

        /// <summary>
        /// Starts at -1, so the first report is never treated as a repeat unless its sequence
        /// number is -1.
        /// </summary>
        private int currentSeqNum = -1;

        public LyTrinh2(int id, string name, int company_id)
        {
            this.id = id;
            this.name = name;
            this.company_id = company_id;
            InitializeFlags();
        }

        /// <summary>
        /// Puts every state field back to its starting value; the constructor calls it once.
        /// </summary>
        private void InitializeFlags()
        {
            cc1justclosed = false; 
            cc2justclosed = false;
            cc1cotinhieu = false; 
            cc2cotinhieu = false;
            cc1mo = null; 
            cc2mo = null;
            taucham = false;
            startTime = new DateTime();
            statusOfTrain = 0;
        }

        /// <summary>
        /// Returns "" for null or empty raw_data and for repeated sequence numbers; otherwise
        /// returns what ProcessData built. For example, a report "12,7,..." arriving right after
        /// another with sequence 12 returns "" and changes no state.
        /// </summary>
        public string CheckForAlerts(report_value value)
        {
            string errorMessages = "";

            if (string.IsNullOrEmpty(value.raw_data))
                return errorMessages;

            // IsRepeated also stores the new sequence number, so it must run exactly once per
            // report and before ProcessData.
            if (!IsRepeated(value.raw_data))
            {
                string result = ProcessData(value.raw_data, value.happened_time, false);
                if (!string.IsNullOrEmpty(result))
                {
                    errorMessages = result;
                }
            }

            return errorMessages;
        }

        #region Private Methods
        /// <summary>
        /// True when happened_time plus LOST_SIGNAL_TIME_OUT minutes is still earlier than the
        /// current local time.
        /// </summary>
        private bool IsHistory(ref report_value newRecord)
        {
            return DateTime.Compare(newRecord.happened_time.AddMinutes(CommonInfo.LOST_SIGNAL_TIME_OUT), DateTime.Now) < 0;
        }

        private bool IsRepeated(ref report_value newRecord)
        {
            string[] mystatusarrayInt = newRecord.raw_data.Trim().Split(',');
            // A non-numeric first field makes Convert.ToInt32 throw FormatException, which reaches
            // the caller.
            int valueid = Convert.ToInt32(mystatusarrayInt[0].Trim());
            bool check = (currentSeqNum == valueid);
            if (check == false) { currentSeqNum = valueid; }

            return check;
        }

        private bool IsRepeated(string rawData)
        {
            string[] mystatusarrayInt = rawData.Trim().Split(',');
            int valueid = Convert.ToInt32(mystatusarrayInt[0].Trim());
            bool check = (currentSeqNum == valueid);
            if (check == false) { currentSeqNum = valueid; }

            return check;
        }

        /// <summary>
        /// Same steps as the string overload below, taking raw_data and happened_time from the
        /// record.
        /// </summary>
        private string ProcessData(ref report_value record, bool onlyErrors)
        {
            string resultString = "";
            string[] mystatusarrayInt = record.raw_data.Trim().Split(',');
            int statusInt = Convert.ToInt32(mystatusarrayInt[1].Trim());

            if (HasTrain(statusInt))
            {
                var barrierErrors = CheckBarrierStatusWithTauDen(statusInt, record.happened_time);
                foreach (var err in barrierErrors)
                    resultString += err + ";";

                CheckStatusOfSystem(statusInt, record.happened_time);
                CheckSlowTrainStatus(statusInt);

                string barrierError = CheckStatusOfBarrier(statusInt, record.happened_time);
                if (!string.IsNullOrEmpty(barrierError))
                    resultString += barrierError + ";";
            }
            else
            {
                var barrierErrors = CheckBarrierStatusWithKPHT(statusInt, record.happened_time);

                foreach (var err in barrierErrors)
                    resultString += err + ";";

                if (statusInt == 7)
                    statusOfTrain = 4;

                int[] statusOfCCTD = ConvertStringToIntArray(mystatusarrayInt[3].Trim());
                List<string> msgError = CheckStatusOfBarrier(statusOfCCTD);
                foreach (string msg in msgError)
                    resultString += msg + ";";
            }

            // Remove last semicolon
            if (!string.IsNullOrEmpty(resultString))
                resultString = resultString.Substring(0, resultString.Length - 1);

            return resultString;
        }

        private String ProcessData(String rawData, DateTime happenedTime, bool onlyErrors)
        {
            string resultString = "";
            string[] mystatusarrayInt = rawData.Trim().Split(',');
            // The second comma field is the status code; fewer than two fields throws
            // IndexOutOfRangeException.
            int statusInt = Convert.ToInt32(mystatusarrayInt[1].Trim());

            if (HasTrain(statusInt))
            {
                // Runs before CheckStatusOfSystem, so a 2/5 report is timed against the start
                // recorded by earlier reports, not against itself.
                var barrierErrors = CheckBarrierStatusWithTauDen(statusInt, happenedTime);
                foreach (var err in barrierErrors)
                    resultString += err + ";";

                CheckStatusOfSystem(statusInt, happenedTime);
                CheckSlowTrainStatus(statusInt);

                string barrierError = CheckStatusOfBarrier(statusInt, happenedTime);
                if (!string.IsNullOrEmpty(barrierError))
                    resultString += barrierError + ";";
            }
            else
            {
                // The time check for code 7 runs before statusOfTrain becomes 4 and uses the start
                // kept from earlier reports.
                var barrierErrors = CheckBarrierStatusWithKPHT(statusInt, happenedTime);

                foreach (var err in barrierErrors)
                    resultString += err + ";";

                if (statusInt == 7)
                    statusOfTrain = 4;

                // The fourth field is split into one value per character, so it needs at least
                // four fields and seven characters, or indexing throws.
                int[] statusOfCCTD = ConvertStringToIntArray(mystatusarrayInt[3].Trim());
                List<string> msgError = CheckStatusOfBarrier(statusOfCCTD);
                foreach (string msg in msgError)
                    resultString += msg + ";";
            }

            // Remove last semicolon
            if (!string.IsNullOrEmpty(resultString))
                resultString = resultString.Substring(0, resultString.Length - 1);

            // Two messages come back as "A;B", one as "A", none as "".
            return resultString;
        }

        /// <summary>
        /// Codes not listed here, including 7, take the non-train branch of ProcessData.
        /// </summary>
        private bool HasTrain(int statusInt)
        {
            return (statusInt == 1
                 || statusInt == 2
                 || statusInt == 3
                 || statusInt == 30
                 || statusInt == 4
                 || statusInt == 5
                 || statusInt == 6
                 || statusInt == 60
                 || statusInt == 10
                 || statusInt == 11
                 || statusInt == 12
                 || statusInt == 13
                 || statusInt == 14
                 || statusInt == 15
                 || statusInt == 92
                 || statusInt == 93);
        }

        private void CheckStatusOfSystem(int statusInt, DateTime happened_time)
        {

            if (statusInt == 1 || statusInt == 4)
            {
                statusOfTrain = 1;
            }
            else if (statusInt == 2 || statusInt == 5)
            {
                statusOfTrain = 2;
            }
            else if (statusInt == 3 || statusInt == 6)
            {
                statusOfTrain = 3;
            }

            // Codes 1, 4, 3 and 6 restart the timing, while 2 and 5 keep the earlier start.
            if (statusInt == 1 || statusInt == 4 || statusInt == 3 || statusInt == 6)
            {
                startTime = happened_time;
            }

            // Because the TauDen check already ran for this report, this lookup repeats only when
            // the first one returned no start.
            if (statusInt == 2 || statusInt == 5)
            {
                if (startTime.Equals(DateTime.MinValue))
                {
                    int status = statusOfTrain;
                    startTime = FindStartTime(0, this.id, DateTime.Now, ref status);
                }
            }
        }

        /// <summary>
        /// On the first 92, each barrier with a known state gets its justclosed flag set to the
        /// opposite of its open flag, and statusOfTrain becomes 5. Code 93 clears those flags.
        /// Further 92s or 93s in a row change nothing.
        /// </summary>
        public void CheckSlowTrainStatus(int statusInt)
        {
            switch (statusInt)
            {
                case 92:
                    if (taucham == false)
                    {
                        taucham = true;
                        statusOfTrain = 5;
                        if (cc1mo.HasValue) cc1justclosed = !cc1mo.Value;
                        if (cc2mo.HasValue) cc2justclosed = !cc2mo.Value;
                    }
                    break;
                case 93:
                    if (taucham == true)
                    {
                        taucham = false;
                        cc1justclosed = false;
                        cc2justclosed = false;
                    }
                    break;
                default: break;
            }
        }

        private List<string> CheckBarrierStatusWithTauDen(int statusInt, DateTime happened_time)
        {
            // An unknown (null) state does not count as opened here, so only a barrier known to be
            // open can raise an error.
            bool bIsOpened1 = (cc1mo.HasValue && cc1mo.Value == true);
            bool bIsOpened2 = (cc2mo.HasValue && cc2mo.Value == true);
            List<string> listErrors = new List<string>();

            if (statusInt == 2 || statusInt == 5)
            {
                // With no 1/4/3/6 seen yet, the start comes from today's history first; a local
                // copy is passed, so statusOfTrain keeps its value for the check below.
                if (startTime.Equals(DateTime.MinValue))
                {
                    int status = statusOfTrain;
                    startTime = FindStartTime(0, this.id, DateTime.Now, ref status);
                }
                // Example: start 10:00:00 and report 10:00:45 give 45 seconds. If
                // MAX_TIME_TO_CHANGE_CCTD_STATUS is 30 and cc1mo is true, the barrier-1 message is
                // added.
                double sec = (happened_time - startTime).TotalSeconds;

                // A state of 5, set by code 92, suppresses both messages.
                if (statusOfTrain != 5)
                {
                    if (bIsOpened1 == true) { if (sec > CommonInfo.MAX_TIME_TO_CHANGE_CCTD_STATUS) listErrors.Add("Cần chắn 1 mất trạng thái đóng"); }
                    if (bIsOpened2 == true) { if (sec > CommonInfo.MAX_TIME_TO_CHANGE_CCTD_STATUS) listErrors.Add("Cần chắn 2 mất trạng thái đóng"); }
                }
            }

            return listErrors;
        }

        private List<string> CheckBarrierStatusWithKPHT(int statusInt, DateTime happened_time)
        {
            // Here an unknown state counts as opened, the reverse of the TauDen check, so only a
            // barrier known to be closed raises an error.
            bool bIsOpened1 = !cc1mo.HasValue || (cc1mo.HasValue && cc1mo.Value == true);
            bool bIsOpened2 = !cc2mo.HasValue || (cc2mo.HasValue && cc2mo.Value == true);
            List<string> listErrors = new List<string>();

            if (statusInt == 7)
            {
                // FindStartTime is not called here; with startTime still at MinValue the elapsed
                // seconds are huge, so any barrier known to be closed exceeds the limit.
                double sec = (happened_time - startTime).TotalSeconds;

                if (bIsOpened1 == false) { if (sec > CommonInfo.MAX_TIME_TO_CHANGE_CCTD_STATUS) listErrors.Add("Cần chắn 1 mất trạng thái mở"); }
                if (bIsOpened2 == false) { if (sec > CommonInfo.MAX_TIME_TO_CHANGE_CCTD_STATUS) listErrors.Add("Cần chắn 2 mất trạng thái mở"); }
            }

            return listErrors;
        }

        /// <summary>
        /// A single call handles at most one of codes 10 to 15. Codes 10 and 11 concern barrier 1
        /// and codes 13 and 14 concern barrier 2. Each branch records the new barrier state after
        /// deciding on the message.
        /// </summary>
        private string CheckStatusOfBarrier(int statusInt, DateTime happened_time)
        {
            string returnMessage = "";

            if (statusInt == 14)
            {
                if (startTime.Equals(DateTime.MinValue))
                {
                    // statusOfTrain is passed by ref here, so the lookup can change it to 1, 3 or
                    // 4 before the comparison below.
                    startTime = (FindStartTime(0, this.id, DateTime.Now, ref statusOfTrain));
                }

                double sec = (happened_time - startTime).TotalSeconds;

                if (statusOfTrain == 1)
                {
                    if (sec > CommonInfo.MAX_TIME_TO_CHANGE_CCTD_STATUS) returnMessage = "Cần chắn 2 mất trạng thái đóng";
                }
                cc2cotinhieu = true;
                cc2mo = false;
            }

            if (statusInt == 13)
            {
                if (startTime.Equals(DateTime.MinValue))
                {
                    startTime = (FindStartTime(0, this.id, DateTime.Now, ref statusOfTrain));
                }

                double sec = (happened_time - startTime).TotalSeconds;

                if (statusOfTrain == 3)
                {
                    if (sec > CommonInfo.MAX_TIME_TO_CHANGE_CCTD_STATUS) returnMessage = "Cần chắn 2 mất trạng thái mở";
                }

                cc2cotinhieu = true;
                cc2mo = true;
            }

            if (statusInt == 15)
            {
                // The message fires on the first code 15 ever, or when the state moves from known
                // to null; a second consecutive 15 is silent.
                if (cc2cotinhieu == false || cc2mo.HasValue)
                {
                    returnMessage = "Cần chắn 2 trở ngại";
                }
                cc2cotinhieu = true;
                cc2mo = null;
            }

            if (statusInt == 11)
            {
                if (startTime.Equals(DateTime.MinValue))
                {
                    startTime = (FindStartTime(0, this.id, DateTime.Now, ref statusOfTrain));
                }

                double sec = (happened_time - startTime).TotalSeconds;

                if (statusOfTrain == 1)
                {
                    if (sec > CommonInfo.MAX_TIME_TO_CHANGE_CCTD_STATUS) returnMessage = "Cần chắn 1 mất trạng thái đóng";
                }

                cc1cotinhieu = true;
                cc1mo = false;
            }

            if (statusInt == 10)
            {
                if (startTime.Equals(DateTime.MinValue))
                {
                    startTime = (FindStartTime(0, this.id, DateTime.Now, ref statusOfTrain));
                }

                double sec = (happened_time - startTime).TotalSeconds;
                if (statusOfTrain == 3)
                {
                    if (sec > CommonInfo.MAX_TIME_TO_CHANGE_CCTD_STATUS) returnMessage = "Cần chắn 1 mất trạng thái mở";
                }

                cc1cotinhieu = true;
                cc1mo = true;
            }

            if (statusInt == 12)
            {
                if (cc1cotinhieu == false || cc1mo.HasValue)
                {
                    returnMessage = "Cần chắn 1 trở ngại";
                }
                cc1cotinhieu = true;
                cc1mo = null;
            }

            return returnMessage;
        }

        /// <summary>
        /// Indexes 3 and 4 of the digit array concern barrier 2, and indexes 5 and 6 concern
        /// barrier 1. When both digits of a pair are set, the second one wins, so cc2mo or cc1mo
        /// ends up true.
        /// </summary>
        private List<string> CheckStatusOfBarrier(int[] statusOfCCTD)
        {
            List<string> returnList = new List<string>();
            if (statusOfCCTD[3] != CommonInfo.NULL_VALUE)
            {
                cc2cotinhieu = true;
                cc2mo = false;
            }
            if (statusOfCCTD[4] != CommonInfo.NULL_VALUE)
            {
                cc2cotinhieu = true;
                cc2mo = true;
            }
            // With both digits empty, the state becomes null, using the same first-time-or-change
            // rule as codes 12 and 15.
            if (statusOfCCTD[3] == CommonInfo.NULL_VALUE && statusOfCCTD[4] == CommonInfo.NULL_VALUE)
            {
                if (cc2cotinhieu == false || cc2mo.HasValue)
                {
                    returnList.Add("Cần chắn 2 trở ngại");
                }
                cc2cotinhieu = true;
                cc2mo = null;
            }

            if (statusOfCCTD[5] != CommonInfo.NULL_VALUE)
            {
                cc1cotinhieu = true;
                cc1mo = false;
            }
            if (statusOfCCTD[6] != CommonInfo.NULL_VALUE)
            {
                cc1cotinhieu = true;
                cc1mo = true;
            }
            if (statusOfCCTD[5] == CommonInfo.NULL_VALUE && statusOfCCTD[6] == CommonInfo.NULL_VALUE)
            {
                if (cc1cotinhieu == false || cc1mo.HasValue)
                {
                    returnList.Add("Cần chắn 1 trở ngại");
                }
                cc1cotinhieu = true;
                cc1mo = null;
            }

            return returnList;
        }

        /// <summary>
        /// One element per character: "0123" gives {0,1,2,3}. A character matching NULL_VALUE_STR
        /// maps to NULL_VALUE, and any other non-digit character makes Convert.ToInt32 throw.
        /// </summary>
        private int[] ConvertStringToIntArray(string strArr)
        {
            int[] intArr = new int[strArr.Length];
            int count = 0;
            foreach (char ch in strArr)
            {
                if (ch.Equals(CommonInfo.NULL_VALUE_STR))
                    intArr[count] = CommonInfo.NULL_VALUE;
                else
                    intArr[count] = Convert.ToInt32(ch.ToString());
                count++;
            }
            return intArr;
        }

        /// <summary>
        /// Only type 0 builds a URL: station_id, the date as yyyy-MM-dd and 0 are formatted into
        /// the path. A response without data is treated as an empty list.
        /// </summary>
        private DateTime FindStartTime(int typeOfGetData, int station_id, DateTime date, ref int statusOfTrain)
        {
            DateTime startTime = new DateTime();
            string url = "";

            switch (typeOfGetData)
            {
                case 0: url = string.Format(CommonInfo.HOST_ADDRESS + CommonInfo.PATH_GETDATA, station_id, date.ToString("yyyy-MM-dd"), 0); break;
                default: break;
            }

            string response = Connection.RequestAndResponse(url, "GET", "");

            List<report_value> myHistory2 = Newtonsoft.Json.JsonConvert.DeserializeObject<DataReportModel>(response)?.data;
            myHistory2 = (myHistory2 == null) ? new List<report_value>() : myHistory2;

            // Walks from the last entry toward the first and stops at the first code 7 or 1/4/3/6
            // it meets, so only the most recent such event counts.
            for (int i = myHistory2.Count - 1; i >= 0; i--)
            {
                string[] mystatusarrayInt = myHistory2[i].raw_data.Trim().Split(',');
                int statusInt = Convert.ToInt32(mystatusarrayInt[1].Trim());

                if (statusInt == 7)
                {
                    // A code 7 found first sets the state to 4 and leaves startTime at its
                    // default, so callers will query again on their next check.
                    statusOfTrain = 4;
                    break;
                }

                if (statusInt == 1 || statusInt == 4 || statusInt == 3 || statusInt == 6)
                {
                    if (statusInt == 1 || statusInt == 4)
                    {
                        statusOfTrain = 1;
                    }
                    else if (statusInt == 3 || statusInt == 6)
                    {
                        statusOfTrain = 3;
                    }
                    startTime = myHistory2[i].happened_time;
                    break;
                }
            }
            // Returns default(DateTime) when no matching entry exists, which callers read as
            // "still unknown".
            return startTime;
        }

        /// <summary>
        /// Expects day/month/year with a two-digit year and hour:minute:second. The year gets "20"
        /// prefixed, so it falls within 2000–2099. Any parse or range failure returns
        /// default(DateTime) instead of throwing.
        /// </summary>
        private DateTime ConvertStringToDateTime(String date, String time)
        {
            DateTime dt = new DateTime();
            try
            {
                string sDay = date.Trim();
                string[] dayArr = sDay.Split('/');
                string sTime = time.Trim();
                string[] arrTime = sTime.Split(':');

                int day = Convert.ToInt32(dayArr[0]);
                int month = Convert.ToInt32(dayArr[1]);
                int year = Convert.ToInt32("20" + dayArr[2]);
                int hour = Convert.ToInt32(arrTime[0]);
                int minute = Convert.ToInt32(arrTime[1]);
                int second = Convert.ToInt32(arrTime[2]);

                dt = new DateTime(year, month, day, hour, minute, second);
            }
            catch { dt = new DateTime(); }
            return dt;
        }

        #endregion
    }
}
