/*
 * Shows the status of one track section as a 478 by 478 pixel user control by recoloring rail,
 * sensor and label controls and swapping light and barrier images. A caller builds it with an id,
 * sets the title with SetStationName, and then pushes status through the Update methods: one
 * integer code for the rails and lights, and integer arrays for barriers, loads and sensors, where
 * -1 means normal. The controls themselves are the only state. Each Update method rewrites only
 * its own controls, so the latest call for a given control decides what it shows.
 * UpdateLyTrinhStatus(false) wipes every indicator back to a neutral look.
 */
using System.Windows.Forms;
using Railway.Models;

namespace RailwaySimulator
{
    public partial class BigLyTrinh : UserControl
    {
        /// <summary>
        /// Set once by the constructor and public for callers; nothing in this class reads it, so
        /// it only identifies which section the control stands for.
        /// </summary>
        public int station_id { get; set; }
        /// <summary>
        /// InitializeComponent has to run first, because every control field is null until it does
        /// and all the other methods write straight to those fields.
        /// </summary>
        public BigLyTrinh(int station_id) {
            InitializeComponent();
            this.station_id = station_id;
        }

        /// <summary>
        /// Replaces the "Km ..." placeholder that the designer puts in the large title label.
        /// </summary>
        public void SetStationName(string station_name) {
            // Set station name
            this.lblKm.Text = station_name;
        }

        /// <summary>
        /// True only turns the title blue and leaves every other indicator as it is, so after a
        /// false call the display stays neutral until the other Update methods are called again.
        /// False turns the title red and resets the rails, sensors, lights, labels and barrier
        /// images. No Invoke is used, so a caller on a non-UI thread must marshal to the UI thread
        /// first.
        /// </summary>
        public void UpdateLyTrinhStatus(bool active) {
            if (active) {
                this.lblKm.ForeColor = System.Drawing.Color.Blue;
            }
            else {
                // Loss the communication
                this.lblKm.ForeColor = System.Drawing.Color.Red;
                // Set default value for ray duong
                pbLight2.Image = Properties.Resources.big_circle_silver;
                pbLight3.Image = Properties.Resources.big_circle_silver;
                // Silver is the same colour the designer gives the rail and sensor panels, so a
                // lost link looks like a freshly created control.
                pnlRail1.BackColor = System.Drawing.Color.Silver;
                pnlRail2.BackColor = System.Drawing.Color.Silver;
                pnlRail3.BackColor = System.Drawing.Color.Silver;

                pnlCB1.BackColor = System.Drawing.Color.Silver;
                pnlCB2.BackColor = System.Drawing.Color.Silver;
                pnlCB3.BackColor = System.Drawing.Color.Silver;
                pnlCB4.BackColor = System.Drawing.Color.Silver;
                pnlCB5.BackColor = System.Drawing.Color.Silver;
                pnlCB6.BackColor = System.Drawing.Color.Silver;

                // Set Default value for Relay status and source status
                lblCH1.ForeColor = System.Drawing.Color.Black;
                lblCH2.ForeColor = System.Drawing.Color.Black;
                lblD1.ForeColor = System.Drawing.Color.Black;
                lblD2.ForeColor = System.Drawing.Color.Black;
                lblD3.ForeColor = System.Drawing.Color.Black;
                lblD4.ForeColor = System.Drawing.Color.Black;
                lblV1.ForeColor = System.Drawing.Color.Black;
                lblV2.ForeColor = System.Drawing.Color.Black;
                lblNguonDC.ForeColor = System.Drawing.Color.Black;
                lblNguonAC.ForeColor = System.Drawing.Color.Black;

                // A null image leaves the barrier boxes blank, which is also how the designer
                // creates them.
                pbCanChan1.Image = null;
                pbCanChan2.Image = null;
            }
        }

