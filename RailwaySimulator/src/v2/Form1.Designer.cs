namespace RailwaySimulator.v2
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiSelectKmRange = new System.Windows.Forms.ToolStripMenuItem();
            this.flpCrossings = new System.Windows.Forms.FlowLayoutPanel();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelectKmRange});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmiSelectKmRange
            // 
            this.tsmiSelectKmRange.Name = "tsmiSelectKmRange";
            this.tsmiSelectKmRange.Size = new System.Drawing.Size(120, 20);
            this.tsmiSelectKmRange.Text = "Chọn đoạn lý trình";
            this.tsmiSelectKmRange.Click += new System.EventHandler(this.tsmiSelectKmRange_Click);
            // 
            // flpCrossings
            // 
            this.flpCrossings.AutoScroll = true;
            this.flpCrossings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpCrossings.Location = new System.Drawing.Point(0, 24);
            this.flpCrossings.Name = "flpCrossings";
            this.flpCrossings.Padding = new System.Windows.Forms.Padding(4);
            this.flpCrossings.Size = new System.Drawing.Size(1000, 576);
            this.flpCrossings.TabIndex = 1;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.flpCrossings);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mô phỏng đường ngang";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectKmRange;
        private System.Windows.Forms.FlowLayoutPanel flpCrossings;
    }
}
