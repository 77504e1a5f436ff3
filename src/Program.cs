/*
 * Sets up the PDF font resolver and a temp folder, then runs MainForm on the STA thread WinForms
 * requires.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Fonts;
using PdfSharp.Snippets.Font;

namespace FsQC
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            // This does nothing if the folder already exists; the path is relative to the working
            // directory.
            Directory.CreateDirectory("temp");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
