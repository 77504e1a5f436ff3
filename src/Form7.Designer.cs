namespace FsQC
{
    partial class Form7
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtIcao = new System.Windows.Forms.TextBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.chkTeleport = new System.Windows.Forms.CheckBox();
            this.btnTeleport = new System.Windows.Forms.Button();
            this.timerFormOpen = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "ICAO";
            // 
            // txtIcao
            // 
            this.txtIcao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIcao.Location = new System.Drawing.Point(58, 12);
            this.txtIcao.MaxLength = 5;
            this.txtIcao.Name = "txtIcao";
            this.txtIcao.Size = new System.Drawing.Size(80, 20);
            this.txtIcao.TabIndex = 1;
            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(150, 10);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(80, 24);
            this.btnShow.TabIndex = 2;
            this.btnShow.Text = "Show";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 44);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(360, 90);
            this.lblInfo.TabIndex = 3;
            // 
            // chkTeleport
            // 
            this.chkTeleport.Location = new System.Drawing.Point(12, 142);
            this.chkTeleport.Name = "chkTeleport";
            this.chkTeleport.Size = new System.Drawing.Size(100, 24);
            this.chkTeleport.TabIndex = 4;
            this.chkTeleport.Text = "Teleport";
            this.chkTeleport.CheckedChanged += new System.EventHandler(this.chkTeleport_CheckedChanged);
            // 
            // btnTeleport
            // 
            this.btnTeleport.Location = new System.Drawing.Point(120, 142);
            this.btnTeleport.Name = "btnTeleport";
            this.btnTeleport.Size = new System.Drawing.Size(160, 24);
            this.btnTeleport.TabIndex = 5;
            this.btnTeleport.Text = "Teleport to this Airport";
            this.btnTeleport.Click += new System.EventHandler(this.btnTeleport_Click);
            // 
            // timerFormOpen
            // 
            this.timerFormOpen.Interval = 500;
            this.timerFormOpen.Tick += new System.EventHandler(this.timerFormOpen_Tick);
            // 
            // Form7
            // 
            this.AcceptButton = this.btnShow;
            this.ClientSize = new System.Drawing.Size(384, 178);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtIcao);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.chkTeleport);
            this.Controls.Add(this.btnTeleport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form7";
            this.Text = "Airport";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form7_FormClosed);
            this.Load += new System.EventHandler(this.Form7_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox txtIcao;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.CheckBox chkTeleport;
        private System.Windows.Forms.Button btnTeleport;
        private System.Windows.Forms.Timer timerFormOpen;
    }
}
