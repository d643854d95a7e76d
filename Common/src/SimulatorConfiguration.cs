using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// One simulator item: the control named ItemName, the property to set on it, and the value
    /// that each state text gives that property.
    /// </summary>
    public class SimulatorConfiguration
    {
        public string ItemName { get; set; }
        public PropertyTarget PropertyTarget { get; set; }
        public Dictionary<string, string> States { get; set; }
    }
}
