namespace FsQC
{
    partial class Visits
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnIcao = new System.Windows.Forms.ColumnHeader();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnCity = new System.Windows.Forms.ColumnHeader();
            this.columnCountry = new System.Windows.Forms.ColumnHeader();
            this.columnDep = new System.Windows.Forms.ColumnHeader();
            this.columnArr = new System.Windows.Forms.ColumnHeader();
            this.lblTotal = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnIcao,
            this.columnName,
            this.columnCity,
            this.columnCountry,
            this.columnDep,
            this.columnArr});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(600, 340);
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnIcao
            // 
            this.columnIcao.Text = "ICAO";
            this.columnIcao.Width = 60;
            // 
            // columnName
            // 
            this.columnName.Text = "Airport";
            this.columnName.Width = 180;
            // 
            // columnCity
            // 
            this.columnCity.Text = "City";
            this.columnCity.Width = 120;
            // 
            // columnCountry
            // 
            this.columnCountry.Text = "Country";
            this.columnCountry.Width = 100;
            // 
            // columnDep
            // 
            this.columnDep.Text = "Departures";
            this.columnDep.Width = 65;
            // 
            // columnArr
            // 
            this.columnArr.Text = "Arrivals";
            this.columnArr.Width = 65;
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(12, 358);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(600, 20);
            this.lblTotal.TabIndex = 1;
            // 
            // Visits
            // 
            this.ClientSize = new System.Drawing.Size(624, 384);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.lblTotal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Visits";
            this.Text = "Statistics";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Visits_FormClosed);
            this.Load += new System.EventHandler(this.Visits_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnIcao;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnCity;
        private System.Windows.Forms.ColumnHeader columnCountry;
        private System.Windows.Forms.ColumnHeader columnDep;
        private System.Windows.Forms.ColumnHeader columnArr;
        private System.Windows.Forms.Label lblTotal;
    }
}
