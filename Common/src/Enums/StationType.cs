namespace Common.Enums
{
    /// <summary>
    /// Station type: Station / Crossing (type) are different !!! WARNING
    /// </summary>
    public enum StationType : int
    {
        /// <summary>
        /// Station is 0 and so is the default value; an unset field reads as Station, not
        /// NotAvailable.
        /// </summary>
        NotAvailable = -1,
        Station      = 0,
        Crossing     = 1
    }
}
