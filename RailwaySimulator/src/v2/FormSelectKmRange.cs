/*
 * Modal dialog that lets the user choose either the whole line or a kilometre range, holding each
 * bound as whole meters split across a kilometre spinner and a meter spinner. The radio buttons
 * enable or disable the range inputs, and OK or Cancel sets DialogResult and closes the form.
 * Callers set the properties before showing it and read them after OK.
 */
using System;
using System.Windows.Forms;

namespace RailwaySimulator.v2
{
    public partial class FormSelectKmRange : Form
    {
        #region Properties
        public bool IsRangeSelection
        {
            get { return rdbSelectRange.Checked; }
            set { rdbSelectRange.Checked = value; }
        }

        /// <summary>
        /// Bounds are in meters; the spinners hold the kilometre part (0 to 9999) and the remainder
        /// (0 to 999).
        /// </summary>
        public int FromMeter
        {
            get { return getMeter(nudKm1, nudMeter1); }
            set { setMeter(value, nudKm1, nudMeter1); }
        }
        public int ToMeter
        {
            get { return getMeter(nudKm2, nudMeter2); }
            set { setMeter(value, nudKm2, nudMeter2); }
        }

        #endregion

        public FormSelectKmRange()
        {
            InitializeComponent();
        }

        #region Event Handling

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void rdbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            displayKmRangeSelection(false);
        }

        private void rdbSelectRange_CheckedChanged(object sender, EventArgs e)
        {
            displayKmRangeSelection(true);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Greys out the range inputs when the whole line is chosen, so only the active choice can
        /// be edited.
        /// </summary>
        private void displayKmRangeSelection(bool isEnabled)
        {
            lblFromKm.Enabled   = isEnabled;
            lblToKm.Enabled     = isEnabled;
            nudKm1.Enabled      = isEnabled;
            nudKm2.Enabled      = isEnabled;
            lblPlusSign1.Enabled= isEnabled;
            lblPlusSign2.Enabled= isEnabled;
            nudMeter1.Enabled   = isEnabled;
            nudMeter2.Enabled   = isEnabled;
        }

        private int getMeter(NumericUpDown nudKilometer, NumericUpDown nudMeter)
        {
            int km = decimal.ToInt32(nudKilometer.Value);
            int m  = decimal.ToInt32(nudMeter.Value);

            // For example, 12 km plus 345 m gives 12345.
            return km * 1000 + m;
        }

        private void setMeter(int value, NumericUpDown nudKilometer, NumericUpDown nudMeter)
        {
            // Integer division splits 12345 into 12 km and 345 m; negative or too-large values
            // fall outside the spinners' range, and NumericUpDown throws when they are assigned.
            int km = value / 1000;
            int m = value % 1000;

            nudKilometer.Value = km;
            nudMeter.Value = m;
        }

        #endregion
    }
}
