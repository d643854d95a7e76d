using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// The status codes that end an alarm (for example 91 ends 90).
    /// </summary>
    public class ResetAlarmModel
    {
        public List<int> RestoreStatuses { get; set; }

        public ResetAlarmModel()
        {
            RestoreStatuses = new List<int>();
        }

        public bool IsMatched(int systemStatus)
        {
            return RestoreStatuses.Contains(systemStatus);
        }
    }
}
