namespace FsQC
{
    partial class FlightChartLog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.PBChart = new System.Windows.Forms.PictureBox();
            this.PBLanding = new System.Windows.Forms.PictureBox();
            this.PBPath = new System.Windows.Forms.PictureBox();
            this.btnGoogleEarth = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBLanding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBPath)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.PBChart);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1250, 420);
            this.panel1.TabIndex = 0;
            // 
            // PBChart
            // 
            this.PBChart.Location = new System.Drawing.Point(0, 0);
            this.PBChart.Name = "PBChart";
            this.PBChart.Size = new System.Drawing.Size(1250, 400);
            this.PBChart.TabIndex = 0;
            this.PBChart.TabStop = false;
            // 
            // PBLanding
            // 
            this.PBLanding.Location = new System.Drawing.Point(12, 438);
            this.PBLanding.Name = "PBLanding";
            this.PBLanding.Size = new System.Drawing.Size(1250, 165);
            this.PBLanding.TabIndex = 1;
            this.PBLanding.TabStop = false;
            // 
            // PBPath
            // 
            this.PBPath.Location = new System.Drawing.Point(12, 609);
            this.PBPath.Name = "PBPath";
            this.PBPath.Size = new System.Drawing.Size(1250, 129);
            this.PBPath.TabIndex = 2;
            this.PBPath.TabStop = false;
            // 
            // btnGoogleEarth
            // 
            this.btnGoogleEarth.Location = new System.Drawing.Point(12, 744);
            this.btnGoogleEarth.Name = "btnGoogleEarth";
            this.btnGoogleEarth.Size = new System.Drawing.Size(200, 25);
            this.btnGoogleEarth.TabIndex = 3;
            this.btnGoogleEarth.Text = "Show Flight in Google Earth";
            this.btnGoogleEarth.Click += new System.EventHandler(this.btnGoogleEarth_Click);
            // 
            // FlightChartLog
            // 
            this.ClientSize = new System.Drawing.Size(1274, 781);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PBLanding);
            this.Controls.Add(this.PBPath);
            this.Controls.Add(this.btnGoogleEarth);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FlightChartLog";
            this.Text = "Flight Chart";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FlightChartLog_FormClosed);
            this.Load += new System.EventHandler(this.FlightChartLog_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PBChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBLanding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBPath)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox PBChart;
        private System.Windows.Forms.PictureBox PBLanding;
        private System.Windows.Forms.PictureBox PBPath;
        private System.Windows.Forms.Button btnGoogleEarth;
    }
}