        /// <summary>
        /// Sets all three rail panels and both lights from one code; pnlRail1 is the leftmost
        /// segment and pnlRail3 the rightmost. A code that matches no case changes nothing, so the
        /// previous picture stays. Several codes produce identical output, so the panels alone
        /// cannot tell them apart.
        /// </summary>
        public void UpdateRailStatus(int status) {
            switch (status) {
                case CommonInfo.INIT_SYSTEM: {
                    pnlRail1.BackColor = System.Drawing.Color.Green;
                    pnlRail2.BackColor = System.Drawing.Color.Green;
                    pnlRail3.BackColor = System.Drawing.Color.Green;

                    pbLight2.Image = Properties.Resources.big_circle_green;
                    pbLight3.Image = Properties.Resources.big_circle_green;
                    break;
                }
                // TAU_LE and TAU_LE_DEN draw the same thing: the two left segments red, the right
                // one green, and both lights red.
                case CommonInfo.TAU_LE: {
                    pnlRail1.BackColor = System.Drawing.Color.Red;
                    pnlRail2.BackColor = System.Drawing.Color.Red;
                    pnlRail3.BackColor = System.Drawing.Color.Green;

                    pbLight2.Image = Properties.Resources.big_red_light;
                    pbLight3.Image = Properties.Resources.reversed_big_red_light;
                    break;
                }
                case CommonInfo.TAU_LE_DEN: {
                    pnlRail1.BackColor = System.Drawing.Color.Red;
                    pnlRail2.BackColor = System.Drawing.Color.Red;
                    pnlRail3.BackColor = System.Drawing.Color.Green;

                    pbLight2.Image = Properties.Resources.big_red_light;
                    pbLight3.Image = Properties.Resources.reversed_big_red_light;
                    break;
                }
                // Both codes paint the left segments yellow and the right one red. DA_QUA keeps
                // the lights red, while CHUONG_DEN_TAT switches them to green circles.
                case CommonInfo.TAU_LE_DA_QUA: {
                    pnlRail1.BackColor = System.Drawing.Color.Yellow;
                    pnlRail2.BackColor = System.Drawing.Color.Yellow;
                    pnlRail3.BackColor = System.Drawing.Color.Red;

                    pbLight2.Image = Properties.Resources.big_red_light;
                    pbLight3.Image = Properties.Resources.reversed_big_red_light;
                    break;
                }
                case CommonInfo.TAU_LE_CHUONG_DEN_TAT: {
                    pnlRail1.BackColor = System.Drawing.Color.Yellow;
                    pnlRail2.BackColor = System.Drawing.Color.Yellow;
                    pnlRail3.BackColor = System.Drawing.Color.Red;

                    pbLight2.Image = Properties.Resources.big_circle_green;
                    pbLight3.Image = Properties.Resources.big_circle_green;
                    break;
                }
                // Mirror of the TAU_LE group: here the right two segments carry the red and then
                // yellow, and pnlRail1 holds green and then red.
                case CommonInfo.TAU_CHAN: {
                    pnlRail1.BackColor = System.Drawing.Color.Green;
                    pnlRail2.BackColor = System.Drawing.Color.Red;
                    pnlRail3.BackColor = System.Drawing.Color.Red;

                    pbLight2.Image = Properties.Resources.big_red_light;
                    pbLight3.Image = Properties.Resources.reversed_big_red_light;
                    break;
                }
                case CommonInfo.TAU_CHAN_DEN: {
                    pnlRail1.BackColor = System.Drawing.Color.Green;
                    pnlRail2.BackColor = System.Drawing.Color.Red;
                    pnlRail3.BackColor = System.Drawing.Color.Red;

                    pbLight2.Image = Properties.Resources.big_red_light;
                    pbLight3.Image = Properties.Resources.reversed_big_red_light;
                    break;
                }
                case CommonInfo.TAU_CHAN_DA_QUA: {
                    pnlRail1.BackColor = System.Drawing.Color.Red;
                    pnlRail2.BackColor = System.Drawing.Color.Yellow;
                    pnlRail3.BackColor = System.Drawing.Color.Yellow;

                    pbLight2.Image = Properties.Resources.big_red_light;
                    pbLight3.Image = Properties.Resources.reversed_big_red_light;
                    break;
                }
                case CommonInfo.TAU_CHAN_CHUONG_DEN_TAT: {
                    pnlRail1.BackColor = System.Drawing.Color.Red;
                    pnlRail2.BackColor = System.Drawing.Color.Yellow;
                    pnlRail3.BackColor = System.Drawing.Color.Yellow;

                    pbLight2.Image = Properties.Resources.big_circle_green;
                    pbLight3.Image = Properties.Resources.big_circle_green;
                    break;
                }
                // This code, AN_NUT_DUY_TU, CANH_BAO, CANH_BAO_TAU_CHAM and the two KET_THUC codes
                // all paint the rails green like INIT_SYSTEM, and differ only in the lights: green
                // circles, yellow, or red.
                case CommonInfo.KHOI_PHUC_HE_THONG: {
                    pnlRail1.BackColor = System.Drawing.Color.Green;
                    pnlRail2.BackColor = System.Drawing.Color.Green;
                    pnlRail3.BackColor = System.Drawing.Color.Green;

                    pbLight2.Image = Properties.Resources.big_circle_green;
                    pbLight3.Image = Properties.Resources.big_circle_green;
                    break;
                }
                case CommonInfo.AN_NUT_DUY_TU: {
                    pnlRail1.BackColor = System.Drawing.Color.Green;
                    pnlRail2.BackColor = System.Drawing.Color.Green;
                    pnlRail3.BackColor = System.Drawing.Color.Green;

                    pbLight2.Image = Properties.Resources.big_yellow_light;
                    pbLight3.Image = Properties.Resources.reversed_big_yellow_light;
                    break;
                }
                case CommonInfo.CANH_BAO: {
                    pnlRail1.BackColor = System.Drawing.Color.Green;
                    pnlRail2.BackColor = System.Drawing.Color.Green;
                    pnlRail3.BackColor = System.Drawing.Color.Green;

                    pbLight2.Image = Properties.Resources.big_red_light;
                    pbLight3.Image = Properties.Resources.reversed_big_red_light;
                    break;
                }
                case CommonInfo.KET_THUC_CANH_BAO: {
                    pnlRail1.BackColor = System.Drawing.Color.Green;
                    pnlRail2.BackColor = System.Drawing.Color.Green;
                    pnlRail3.BackColor = System.Drawing.Color.Green;

                    pbLight2.Image = Properties.Resources.big_circle_green;
                    pbLight3.Image = Properties.Resources.big_circle_green;
                    break;
                }
                case CommonInfo.CANH_BAO_TAU_CHAM: {
                    pnlRail1.BackColor = System.Drawing.Color.Green;
                    pnlRail2.BackColor = System.Drawing.Color.Green;
                    pnlRail3.BackColor = System.Drawing.Color.Green;

                    pbLight2.Image = Properties.Resources.big_yellow_light;
                    pbLight3.Image = Properties.Resources.reversed_big_yellow_light;
                    break;
                }
                case CommonInfo.KET_THUC_CANH_BAO_TAU_CHAM: {
                    pnlRail1.BackColor = System.Drawing.Color.Green;
                    pnlRail2.BackColor = System.Drawing.Color.Green;
                    pnlRail3.BackColor = System.Drawing.Color.Green;

                    pbLight2.Image = Properties.Resources.big_circle_green;
                    pbLight3.Image = Properties.Resources.big_circle_green;
                    break;
                }
            }
        }

