/*
 * A NumericUpDown that shows Value formatted with CustomFormat and validates typed text only after
 * the user has edited it.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace RailwayMonitoringApplication.Controls
{
    public class CustomNumericUpDown : NumericUpDown
    {
        private string _customFormat;

        [DefaultValue("")]
        [Category("Appearance")]
        public string CustomFormat
        {
            get { return _customFormat; }
            set { _customFormat = value; }
        }

        protected override void ValidateEditText()
        {
            if (this.UserEdit)
            {
                base.ValidateEditText();
            }
        }

        protected override void UpdateEditText()
        {
            // A null or empty format gives the default decimal ToString output.
            this.Text = Value.ToString(_customFormat);
        }
    }
}
