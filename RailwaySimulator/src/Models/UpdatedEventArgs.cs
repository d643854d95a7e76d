/*
 * Holds one raw data update with when it happened and was received.
 */
using System;

namespace RailwaySimulator.Models
{
    public class UpdatedEventArgs
    {
        public string RawData { get; set; }
        public DateTime HappenedTime { get; set; }
        public DateTime ReceivedTime { get; set; }
    }
}