        /// <summary>
        /// Reads only indices 3 to 6, so the array needs at least seven elements or indexing
        /// throws. Indices 3 and 4 drive pbCanChan2, and 5 and 6 drive pbCanChan1. When both values
        /// of a pair are not -1, the second assignment wins, so the green image shows. For example,
        /// {…,3:0,4:2,…} ends on big_can_chan_2_mo_green. The image is cleared only when both are
        /// -1.
        /// </summary>
        public void UpdateCCTDStatus(int[] CCTD_status) {
            // Dong CZB2
            if (CCTD_status[3] != -1) pbCanChan2.Image = Properties.Resources.big_can_chan_2_dong_red; 
            // Mo CZB2
            if (CCTD_status[4] != -1) pbCanChan2.Image = Properties.Resources.big_can_chan_2_mo_green;
            // No fault in both situation
            if (CCTD_status[3] == -1 && CCTD_status[4] == -1) pbCanChan2.Image = null;

            // Dong CZB1
            if (CCTD_status[5] != -1) pbCanChan1.Image = Properties.Resources.big_can_chan_1_dong_red;
            // Mo CZB1
            if (CCTD_status[6] != -1) pbCanChan1.Image = Properties.Resources.big_can_chan_1_mo_green;
            // No fault in both situation
            if (CCTD_status[5] == -1 && CCTD_status[6] == -1) pbCanChan1.Image = null;
            return;
        }

