/*
 * Holds one signal's state text; BooleanState is true only for STATUS_ON.
 */
using System;

namespace Common
{
    public class DataState
    {
        public string State { get; set; }

        public bool BooleanState
        {
            get
            {
                return State.Equals(DataDefault.STATUS_ON);
            }
        }
    }
}
