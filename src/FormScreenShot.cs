using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    public partial class FormScreenShot : Form
    {
        public FormScreenShot()
        {
            InitializeComponent();
        }

        // The screenshots Form4 takes on the approach at 500 ft and 100 ft.
        private void FormScreenShot_Load(object sender, EventArgs e)
        {
            pictureBox5.Image = ReadImage("temp//screenshot5.jpg", label5);
            pictureBox1.Image = ReadImage("temp//screenshot1.jpg", label1);
        }

        // A copy, so the file stays free for the next landing.
        private static Image ReadImage(string file, Label label)
        {
            if (!File.Exists(file))
            {
                label.Text += " (no screenshot yet)";
                return null;
            }
            using (Image img = Image.FromFile(file))
            {
                return new Bitmap(img);
            }
        }
    }
}
