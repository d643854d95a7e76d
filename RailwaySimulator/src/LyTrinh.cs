/*
 * Shows the live state of one track section as a WinForms user control. It has three rail bars,
 * six sensor squares, two signal-light pictures, two barrier pictures, a caption label and a row
 * of labels for loads and power. Callers push state in through the public Update methods, which
 * set control properties directly and so must run on the UI thread that created the control. Each
 * method repaints only its own group of controls, so what is on screen is the combined result of
 * the latest call to each group. Most methods read -1 in an int slot as green and any other value
 * as red; the AC method is the one exception, going red on -1. UpdateLyTrinhStatus(false) is the
 * only path that puts every group back to its neutral look in one call.
 */
using System.Windows.Forms;
using System.Drawing;

namespace RailwaySimulator
{
    public partial class LyTrinh : UserControl
    {
        /// <summary>
        /// Backing field for station_id. Nothing in this class reads it, so it is only a tag that
        /// outside code can set and read back.
        /// </summary>
        private int stationId;
        public int station_id
        {
            get { return stationId; }
            set { stationId = value; }
        }
        public LyTrinh()
        {
            InitializeComponent();

            // A new int field is already 0, so this assignment is explicit only and changes
            // nothing.
            station_id = 0;
        }

        /// <summary>
        /// Replaces the "Km ..." text set by the designer. The label has a fixed size with centred
        /// text, so a long name is clipped rather than widening the control.
        /// </summary>
        public void SetStationName(string station_name)
        {
            lbKm.Text = station_name;
        }

        /// <summary>
        /// Passing true only turns the caption blue and leaves every other indicator as the last
        /// Update calls left it. Passing false turns the caption red and sets all rails, sensors,
        /// lights, labels and barriers back to silver, black or no image. That neutral look holds
        /// until new Update calls arrive.
        /// </summary>
        public void UpdateLyTrinhStatus(bool active)
        {
            if (active)
            {
                lbKm.ForeColor = Color.Blue;
            }
            else
            {
                lbKm.ForeColor = Color.Red;

                // Both lights go to a plain silver circle, so neither shows a colour while the
                // section is inactive.
                pbLight2.Image = global::RailwaySimulator.Properties.Resources.circle_silver;
                pbLight3.Image = global::RailwaySimulator.Properties.Resources.circle_silver;        

                pnlRail1.BackColor = Color.Silver;
                pnlRail2.BackColor = Color.Silver;
                pnlRail3.BackColor = Color.Silver;

                pnlCB1.BackColor = Color.Silver;
                pnlCB2.BackColor = Color.Silver;
                pnlCB3.BackColor = Color.Silver;
                pnlCB4.BackColor = Color.Silver;
                pnlCB5.BackColor = Color.Silver;
                pnlCB6.BackColor = Color.Silver;

                // Black here differs from the red and green that UpdateLoadStatus,
                // UpdateDCSourceStatus and UpdateACSourceStatus use, so an inactive section reads
                // as unknown rather than as healthy.
                lblCH1.ForeColor = Color.Black;
                lblCH2.ForeColor = Color.Black;
                lblD1.ForeColor = Color.Black;
                lblD2.ForeColor = Color.Black;
                lblD3.ForeColor = Color.Black;
                lblD4.ForeColor = Color.Black;
                lblV1.ForeColor = Color.Black;
                lblV2.ForeColor = Color.Black;
                lblNguonDC.ForeColor = Color.Black;
                lblNguonAC.ForeColor = Color.Black;

                // Clearing both images leaves the barrier picture boxes empty, the same as when
                // UpdateCCTDStatus gets -1 in both slots of a barrier.
                pbCanChan1.Image = null;
                pbCanChan2.Image = null;
            }
        }

