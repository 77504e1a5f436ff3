namespace FsQC
{
    partial class Form3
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkHeading = new System.Windows.Forms.CheckBox();
            this.chkAirspeed = new System.Windows.Forms.CheckBox();
            this.chkAltimeter = new System.Windows.Forms.CheckBox();
            this.chkAttitude = new System.Windows.Forms.CheckBox();
            this.chkVerticalspeed = new System.Windows.Forms.CheckBox();
            this.chkPitot = new System.Windows.Forms.CheckBox();
            this.chkEngine = new System.Windows.Forms.CheckBox();
            this.chkFuel = new System.Windows.Forms.CheckBox();
            this.chkFlap = new System.Windows.Forms.CheckBox();
            this.chkGear = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numFailMin = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numFailMax = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numMaxFailures = new System.Windows.Forms.NumericUpDown();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFailMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFailMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxFailures)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkHeading);
            this.groupBox1.Controls.Add(this.chkAirspeed);
            this.groupBox1.Controls.Add(this.chkAltimeter);
            this.groupBox1.Controls.Add(this.chkAttitude);
            this.groupBox1.Controls.Add(this.chkVerticalspeed);
            this.groupBox1.Controls.Add(this.chkPitot);
            this.groupBox1.Controls.Add(this.chkEngine);
            this.groupBox1.Controls.Add(this.chkFuel);
            this.groupBox1.Controls.Add(this.chkFlap);
            this.groupBox1.Controls.Add(this.chkGear);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 150);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "May fail";
            // 
            // chkHeading
            // 
            this.chkHeading.Location = new System.Drawing.Point(10, 20);
            this.chkHeading.Name = "chkHeading";
            this.chkHeading.Size = new System.Drawing.Size(180, 20);
            this.chkHeading.TabIndex = 0;
            this.chkHeading.Tag = "heading";
            this.chkHeading.Text = "Heading indicator";
            // 
            // chkAirspeed
            // 
            this.chkAirspeed.Location = new System.Drawing.Point(200, 20);
            this.chkAirspeed.Name = "chkAirspeed";
            this.chkAirspeed.Size = new System.Drawing.Size(180, 20);
            this.chkAirspeed.TabIndex = 1;
            this.chkAirspeed.Tag = "airspeed";
            this.chkAirspeed.Text = "Airspeed indicator";
            // 
            // chkAltimeter
            // 
            this.chkAltimeter.Location = new System.Drawing.Point(10, 45);
            this.chkAltimeter.Name = "chkAltimeter";
            this.chkAltimeter.Size = new System.Drawing.Size(180, 20);
            this.chkAltimeter.TabIndex = 2;
            this.chkAltimeter.Tag = "altimeter";
            this.chkAltimeter.Text = "Altimeter";
            // 
            // chkAttitude
            // 
            this.chkAttitude.Location = new System.Drawing.Point(200, 45);
            this.chkAttitude.Name = "chkAttitude";
            this.chkAttitude.Size = new System.Drawing.Size(180, 20);
            this.chkAttitude.TabIndex = 3;
            this.chkAttitude.Tag = "attitude";
            this.chkAttitude.Text = "Attitude indicator";
            // 
            // chkVerticalspeed
            // 
            this.chkVerticalspeed.Location = new System.Drawing.Point(10, 70);
            this.chkVerticalspeed.Name = "chkVerticalspeed";
            this.chkVerticalspeed.Size = new System.Drawing.Size(180, 20);
            this.chkVerticalspeed.TabIndex = 4;
            this.chkVerticalspeed.Tag = "verticalspeed";
            this.chkVerticalspeed.Text = "Vertical speed indicator";
            // 
            // chkPitot
            // 
            this.chkPitot.Location = new System.Drawing.Point(200, 70);
            this.chkPitot.Name = "chkPitot";
            this.chkPitot.Size = new System.Drawing.Size(180, 20);
            this.chkPitot.TabIndex = 5;
            this.chkPitot.Tag = "pitot";
            this.chkPitot.Text = "Pitot tube";
            // 
            // chkEngine
            // 
            this.chkEngine.Location = new System.Drawing.Point(10, 95);
            this.chkEngine.Name = "chkEngine";
            this.chkEngine.Size = new System.Drawing.Size(180, 20);
            this.chkEngine.TabIndex = 6;
            this.chkEngine.Tag = "engine";
            this.chkEngine.Text = "Engine";
            // 
            // chkFuel
            // 
            this.chkFuel.Location = new System.Drawing.Point(200, 95);
            this.chkFuel.Name = "chkFuel";
            this.chkFuel.Size = new System.Drawing.Size(180, 20);
            this.chkFuel.TabIndex = 7;
            this.chkFuel.Tag = "fuel";
            this.chkFuel.Text = "Fuel leak";
            // 
            // chkFlap
            // 
            this.chkFlap.Location = new System.Drawing.Point(10, 120);
            this.chkFlap.Name = "chkFlap";
            this.chkFlap.Size = new System.Drawing.Size(180, 20);
            this.chkFlap.TabIndex = 8;
            this.chkFlap.Tag = "flap";
            this.chkFlap.Text = "Flaps";
            // 
            // chkGear
            // 
            this.chkGear.Location = new System.Drawing.Point(200, 120);
            this.chkGear.Name = "chkGear";
            this.chkGear.Size = new System.Drawing.Size(180, 20);
            this.chkGear.TabIndex = 9;
            this.chkGear.Tag = "gear";
            this.chkGear.Text = "Landing gear";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "First minute of failures";
            // 
            // numFailMin
            // 
            this.numFailMin.Location = new System.Drawing.Point(220, 175);
            this.numFailMin.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numFailMin.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numFailMin.Name = "numFailMin";
            this.numFailMin.Size = new System.Drawing.Size(80, 20);
            this.numFailMin.TabIndex = 2;
            this.numFailMin.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 208);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Last minute of failures";
            // 
            // numFailMax
            // 
            this.numFailMax.Location = new System.Drawing.Point(220, 205);
            this.numFailMax.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numFailMax.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numFailMax.Name = "numFailMax";
            this.numFailMax.Size = new System.Drawing.Size(80, 20);
            this.numFailMax.TabIndex = 4;
            this.numFailMax.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 238);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "Number of failures";
            // 
            // numMaxFailures
            // 
            this.numMaxFailures.Location = new System.Drawing.Point(220, 235);
            this.numMaxFailures.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numMaxFailures.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMaxFailures.Name = "numMaxFailures";
            this.numMaxFailures.Size = new System.Drawing.Size(80, 20);
            this.numMaxFailures.TabIndex = 6;
            this.numMaxFailures.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(236, 270);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 25);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(327, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Form3
            // 
            this.ClientSize = new System.Drawing.Size(424, 307);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numFailMin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numFailMax);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numMaxFailures);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Failure Settings";
            this.Load += new System.EventHandler(this.Form3_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numFailMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFailMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxFailures)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkHeading;
        private System.Windows.Forms.CheckBox chkAirspeed;
        private System.Windows.Forms.CheckBox chkAltimeter;
        private System.Windows.Forms.CheckBox chkAttitude;
        private System.Windows.Forms.CheckBox chkVerticalspeed;
        private System.Windows.Forms.CheckBox chkPitot;
        private System.Windows.Forms.CheckBox chkEngine;
        private System.Windows.Forms.CheckBox chkFuel;
        private System.Windows.Forms.CheckBox chkFlap;
        private System.Windows.Forms.CheckBox chkGear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numFailMin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numFailMax;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numMaxFailures;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
