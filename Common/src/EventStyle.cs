namespace Common
{
    /// <summary>
    /// How an event row is shown; Code is one of NORMAL, WARNING, ALERT, RESTORED, INFORM.
    /// </summary>
    public class EventStyle
    {
        public const int NORMAL = 0;
        public const int WARNING = 1;
        public const int ALERT = 2;
        public const int RESTORED = 3;
        public const int INFORM = 4;

        public int Code { get; set; }

        public EventStyle(int code = NORMAL)
        {
            Code = code;
        }
    }
}