        /// <summary>
        /// Each case sets all three rail colours and both light images together, so one call fully
        /// decides the look of the track and lights. A status that matches no case falls through
        /// the switch without a default branch and leaves the previous look unchanged. The case
        /// labels must be distinct compile-time constants in CommonInfo. Several of them give the
        /// same picture; TAU_LE and TAU_LE_DEN, for example, both draw red, red, green with red
        /// lights.
        /// </summary>
        public void UpdateRailStatus(int status)
        {
            switch (status)
            {
                case CommonInfo.INIT_SYSTEM:
                    pnlRail1.BackColor = Color.Green;
                    pnlRail2.BackColor = Color.Green;
                    pnlRail3.BackColor = Color.Green;

                    // pbLight2 and pbLight3 always get a matching pair of images. Where a red or
                    // yellow light is shown, pbLight3 gets the reversed version of pbLight2's
                    // image.
                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    break;
                case CommonInfo.TAU_LE:
                    pnlRail1.BackColor = Color.Red;
                    pnlRail2.BackColor = Color.Red;
                    pnlRail3.BackColor = Color.Green;

                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.red_light;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.reversed_red_light;
                    break;
                case CommonInfo.TAU_LE_DEN:
                    pnlRail1.BackColor = Color.Red;
                    pnlRail2.BackColor = Color.Red;
                    pnlRail3.BackColor = Color.Green;
              
                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.red_light;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.reversed_red_light;
                    break;

                // After TAU_LE_DA_QUA the rail colours run yellow, yellow, red; TAU_CHAN_DA_QUA
                // below runs red, yellow, yellow instead.
                case CommonInfo.TAU_LE_DA_QUA:
             
                    pnlRail1.BackColor = Color.Yellow;
                    pnlRail2.BackColor = Color.Yellow;
                    pnlRail3.BackColor = Color.Red;

                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.red_light;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.reversed_red_light;
                    break;
                // This case keeps the same rail colours as the case above, but both lights go back
                // to green circles.
                case CommonInfo.TAU_LE_CHUONG_DEN_TAT:
                
                    pnlRail1.BackColor = Color.Yellow;
                    pnlRail2.BackColor = Color.Yellow;
                    pnlRail3.BackColor = Color.Red;
                    
                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    break;

                case CommonInfo.TAU_CHAN:
                    
                    pnlRail1.BackColor = Color.Green;
                    pnlRail2.BackColor = Color.Red;
                    pnlRail3.BackColor = Color.Red;

                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.red_light;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.reversed_red_light;
                    break;
                case CommonInfo.TAU_CHAN_DEN:
                  
                    pnlRail1.BackColor = Color.Green;
                    pnlRail2.BackColor = Color.Red;
                    pnlRail3.BackColor = Color.Red;
           
                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.red_light;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.reversed_red_light;
                    break;

                case CommonInfo.TAU_CHAN_DA_QUA:
                
                    pnlRail1.BackColor = Color.Red;
                    pnlRail2.BackColor = Color.Yellow;
                    pnlRail3.BackColor = Color.Yellow;
                
                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.red_light;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.reversed_red_light;
                    break;
                case CommonInfo.TAU_CHAN_CHUONG_DEN_TAT:
                    
                    pnlRail1.BackColor = Color.Red;
                    pnlRail2.BackColor = Color.Yellow;
                    pnlRail3.BackColor = Color.Yellow;
                    
                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    break;

                case CommonInfo.KHOI_PHUC_HE_THONG:
                    pnlRail1.BackColor = Color.Green;
                    pnlRail2.BackColor = Color.Green;
                    pnlRail3.BackColor = Color.Green;
                    
                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    break;
                case CommonInfo.AN_NUT_DUY_TU:
                    pnlRail1.BackColor = Color.Green;
                    pnlRail2.BackColor = Color.Green;
                    pnlRail3.BackColor = Color.Green;

                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.yellow_light;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.reversed_yellow_light;
                    break;
                case CommonInfo.CANH_BAO:
                    pnlRail1.BackColor = Color.Green;
                    pnlRail2.BackColor = Color.Green;
                    pnlRail3.BackColor = Color.Green;

                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.red_light;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.reversed_red_light;
                    break;
                case CommonInfo.KET_THUC_CANH_BAO:
                    pnlRail1.BackColor = Color.Green;
                    pnlRail2.BackColor = Color.Green;
                    pnlRail3.BackColor = Color.Green;

                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    break;
                case CommonInfo.CANH_BAO_TAU_CHAM:
                    pnlRail1.BackColor = Color.Green;
                    pnlRail2.BackColor = Color.Green;
                    pnlRail3.BackColor = Color.Green;

                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.yellow_light;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.reversed_yellow_light;
                    break;
                case CommonInfo.KET_THUC_CANH_BAO_TAU_CHAM:
                    pnlRail1.BackColor = Color.Green;
                    pnlRail2.BackColor = Color.Green;
                    pnlRail3.BackColor = Color.Green;

                    pbLight2.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    pbLight3.Image = global::RailwaySimulator.Properties.Resources.circle_green;
                    break;     
            }
        }

