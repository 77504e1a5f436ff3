namespace FsQC
{
    partial class FlightChart
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PBFlightChart = new System.Windows.Forms.PictureBox();
            this.PBarrow = new System.Windows.Forms.PictureBox();
            this.PBarrowHdg = new System.Windows.Forms.PictureBox();
            this.PBarrowCrs = new System.Windows.Forms.PictureBox();
            this.PBline = new System.Windows.Forms.PictureBox();
            this.PBinfo = new System.Windows.Forms.PictureBox();
            this.pbRain1 = new System.Windows.Forms.PictureBox();
            this.pbRain2 = new System.Windows.Forms.PictureBox();
            this.pbRain3 = new System.Windows.Forms.PictureBox();
            this.pbRain6 = new System.Windows.Forms.PictureBox();
            this.pbRain9 = new System.Windows.Forms.PictureBox();
            this.pbSnow1 = new System.Windows.Forms.PictureBox();
            this.pbSnow2 = new System.Windows.Forms.PictureBox();
            this.pbSnow3 = new System.Windows.Forms.PictureBox();
            this.pbSnow6 = new System.Windows.Forms.PictureBox();
            this.pbSnow13 = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lblFrame = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblGsp = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblIas = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblAlt = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblVsp = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblDist = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.txtFrameRates = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtWaypoint = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtWp = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtIcaoDepDes = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.btnAnalysis = new System.Windows.Forms.Button();
            this.btnMain = new System.Windows.Forms.Button();
            this.btnAirportInfo = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.btnGoogleEarth = new System.Windows.Forms.Button();
            this.ckbAutoStart = new System.Windows.Forms.CheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.tbTilt = new System.Windows.Forms.TrackBar();
            this.lblTilt = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.tbRange = new System.Windows.Forms.TrackBar();
            this.lblRange = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkBox15 = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkBox8 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pbIntersection = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.pbVor = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.pbVorNdb = new System.Windows.Forms.PictureBox();
            this.label17 = new System.Windows.Forms.Label();
            this.pbNdb = new System.Windows.Forms.PictureBox();
            this.label18 = new System.Windows.Forms.Label();
            this.pbOther = new System.Windows.Forms.PictureBox();
            this.label19 = new System.Windows.Forms.Label();
            this.pbAirport = new System.Windows.Forms.PictureBox();
            this.label26 = new System.Windows.Forms.Label();
            this.pbCustom = new System.Windows.Forms.PictureBox();
            this.label28 = new System.Windows.Forms.Label();
            this.pbImarker = new System.Windows.Forms.PictureBox();
            this.label21 = new System.Windows.Forms.Label();
            this.pbMmarker = new System.Windows.Forms.PictureBox();
            this.label23 = new System.Windows.Forms.Label();
            this.pbOmarker = new System.Windows.Forms.PictureBox();
            this.label24 = new System.Windows.Forms.Label();
            this.pbAtcLanding = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this.pbAtcTakeoff = new System.Windows.Forms.PictureBox();
            this.label29 = new System.Windows.Forms.Label();
            this.pbOffRw = new System.Windows.Forms.PictureBox();
            this.label31 = new System.Windows.Forms.Label();
            this.pbOnRw = new System.Windows.Forms.PictureBox();
            this.label33 = new System.Windows.Forms.Label();
            this.timerChart2 = new System.Windows.Forms.Timer(this.components);
            this.timerGE = new System.Windows.Forms.Timer(this.components);
            this.timerFormOpen = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.PBFlightChart);
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1400, 845);
            this.panel1.TabIndex = 0;
            this.panel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel1_HorizontalScroll);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);

            this.PBFlightChart.BackColor = System.Drawing.Color.White;
            this.PBFlightChart.Location = new System.Drawing.Point(0, 0);
            this.PBFlightChart.Name = "PBFlightChart";
            this.PBFlightChart.Size = new System.Drawing.Size(1400, 825);
            this.PBFlightChart.TabIndex = 1;

            this.PBarrow.Image = new System.Drawing.Bitmap(15, 15);
            this.PBarrow.Location = new System.Drawing.Point(0, 0);
            this.PBarrow.Name = "PBarrow";
            this.PBarrow.Size = new System.Drawing.Size(15, 15);
            this.PBarrow.TabIndex = 2;

            this.PBarrowHdg.Image = new System.Drawing.Bitmap(15, 15);
            this.PBarrowHdg.Location = new System.Drawing.Point(0, 0);
            this.PBarrowHdg.Name = "PBarrowHdg";
            this.PBarrowHdg.Size = new System.Drawing.Size(15, 15);
            this.PBarrowHdg.TabIndex = 3;

            this.PBarrowCrs.Image = new System.Drawing.Bitmap(31, 31);
            this.PBarrowCrs.Location = new System.Drawing.Point(0, 0);
            this.PBarrowCrs.Name = "PBarrowCrs";
            this.PBarrowCrs.Size = new System.Drawing.Size(31, 31);
            this.PBarrowCrs.TabIndex = 4;

            this.PBline.Location = new System.Drawing.Point(0, 0);
            this.PBline.Name = "PBline";
            this.PBline.Size = new System.Drawing.Size(10, 825);
            this.PBline.TabIndex = 5;

            this.PBinfo.Location = new System.Drawing.Point(0, 0);
            this.PBinfo.Name = "PBinfo";
            this.PBinfo.Size = new System.Drawing.Size(100, 38);
            this.PBinfo.TabIndex = 6;

            this.pbRain1.Image = new System.Drawing.Bitmap(30, 30);
            this.pbRain1.Location = new System.Drawing.Point(0, 0);
            this.pbRain1.Name = "pbRain1";
            this.pbRain1.Size = new System.Drawing.Size(30, 30);
            this.pbRain1.TabIndex = 7;

            this.pbRain2.Image = new System.Drawing.Bitmap(30, 30);
            this.pbRain2.Location = new System.Drawing.Point(0, 0);
            this.pbRain2.Name = "pbRain2";
            this.pbRain2.Size = new System.Drawing.Size(30, 30);
            this.pbRain2.TabIndex = 8;

            this.pbRain3.Image = new System.Drawing.Bitmap(30, 30);
            this.pbRain3.Location = new System.Drawing.Point(0, 0);
            this.pbRain3.Name = "pbRain3";
            this.pbRain3.Size = new System.Drawing.Size(30, 30);
            this.pbRain3.TabIndex = 9;

            this.pbRain6.Image = new System.Drawing.Bitmap(30, 30);
            this.pbRain6.Location = new System.Drawing.Point(0, 0);
            this.pbRain6.Name = "pbRain6";
            this.pbRain6.Size = new System.Drawing.Size(30, 30);
            this.pbRain6.TabIndex = 10;

            this.pbRain9.Image = new System.Drawing.Bitmap(30, 30);
            this.pbRain9.Location = new System.Drawing.Point(0, 0);
            this.pbRain9.Name = "pbRain9";
            this.pbRain9.Size = new System.Drawing.Size(30, 30);
            this.pbRain9.TabIndex = 11;

            this.pbSnow1.Image = new System.Drawing.Bitmap(30, 30);
            this.pbSnow1.Location = new System.Drawing.Point(0, 0);
            this.pbSnow1.Name = "pbSnow1";
            this.pbSnow1.Size = new System.Drawing.Size(30, 30);
            this.pbSnow1.TabIndex = 12;

            this.pbSnow2.Image = new System.Drawing.Bitmap(30, 30);
            this.pbSnow2.Location = new System.Drawing.Point(0, 0);
            this.pbSnow2.Name = "pbSnow2";
            this.pbSnow2.Size = new System.Drawing.Size(30, 30);
            this.pbSnow2.TabIndex = 13;

            this.pbSnow3.Image = new System.Drawing.Bitmap(30, 30);
            this.pbSnow3.Location = new System.Drawing.Point(0, 0);
            this.pbSnow3.Name = "pbSnow3";
            this.pbSnow3.Size = new System.Drawing.Size(30, 30);
            this.pbSnow3.TabIndex = 14;

            this.pbSnow6.Image = new System.Drawing.Bitmap(30, 30);
            this.pbSnow6.Location = new System.Drawing.Point(0, 0);
            this.pbSnow6.Name = "pbSnow6";
            this.pbSnow6.Size = new System.Drawing.Size(30, 30);
            this.pbSnow6.TabIndex = 15;

            this.pbSnow13.Image = new System.Drawing.Bitmap(30, 30);
            this.pbSnow13.Location = new System.Drawing.Point(0, 0);
            this.pbSnow13.Name = "pbSnow13";
            this.pbSnow13.Size = new System.Drawing.Size(30, 30);
            this.pbSnow13.TabIndex = 16;

            this.label10.Location = new System.Drawing.Point(5, 853);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 15);
            this.label10.TabIndex = 17;
            this.label10.Text = "Frame:";

            this.lblFrame.Location = new System.Drawing.Point(50, 853);
            this.lblFrame.Name = "lblFrame";
            this.lblFrame.Size = new System.Drawing.Size(50, 15);
            this.lblFrame.TabIndex = 18;
            this.lblFrame.Text = "0";

            this.label9.Location = new System.Drawing.Point(105, 853);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 15);
            this.label9.TabIndex = 19;
            this.label9.Text = "GSP:";

            this.lblGsp.Location = new System.Drawing.Point(140, 853);
            this.lblGsp.Name = "lblGsp";
            this.lblGsp.Size = new System.Drawing.Size(40, 15);
            this.lblGsp.TabIndex = 20;
            this.lblGsp.Text = "0";

            this.label12.Location = new System.Drawing.Point(185, 853);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 15);
            this.label12.TabIndex = 21;
            this.label12.Text = "IAS:";

            this.lblIas.Location = new System.Drawing.Point(220, 853);
            this.lblIas.Name = "lblIas";
            this.lblIas.Size = new System.Drawing.Size(40, 15);
            this.lblIas.TabIndex = 22;
            this.lblIas.Text = "0";

            this.label14.Location = new System.Drawing.Point(265, 853);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 15);
            this.label14.TabIndex = 23;
            this.label14.Text = "ALT:";

            this.lblAlt.Location = new System.Drawing.Point(300, 853);
            this.lblAlt.Name = "lblAlt";
            this.lblAlt.Size = new System.Drawing.Size(50, 15);
            this.lblAlt.TabIndex = 24;
            this.lblAlt.Text = "0";

            this.label13.Location = new System.Drawing.Point(355, 853);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 15);
            this.label13.TabIndex = 25;
            this.label13.Text = "V/S:";

            this.lblVsp.Location = new System.Drawing.Point(390, 853);
            this.lblVsp.Name = "lblVsp";
            this.lblVsp.Size = new System.Drawing.Size(50, 15);
            this.lblVsp.TabIndex = 26;
            this.lblVsp.Text = "0";

            this.label15.Location = new System.Drawing.Point(445, 853);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 15);
            this.label15.TabIndex = 27;
            this.label15.Text = "Dist:";

            this.lblDist.Location = new System.Drawing.Point(480, 853);
            this.lblDist.Name = "lblDist";
            this.lblDist.Size = new System.Drawing.Size(50, 15);
            this.lblDist.TabIndex = 28;
            this.lblDist.Text = "0";

            this.label51.Location = new System.Drawing.Point(535, 853);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(35, 15);
            this.label51.TabIndex = 29;
            this.label51.Text = "FPS:";

            this.txtFrameRates.ReadOnly = true;
            this.txtFrameRates.Location = new System.Drawing.Point(570, 850);
            this.txtFrameRates.Name = "txtFrameRates";
            this.txtFrameRates.Size = new System.Drawing.Size(40, 20);
            this.txtFrameRates.TabIndex = 30;

            this.label20.Location = new System.Drawing.Point(615, 853);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(60, 15);
            this.label20.TabIndex = 31;
            this.label20.Text = "Waypoint:";

            this.txtWaypoint.ReadOnly = true;
            this.txtWaypoint.Location = new System.Drawing.Point(675, 850);
            this.txtWaypoint.Name = "txtWaypoint";
            this.txtWaypoint.Size = new System.Drawing.Size(200, 20);
            this.txtWaypoint.TabIndex = 32;

            this.label22.Location = new System.Drawing.Point(880, 853);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(30, 15);
            this.label22.TabIndex = 33;
            this.label22.Text = "WP:";

            this.txtWp.ReadOnly = true;
            this.txtWp.Location = new System.Drawing.Point(910, 850);
            this.txtWp.Name = "txtWp";
            this.txtWp.Size = new System.Drawing.Size(40, 20);
            this.txtWp.TabIndex = 34;

            this.label4.Location = new System.Drawing.Point(955, 853);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 15);
            this.label4.TabIndex = 35;
            this.label4.Text = "Flight:";

            this.txtIcaoDepDes.ReadOnly = true;
            this.txtIcaoDepDes.Location = new System.Drawing.Point(1000, 850);
            this.txtIcaoDepDes.Name = "txtIcaoDepDes";
            this.txtIcaoDepDes.Size = new System.Drawing.Size(340, 20);
            this.txtIcaoDepDes.TabIndex = 36;

            this.button6.UseVisualStyleBackColor = true;
            this.button6.Location = new System.Drawing.Point(5, 878);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(80, 25);
            this.button6.TabIndex = 37;
            this.button6.Text = "Show Chart";
            this.button6.Click += new System.EventHandler(this.button6_Click);

            this.button8.UseVisualStyleBackColor = true;
            this.button8.Location = new System.Drawing.Point(90, 878);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(80, 25);
            this.button8.TabIndex = 38;
            this.button8.Text = "Refresh Chart";
            this.button8.Click += new System.EventHandler(this.button8_Click);

            this.button9.UseVisualStyleBackColor = true;
            this.button9.Location = new System.Drawing.Point(175, 878);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(80, 25);
            this.button9.TabIndex = 39;
            this.button9.Text = "Chart Log";
            this.button9.Click += new System.EventHandler(this.button9_Click);

            this.button12.UseVisualStyleBackColor = true;
            this.button12.Location = new System.Drawing.Point(260, 878);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(80, 25);
            this.button12.TabIndex = 40;
            this.button12.Text = "Landing Shots";
            this.button12.Click += new System.EventHandler(this.button12_Click);

            this.btnAnalysis.UseVisualStyleBackColor = true;
            this.btnAnalysis.Location = new System.Drawing.Point(345, 878);
            this.btnAnalysis.Name = "btnAnalysis";
            this.btnAnalysis.Size = new System.Drawing.Size(80, 25);
            this.btnAnalysis.TabIndex = 41;
            this.btnAnalysis.Text = "Analysis";
            this.btnAnalysis.Click += new System.EventHandler(this.btnAnalysis_Click);

            this.btnMain.UseVisualStyleBackColor = true;
            this.btnMain.Location = new System.Drawing.Point(430, 878);
            this.btnMain.Name = "btnMain";
            this.btnMain.Size = new System.Drawing.Size(80, 25);
            this.btnMain.TabIndex = 42;
            this.btnMain.Text = "Main";
            this.btnMain.Click += new System.EventHandler(this.btnMain_Click);

            this.btnAirportInfo.UseVisualStyleBackColor = true;
            this.btnAirportInfo.Location = new System.Drawing.Point(515, 878);
            this.btnAirportInfo.Name = "btnAirportInfo";
            this.btnAirportInfo.Size = new System.Drawing.Size(80, 25);
            this.btnAirportInfo.TabIndex = 43;
            this.btnAirportInfo.Text = "Airport Info";
            this.btnAirportInfo.Click += new System.EventHandler(this.btnAirportInfo_Click);

            this.button10.UseVisualStyleBackColor = true;
            this.button10.Location = new System.Drawing.Point(600, 878);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(80, 25);
            this.button10.TabIndex = 44;
            this.button10.Text = "Info";
            this.button10.Click += new System.EventHandler(this.button10_Click);

            this.button11.UseVisualStyleBackColor = true;
            this.button11.Location = new System.Drawing.Point(685, 878);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(80, 25);
            this.button11.TabIndex = 45;
            this.button11.Text = "Help";
            this.button11.Click += new System.EventHandler(this.button11_Click);

            this.button3.UseVisualStyleBackColor = true;
            this.button3.Location = new System.Drawing.Point(770, 878);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 25);
            this.button3.TabIndex = 46;
            this.button3.Text = "Load Data";
            this.button3.Click += new System.EventHandler(this.button3_Click);

            this.button4.UseVisualStyleBackColor = true;
            this.button4.Location = new System.Drawing.Point(5, 908);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(80, 25);
            this.button4.TabIndex = 47;
            this.button4.Text = "Save Chart";
            this.button4.Click += new System.EventHandler(this.button4_Click);

            this.button5.UseVisualStyleBackColor = true;
            this.button5.Location = new System.Drawing.Point(90, 908);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(80, 25);
            this.button5.TabIndex = 48;
            this.button5.Text = "Minimize";
            this.button5.Click += new System.EventHandler(this.button5_Click);

            this.button7.UseVisualStyleBackColor = true;
            this.button7.Location = new System.Drawing.Point(175, 908);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(80, 25);
            this.button7.TabIndex = 49;
            this.button7.Text = "_";
            this.button7.Click += new System.EventHandler(this.button7_Click);

            this.btnGoogleEarth.UseVisualStyleBackColor = true;
            this.btnGoogleEarth.Location = new System.Drawing.Point(260, 908);
            this.btnGoogleEarth.Name = "btnGoogleEarth";
            this.btnGoogleEarth.Size = new System.Drawing.Size(180, 25);
            this.btnGoogleEarth.TabIndex = 50;
            this.btnGoogleEarth.Text = "Follow Plane in Google Earth";
            this.btnGoogleEarth.Click += new System.EventHandler(this.btnGoogleEarth_Click);

            this.ckbAutoStart.UseVisualStyleBackColor = true;
            this.ckbAutoStart.Location = new System.Drawing.Point(445, 912);
            this.ckbAutoStart.Name = "ckbAutoStart";
            this.ckbAutoStart.Size = new System.Drawing.Size(105, 17);
            this.ckbAutoStart.TabIndex = 51;
            this.ckbAutoStart.Text = "Auto Start GE";
            this.ckbAutoStart.CheckedChanged += new System.EventHandler(this.ckbAutoRefreshGE_CheckedChanged);

            this.label36.Location = new System.Drawing.Point(5, 945);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(35, 15);
            this.label36.TabIndex = 52;
            this.label36.Text = "Tilt";

            this.tbTilt.Maximum = 90;
            this.tbTilt.TickFrequency = 10;
            this.tbTilt.Value = 65;
            this.tbTilt.Location = new System.Drawing.Point(40, 940);
            this.tbTilt.Name = "tbTilt";
            this.tbTilt.Size = new System.Drawing.Size(150, 45);
            this.tbTilt.TabIndex = 53;

            this.lblTilt.Location = new System.Drawing.Point(195, 945);
            this.lblTilt.Name = "lblTilt";
            this.lblTilt.Size = new System.Drawing.Size(45, 15);
            this.lblTilt.TabIndex = 54;

            this.label37.Location = new System.Drawing.Point(245, 945);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(45, 15);
            this.label37.TabIndex = 55;
            this.label37.Text = "Range";

            this.tbRange.Maximum = 40;
            this.tbRange.Minimum = 2;
            this.tbRange.TickFrequency = 2;
            this.tbRange.Value = 23;
            this.tbRange.Location = new System.Drawing.Point(290, 940);
            this.tbRange.Name = "tbRange";
            this.tbRange.Size = new System.Drawing.Size(150, 45);
            this.tbRange.TabIndex = 56;

            this.lblRange.Location = new System.Drawing.Point(445, 945);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(80, 15);
            this.lblRange.TabIndex = 57;

            this.label3.Visible = false;
            this.label3.Location = new System.Drawing.Point(555, 908);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(335, 15);
            this.label3.TabIndex = 58;
            this.label3.Text = "Recording: 4 frames a second below 10,000 ft,";

            this.label6.Visible = false;
            this.label6.Location = new System.Drawing.Point(555, 923);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(335, 15);
            this.label6.TabIndex = 59;
            this.label6.Text = "4 frames in 3 seconds above 10,000 ft.";
            this.label6.Click += new System.EventHandler(this.label6_Click);

            this.label5.Visible = false;
            this.label5.Location = new System.Drawing.Point(555, 944);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 15);
            this.label5.TabIndex = 60;
            this.label5.Text = "Below 10,000 ft:";

            this.chkBox15.Visible = false;
            this.chkBox15.UseVisualStyleBackColor = true;
            this.chkBox15.Location = new System.Drawing.Point(660, 942);
            this.chkBox15.Name = "chkBox15";
            this.chkBox15.Size = new System.Drawing.Size(230, 18);
            this.chkBox15.TabIndex = 61;
            this.chkBox15.Text = "1.5 hours longer, 3 frames a second";
            this.chkBox15.CheckedChanged += new System.EventHandler(this.chkBox15_CheckedChanged);

            this.label7.Visible = false;
            this.label7.Location = new System.Drawing.Point(555, 968);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(105, 15);
            this.label7.TabIndex = 62;
            this.label7.Text = "Above 10,000 ft:";

            this.chkBox8.Visible = false;
            this.chkBox8.UseVisualStyleBackColor = true;
            this.chkBox8.Location = new System.Drawing.Point(660, 966);
            this.chkBox8.Name = "chkBox8";
            this.chkBox8.Size = new System.Drawing.Size(230, 18);
            this.chkBox8.TabIndex = 63;
            this.chkBox8.Text = "4 hours longer, 1 frame a second";
            this.chkBox8.CheckedChanged += new System.EventHandler(this.chkBox8_CheckedChanged);

            this.groupBox1.Controls.Add(this.pbIntersection);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.pbVor);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.pbVorNdb);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.pbNdb);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.pbOther);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.pbAirport);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.pbCustom);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.pbImarker);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.pbMmarker);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.pbOmarker);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.pbAtcLanding);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.pbAtcTakeoff);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.pbOffRw);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.pbOnRw);
            this.groupBox1.Controls.Add(this.label33);
            this.groupBox1.Location = new System.Drawing.Point(895, 875);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(500, 112);
            this.groupBox1.TabIndex = 64;
            this.groupBox1.Text = "Legend";

            this.pbIntersection.Image = new System.Drawing.Bitmap(15, 15);
            this.pbIntersection.Location = new System.Drawing.Point(8, 20);
            this.pbIntersection.Name = "pbIntersection";
            this.pbIntersection.Size = new System.Drawing.Size(15, 15);
            this.pbIntersection.TabIndex = 65;

            this.label11.Location = new System.Drawing.Point(26, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 15);
            this.label11.TabIndex = 66;
            this.label11.Text = "Intersection";

            this.pbVor.Image = new System.Drawing.Bitmap(15, 15);
            this.pbVor.Location = new System.Drawing.Point(106, 20);
            this.pbVor.Name = "pbVor";
            this.pbVor.Size = new System.Drawing.Size(15, 15);
            this.pbVor.TabIndex = 67;

            this.label16.Location = new System.Drawing.Point(124, 21);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(78, 15);
            this.label16.TabIndex = 68;
            this.label16.Text = "VOR";

            this.pbVorNdb.Image = new System.Drawing.Bitmap(15, 15);
            this.pbVorNdb.Location = new System.Drawing.Point(204, 20);
            this.pbVorNdb.Name = "pbVorNdb";
            this.pbVorNdb.Size = new System.Drawing.Size(15, 15);
            this.pbVorNdb.TabIndex = 69;

            this.label17.Location = new System.Drawing.Point(222, 21);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 15);
            this.label17.TabIndex = 70;
            this.label17.Text = "VOR/NDB";

            this.pbNdb.Image = new System.Drawing.Bitmap(15, 15);
            this.pbNdb.Location = new System.Drawing.Point(302, 20);
            this.pbNdb.Name = "pbNdb";
            this.pbNdb.Size = new System.Drawing.Size(15, 15);
            this.pbNdb.TabIndex = 71;

            this.label18.Location = new System.Drawing.Point(320, 21);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(78, 15);
            this.label18.TabIndex = 72;
            this.label18.Text = "NDB";

            this.pbOther.Image = new System.Drawing.Bitmap(15, 15);
            this.pbOther.Location = new System.Drawing.Point(400, 20);
            this.pbOther.Name = "pbOther";
            this.pbOther.Size = new System.Drawing.Size(15, 15);
            this.pbOther.TabIndex = 73;

            this.label19.Location = new System.Drawing.Point(418, 21);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(78, 15);
            this.label19.TabIndex = 74;
            this.label19.Text = "Other";

            this.pbAirport.Image = new System.Drawing.Bitmap(15, 15);
            this.pbAirport.Location = new System.Drawing.Point(8, 50);
            this.pbAirport.Name = "pbAirport";
            this.pbAirport.Size = new System.Drawing.Size(15, 15);
            this.pbAirport.TabIndex = 75;

            this.label26.Location = new System.Drawing.Point(26, 51);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(78, 15);
            this.label26.TabIndex = 76;
            this.label26.Text = "Airport";

            this.pbCustom.Image = new System.Drawing.Bitmap(15, 15);
            this.pbCustom.Location = new System.Drawing.Point(106, 50);
            this.pbCustom.Name = "pbCustom";
            this.pbCustom.Size = new System.Drawing.Size(15, 15);
            this.pbCustom.TabIndex = 77;

            this.label28.Location = new System.Drawing.Point(124, 51);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(78, 15);
            this.label28.TabIndex = 78;
            this.label28.Text = "Custom";

            this.pbImarker.Image = new System.Drawing.Bitmap(15, 15);
            this.pbImarker.Location = new System.Drawing.Point(204, 50);
            this.pbImarker.Name = "pbImarker";
            this.pbImarker.Size = new System.Drawing.Size(15, 15);
            this.pbImarker.TabIndex = 79;

            this.label21.Location = new System.Drawing.Point(222, 51);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(78, 15);
            this.label21.TabIndex = 80;
            this.label21.Text = "Inner marker";

            this.pbMmarker.Image = new System.Drawing.Bitmap(15, 15);
            this.pbMmarker.Location = new System.Drawing.Point(302, 50);
            this.pbMmarker.Name = "pbMmarker";
            this.pbMmarker.Size = new System.Drawing.Size(15, 15);
            this.pbMmarker.TabIndex = 81;

            this.label23.Location = new System.Drawing.Point(320, 51);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(78, 15);
            this.label23.TabIndex = 82;
            this.label23.Text = "Middle marker";

            this.pbOmarker.Image = new System.Drawing.Bitmap(15, 15);
            this.pbOmarker.Location = new System.Drawing.Point(400, 50);
            this.pbOmarker.Name = "pbOmarker";
            this.pbOmarker.Size = new System.Drawing.Size(15, 15);
            this.pbOmarker.TabIndex = 83;

            this.label24.Location = new System.Drawing.Point(418, 51);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(78, 15);
            this.label24.TabIndex = 84;
            this.label24.Text = "Outer marker";

            this.pbAtcLanding.Image = new System.Drawing.Bitmap(15, 15);
            this.pbAtcLanding.Location = new System.Drawing.Point(8, 80);
            this.pbAtcLanding.Name = "pbAtcLanding";
            this.pbAtcLanding.Size = new System.Drawing.Size(15, 15);
            this.pbAtcLanding.TabIndex = 85;

            this.label25.Location = new System.Drawing.Point(26, 81);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(78, 15);
            this.label25.TabIndex = 86;
            this.label25.Text = "ATC landing";

            this.pbAtcTakeoff.Image = new System.Drawing.Bitmap(15, 15);
            this.pbAtcTakeoff.Location = new System.Drawing.Point(106, 80);
            this.pbAtcTakeoff.Name = "pbAtcTakeoff";
            this.pbAtcTakeoff.Size = new System.Drawing.Size(15, 15);
            this.pbAtcTakeoff.TabIndex = 87;

            this.label29.Location = new System.Drawing.Point(124, 81);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(78, 15);
            this.label29.TabIndex = 88;
            this.label29.Text = "ATC take-off";

            this.pbOffRw.Image = new System.Drawing.Bitmap(15, 15);
            this.pbOffRw.Location = new System.Drawing.Point(204, 80);
            this.pbOffRw.Name = "pbOffRw";
            this.pbOffRw.Size = new System.Drawing.Size(15, 15);
            this.pbOffRw.TabIndex = 89;

            this.label31.Location = new System.Drawing.Point(222, 81);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(78, 15);
            this.label31.TabIndex = 90;
            this.label31.Text = "RW cleared";

            this.pbOnRw.Image = new System.Drawing.Bitmap(15, 15);
            this.pbOnRw.Location = new System.Drawing.Point(302, 80);
            this.pbOnRw.Name = "pbOnRw";
            this.pbOnRw.Size = new System.Drawing.Size(15, 15);
            this.pbOnRw.TabIndex = 91;

            this.label33.Location = new System.Drawing.Point(320, 81);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(78, 15);
            this.label33.TabIndex = 92;
            this.label33.Text = "RW entered";

            this.timerChart2.Interval = 1000;
            this.timerChart2.Tick += new System.EventHandler(this.timerChart2_Tick);

            this.timerGE.Interval = 200;
            this.timerGE.Tick += new System.EventHandler(this.timerGE_Tick);

            this.timerFormOpen.Interval = 500;
            this.timerFormOpen.Tick += new System.EventHandler(this.timerFormOpen_Tick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1400, 990);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblFrame);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblGsp);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.lblIas);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.lblAlt);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.lblVsp);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.lblDist);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.txtFrameRates);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.txtWaypoint);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.txtWp);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtIcaoDepDes);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.btnAnalysis);
            this.Controls.Add(this.btnMain);
            this.Controls.Add(this.btnAirportInfo);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.btnGoogleEarth);
            this.Controls.Add(this.ckbAutoStart);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.tbTilt);
            this.Controls.Add(this.lblTilt);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.tbRange);
            this.Controls.Add(this.lblRange);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.chkBox15);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkBox8);
            this.Controls.Add(this.groupBox1);
            this.Name = "FlightChart";
            this.Text = "Flight Chart";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new System.EventHandler(this.FlightChart_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
