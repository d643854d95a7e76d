namespace RailwayMonitoringApplication.Properties
{
    /// <summary>
    /// The application's images, read from the embedded Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("RailwayMonitoringApplication.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap lookup
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("lookup", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap move_waiting_down_alternative__2_
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("move_waiting_down_alternative__2_", resourceCulture); }
        }
    }
}