        /// <summary>
        /// The array needs at least seven elements, or indexing throws. Slots 3 and 4 drive
        /// pbCanChan2 and slots 5 and 6 drive pbCanChan1. In each pair the second check runs last,
        /// so if both slots differ from -1 the open green image wins over the closed red one. For
        /// example, {_,_,_,1,1,-1,-1} shows barrier 2 open and clears barrier 1.
        /// </summary>
        public void UpdateCCTDStatus(int[] CCTD_status)
        {
            if (CCTD_status[3] != -1)
            {//can chan 2, Đóng
                pbCanChan2.Image = global::RailwaySimulator.Properties.Resources.can_chan_2_dong_red;
            }

            if (CCTD_status[4] != -1)
            {//can chan 2, Mở
                pbCanChan2.Image = global::RailwaySimulator.Properties.Resources.can_chan_2_mo_green;
            }

            // Only when both slots of the pair are -1 is the picture cleared. Otherwise the image
            // chosen above stays in place.
            if (CCTD_status[3] == -1 && CCTD_status[4] == -1)
            {
                pbCanChan2.Image = null;
            }

            if (CCTD_status[5] != -1)
            {//can chan 1, Đóng
                pbCanChan1.Image = global::RailwaySimulator.Properties.Resources.can_chan_1_dong_red;
            }

            if (CCTD_status[6] != -1)
            {//can chan 1, Mở
                pbCanChan1.Image = global::RailwaySimulator.Properties.Resources.can_chan_1_mo_green;
            }

            if (CCTD_status[5] == -1 && CCTD_status[6] == -1)
            {
                pbCanChan1.Image = null;
            }
        }

        /// <summary>
        /// The array needs at least eight elements. Index i maps in order to CH1, CH2, Đ1, Đ2, Đ3,
        /// Đ4, V1, V2. For each slot, -1 paints the label green and any other value, zero included,
        /// paints it red. Đ3 sits on the control itself rather than inside panel2, but it is
        /// recoloured the same way.
        /// </summary>
        public void UpdateLoadStatus(int[] error_load)
        {
            if (error_load[0] != -1)
                lblCH1.ForeColor = Color.Red;
            else
                lblCH1.ForeColor = Color.Green;
            
            if (error_load[1] != -1)
                lblCH2.ForeColor = Color.Red;
            else
                lblCH2.ForeColor = Color.Green;

            if (error_load[2] != -1)
                lblD1.ForeColor = Color.Red;
            else
                lblD1.ForeColor = Color.Green;

            if (error_load[3] != -1)
                lblD2.ForeColor = Color.Red;
            else
                lblD2.ForeColor = Color.Green;

            if (error_load[4] != -1)
                lblD3.ForeColor = Color.Red;
            else
                lblD3.ForeColor = Color.Green;

            if (error_load[5] != -1)
                lblD4.ForeColor = Color.Red;
            else
                lblD4.ForeColor = Color.Green;

            if (error_load[6] != -1)
                lblV1.ForeColor = Color.Red;
            else
                lblV1.ForeColor = Color.Green;

            if (error_load[7] != -1)
                lblV2.ForeColor = Color.Red;
            else
                lblV2.ForeColor = Color.Green;
        }

        /// <summary>
        /// The array needs at least six elements, and index i colours square CB(i+1). The rule
        /// matches the load labels: -1 gives green and any other value gives red. The squares start
        /// silver, so a square only turns green or red once this method has been called.
        /// </summary>
        public void UpdateSensorStatus(int[] error_sensor)
        {
            //CB1
            if (error_sensor[0] != -1)
                pnlCB1.BackColor = Color.Red;
            else
                pnlCB1.BackColor = Color.Green;

            //CB2
            if (error_sensor[1] != -1)
                pnlCB2.BackColor = Color.Red;
            else
                pnlCB2.BackColor = Color.Green;

            //CB3
            if (error_sensor[2] != -1)
                pnlCB3.BackColor = Color.Red;
            else
                pnlCB3.BackColor = Color.Green;

            //CB4
            if (error_sensor[3] != -1)
                pnlCB4.BackColor = Color.Red;
            else
                pnlCB4.BackColor = Color.Green;

            //CB5
            if (error_sensor[4] != -1)
                pnlCB5.BackColor = Color.Red;
            else
                pnlCB5.BackColor = Color.Green;

            //CB6
            if (error_sensor[5] != -1)
                pnlCB6.BackColor = Color.Red;
            else
                pnlCB6.BackColor = Color.Green;
        }

        /// <summary>
        /// -1 gives a green DC label and any other value gives a red one, the same rule as the load
        /// labels.
        /// </summary>
        public void UpdateDCSourceStatus(int DC_status)
        {
            if (DC_status != -1)
                lblNguonDC.ForeColor = Color.Red;
            else
                lblNguonDC.ForeColor = Color.Green;
        }

        /// <summary>
        /// The test here is the opposite of the DC method: -1 gives a red AC label and every other
        /// value gives a green one. Callers must encode AC state to match this, or the label will
        /// show the wrong colour.
        /// </summary>
        public void UpdateACSourceStatus(int AC_status)
        {
            if (AC_status == -1)
                lblNguonAC.ForeColor = Color.Red;
            else
                lblNguonAC.ForeColor = Color.Green;
        }
    }
}
