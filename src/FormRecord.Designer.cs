namespace FsQC
{
    partial class FormRecord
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
            this.components = new System.ComponentModel.Container();
            this.lblRec = new System.Windows.Forms.Label();
            this.timerRecord = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblRec
            // 
            this.lblRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblRec.ForeColor = System.Drawing.Color.Red;
            this.lblRec.Location = new System.Drawing.Point(12, 9);
            this.lblRec.Name = "lblRec";
            this.lblRec.Size = new System.Drawing.Size(160, 25);
            this.lblRec.TabIndex = 0;
            this.lblRec.Text = "REC Landing";
            this.lblRec.Visible = false;
            // 
            // timerRecord
            // 
            this.timerRecord.Interval = 100;
            this.timerRecord.Tick += new System.EventHandler(this.timerRecord_Tick);
            // 
            // FormRecord
            // 
            this.ClientSize = new System.Drawing.Size(184, 43);
            this.Controls.Add(this.lblRec);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormRecord";
            this.ShowInTaskbar = false;
            this.Text = "FsQC Recorder";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormRecord_FormClosed);
            this.Load += new System.EventHandler(this.FormRecord_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblRec;
        private System.Windows.Forms.Timer timerRecord;
    }
}