        // -1: normal, khac -1: do loi
        public void UpdateLoadStatus(int[] error_load) {
            // Index to label mapping: 0 to CH1, 1 to CH2, 2 to 5 to Đ1 to Đ4, 6 and 7 to V1 and
            // V2. Eight elements are needed, and each value other than -1 counts as an error, so 0
            // shows red just as 5 does.
            if (error_load[0] != -1) lblCH1.ForeColor = System.Drawing.Color.Red; else lblCH1.ForeColor = System.Drawing.Color.Green;
            if (error_load[1] != -1) lblCH2.ForeColor = System.Drawing.Color.Red; else lblCH2.ForeColor = System.Drawing.Color.Green;
            if (error_load[2] != -1) lblD1.ForeColor = System.Drawing.Color.Red; else lblD1.ForeColor = System.Drawing.Color.Green;
            if (error_load[3] != -1) lblD2.ForeColor = System.Drawing.Color.Red; else lblD2.ForeColor = System.Drawing.Color.Green;
            if (error_load[4] != -1) lblD3.ForeColor = System.Drawing.Color.Red; else lblD3.ForeColor = System.Drawing.Color.Green;
            if (error_load[5] != -1) lblD4.ForeColor = System.Drawing.Color.Red; else lblD4.ForeColor = System.Drawing.Color.Green;
            if (error_load[6] != -1) lblV1.ForeColor = System.Drawing.Color.Red; else lblV1.ForeColor = System.Drawing.Color.Green;
            if (error_load[7] != -1) lblV2.ForeColor = System.Drawing.Color.Red; else lblV2.ForeColor = System.Drawing.Color.Green;
        } 

        // -1: normal, khac -1: do loi
        public void UpdateSensorStatus(int[] error_sensor) {
            // Six elements are needed: index i colours pnlCB(i+1). For example, {-1,-1,4,-1,-1,-1}
            // turns only CB3 red and the other five green.
            if (error_sensor[0] != -1) pnlCB1.BackColor = System.Drawing.Color.Red; else pnlCB1.BackColor = System.Drawing.Color.Green;
            if (error_sensor[1] != -1) pnlCB2.BackColor = System.Drawing.Color.Red; else pnlCB2.BackColor = System.Drawing.Color.Green;
            if (error_sensor[2] != -1) pnlCB3.BackColor = System.Drawing.Color.Red; else pnlCB3.BackColor = System.Drawing.Color.Green;
            if (error_sensor[3] != -1) pnlCB4.BackColor = System.Drawing.Color.Red; else pnlCB4.BackColor = System.Drawing.Color.Green;
            if (error_sensor[4] != -1) pnlCB5.BackColor = System.Drawing.Color.Red; else pnlCB5.BackColor = System.Drawing.Color.Green;
            if (error_sensor[5] != -1) pnlCB6.BackColor = System.Drawing.Color.Red; else pnlCB6.BackColor = System.Drawing.Color.Green;
        }

        // -1: ok, other: error
        public void UpdateDCSourceStatus(int DC_status) {
            // -1 shows green here, which is the opposite of the AC method below.
            if (DC_status != -1) lblNguonDC.ForeColor = System.Drawing.Color.Red; else lblNguonDC.ForeColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// The same -1 shows green for DC but red for AC, so a caller must encode the two source
        /// values differently.
        /// </summary>
        public void UpdateACSourceStatus(int AC_status) {
            // AC_status is the AC-present flag: -1 (no AC) shows red, as in LyTrinh.
            if (AC_status == -1) lblNguonAC.ForeColor = System.Drawing.Color.Red; else lblNguonAC.ForeColor = System.Drawing.Color.Green;
        }
    }
}
