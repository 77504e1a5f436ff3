/*
 * Runs a chart window that holds the state for plotting many series as lines on one very wide
 * bitmap, and shows a view of it that moves as new columns arrive. The constructor makes the
 * weather, arrow, line and info picture boxes children of PBFlightChart and parks them off screen.
 * FlightChart_Load then widens imagechart, takes the arrow images and starts timerChart2 and
 * timerFormOpen; timerFormOpen moves the view whenever counter changes. A close is refused until
 * closepermitted is true; after that the auto-start choice is saved, shared flags are cleared, the
 * bitmaps are released and the close is logged. Static helpers load, resize, rotate and scale
 * images, give great-circle distances in nautical miles and test single bits.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SQLite;
using System.IO;
using System.Drawing.Drawing2D;
using System.Threading;
using System.ComponentModel;


namespace FsQC
{
    public partial class FlightChart : Form
    {
        /// <summary>
        /// The constructor moves the rain, snow, arrow, line and info picture boxes among these
        /// onto PBFlightChart, so their positions are measured inside the chart picture rather than
        /// the form.
        /// </summary>
        private Button button1;
        private System.Windows.Forms.Timer timerChart;
        public PictureBox PBFlightChart;
        private HScrollBar SB1;
        private TextBox txtB;
        private Button button2;
        private HScrollBar hScrollBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timerFormOpen;
        private PictureBox PBarrow;
        private PictureBox PBarrowHdg;
        private PictureBox PBarrowCrs;
        private Button button3;
        private Button button4;
        private System.Windows.Forms.Timer timerChart2;
        private Panel panel1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox PBline;
        private PictureBox PBinfo;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private Label label1;
        private Button button9;
        private Label label2;
        private Label label4;
        private TextBox txtIcaoDepDes;
        private Label label10;
        private Label lblFrame;
        private ToolTip toolTip1;
        private Label label3;
        private Label label5;
        private CheckBox chkBox8;
        private CheckBox chkBox15;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label lblGsp;
        private Label label12;
        private Label lblIas;
        private Label label14;
        private Label lblAlt;
        private Button button10;
        private Label lblVsp;
        private Label label13;
        private Label lblDist;
        private Label label15;
        private Button button11;
        private Button btnAnalysis;
        private Button btnMain;
        private TextBox txtFrameRates;
        private Label label51;
        private Button btnAirportInfo;
        private Button button12;
        private PictureBox pbIntersection;
        private PictureBox pbVor;
        private PictureBox pbVorNdb;
        private PictureBox pbNdb;
        private Label label11;
        private Label label16;
        private Label label17;
        private Label label18;
        private PictureBox pbOther;
        private Label label19;
        private Label label20;
        private TextBox txtWaypoint;
        private PictureBox pbIVN;
        private Label label21;
        private PictureBox pbImarker;
        private PictureBox pbMmarker;
        private PictureBox pbOmarker;
        private GroupBox groupBox1;
        private TextBox txtWp;
        private Label label22;
        private PictureBox pbAtcLanding;
        private PictureBox pbAtcTakeoff;
        private Label label23;
        private Label label24;
        private Label label25;
        private PictureBox pbAirport;
        private Label label26;
        private PictureBox pbCustom;
        private Label label28;
        private Label label29;
        private PictureBox pbOffRw;
        private PictureBox pbOnRw;
        private Label label31;
        private Label label33;
        private PictureBox pbRain3;
        private PictureBox pbRain6;
        private PictureBox pbRain2;
        private PictureBox pbRain1;
        private PictureBox pbSnow6;
        private PictureBox pbSnow2;
        private PictureBox pbSnow1;
        private PictureBox pbSnow3;
        private PictureBox pbSnow13;
        private PictureBox pbRain9;
        private CheckBox ckbAutoStart;
        private Button btnGoogleEarth;
        private System.Windows.Forms.Timer timerGE;
        private TextBox txtTilt;
        private TextBox txtRange;
        private PictureBox pbPlaneR;
        private PictureBox pbPlaneL;
        private Label lblTilt;
        private Label label36;
        private Label lblRange;
        private TrackBar tbTilt;
        private TrackBar tbRange;
        private Label label37;
        private PictureBox pbPlaneBlack;


        private double latMem = 0;
        private double lonMem = 0;
        private bool engineshut = false;
        private bool zero = false;
        private bool runwayDp = false;
        private bool runwayDs = false;
        private int XX = 0;
        private bool drawTaxiout = false;
        private int bitmap = 1400;
        private int zeroMem = 0;
        private bool sbmaxSet = true;
        private bool play = false;
        private bool handscroll = false;
        private bool foundTD = false;
        private int maxSb = 0;
        private int minSb = 0;
        /// <summary>
        /// timerFormOpen_Tick compares this with var on every tick and moves the view only when the
        /// two differ.
        /// </summary>
        private int counter = 1;
        public PictureBox pbBackground;
        private int mycounter = 0;
        private bool ilsStart = false;
        /// <summary>
        /// Static members are shared by every FlightChart instance and can be read or set from
        /// other classes without a reference to the form.
        /// </summary>
        public static int alt = 0;
        public static int altMem = 0;
        public static bool TD = false;
        public static string runwayDep = "";
        public static string runwayDes = "";
        /// <summary>
        /// A one-shot request: the next timerFormOpen tick restores and raises the window, then
        /// clears the flag, so one request acts once.
        /// </summary>
        public static bool formTop = false;
        public static bool increase8 = false;
        public static bool increase15 = false;

        // Baselines (y pixels) of the series on the 825-high chart. altpoint is ground level of
        // the altitude and terrain scale, 16.67 ft per pixel.
        private const int altpoint = 729;
        /// <summary>
        /// GDI+ y grows downward, so vsppoint at 89 lies near the top of the 825-high chart and
        /// fuelpoint at 789 near the bottom; altpoint and terrainpoint share row 729, and GSPpoint
        /// sits one pixel below IASpoint.
        /// </summary>
        private const int terrainpoint = 729;
        private const int vsppoint = 89;
        private const int windpoint = 169;
        private const int pitchpoint = 249;
        private const int IASpoint = 408;
        private const int GSPpoint = 409;
        private const int thrustpoint = 449;
        private const int aoapoint = 489;
        private const int flappoint = 529;
        private const int spoilpoint = 569;
        private const int gforcepoint = 609;
        private const int tempoint = 649;
        private const int visibpoint = 689;
        private const int bankpoint = 709;
        private const int rudpoint = 749;
        private const int fuelpoint = 789;

        //Points positioning on the chart
        public Point fuelB1 = new Point(startpoint, fuelpoint);
        public Point fuelB2 = new Point(startpoint, fuelpoint);
        public Point fuel1 = new Point(startpoint, fuelpoint);
        public Point fuel2 = new Point(startpoint, fuelpoint);
        public Point ias1 = new Point(startpoint, IASpoint);
        public Point ias2 = new Point(startpoint, IASpoint);
        public Point ias3 = new Point(startpoint, IASpoint);
        /// <summary>
        /// Literals such as 409, 449 and 249 equal the named baselines, so each first point starts
        /// on the same row as its partner.
        /// </summary>
        public Point gsp1 = new Point(startpoint, 409);
        public Point gsp2 = new Point(startpoint, GSPpoint);
        public Point thrust1 = new Point(startpoint, 449);
        public Point thrust2 = new Point(startpoint, thrustpoint);
        public Point pitch1 = new Point(startpoint, 249);
        public Point pitch2 = new Point(startpoint, pitchpoint);
        /// <summary>
        /// 089 is plain decimal 89 in C#, which has no octal literals, so vsp1, elev1 and elevTrim1
        /// start on vsppoint like their partners.
        /// </summary>
        public Point vsp1 = new Point(startpoint, 089);
        public Point vsp2 = new Point(startpoint, vsppoint);
        public Point elev1 = new Point(startpoint, 089);
        public Point elev2 = new Point(startpoint, vsppoint);
        public Point elevTrim1 = new Point(startpoint, 089);
        public Point elevTrim2 = new Point(startpoint, vsppoint);
        public Point alt1 = new Point(startpoint, altpoint);
        public Point alt2 = new Point(startpoint, altpoint);
        public Point alt3 = new Point(startpoint, altpoint);
        public Point terrain1 = new Point(startpoint, terrainpoint);
        public Point terrain2 = new Point(startpoint, terrainpoint);
        public Point terrain3 = new Point(startpoint, terrainpoint);
        public Point terrain4 = new Point(startpoint, terrainpoint);
        public Point flap1 = new Point(startpoint, 529);
        public Point flap2 = new Point(startpoint, flappoint);
        public Point spoil1 = new Point(startpoint, 569);
        public Point spoil2 = new Point(startpoint, spoilpoint);
        public Point aoa1 = new Point(startpoint, aoapoint);
        public Point aoa2 = new Point(startpoint, aoapoint);
        public Point aoa3 = new Point(startpoint, aoapoint);
        public Point gforce1 = new Point(startpoint, gforcepoint);
        public Point gforce2 = new Point(startpoint, gforcepoint);
        public Point bank1 = new Point(startpoint, 709);
        public Point bank2 = new Point(startpoint, bankpoint);
        public Point aileron1 = new Point(startpoint, 709);
        public Point aileron2 = new Point(startpoint, bankpoint);
        public Point rud1 = new Point(startpoint, 749);
        public Point rud2 = new Point(startpoint, rudpoint);
        /// <summary>
        /// These pairs run from row 9 near the top down to the altitude baseline at 729, a span of
        /// 720 pixels.
        /// </summary>
        public Point TD1 = new Point(startpoint, 9);
        public Point TD2 = new Point(startpoint, altpoint);
        public Point TDD1 = new Point(startpoint, 9);
        public Point TDD2 = new Point(startpoint, altpoint);
        public Point Gfeet1 = new Point(startpoint, 9);
        public Point Gfeet2 = new Point(startpoint, altpoint);
        public Point wind1 = new Point(startpoint, windpoint);
        public Point wind2 = new Point(startpoint, windpoint);
        public Point temp1 = new Point(startpoint, tempoint);
        public Point temp2 = new Point(startpoint, tempoint);
        public Point visib1 = new Point(startpoint, visibpoint);
        public Point visib2 = new Point(startpoint, visibpoint);
        /// <summary>
        /// Both guide lines are 1400 pixels long, the width of the 1400-wide bitmaps; the speed
        /// limit row 308 is 100 pixels above IASpoint.
        /// </summary>
        public Point QNHline1 = new Point(startpoint, 96);
        public Point QNHline2 = new Point(startpoint + 1400, 96);
        public Point SpLimit1 = new Point(startpoint, 308);
        public Point SpLimit2 = new Point(startpoint + 1400, 308);
        /// <summary>
        /// Each grid pair starts as a zero-length segment at startpoint on its row; the IAS rows
        /// sit 40, 80 and 120 pixels above IASpoint (368, 328, 288), and line151/152 at 209, 40
        /// above pitchpoint.
        /// </summary>
        public Point line01 = new Point(startpoint, altpoint);
        public Point line02 = new Point(startpoint, altpoint);
        public Point line11 = new Point(startpoint, visibpoint);
        public Point line12 = new Point(startpoint, visibpoint);
        public Point line21 = new Point(startpoint, tempoint);
        public Point line22 = new Point(startpoint, tempoint);
        public Point line31 = new Point(startpoint, gforcepoint);
        public Point line32 = new Point(startpoint, gforcepoint);
        public Point line41 = new Point(startpoint, aoapoint);
        public Point line42 = new Point(startpoint, aoapoint);
        public Point line51 = new Point(startpoint, spoilpoint);
        public Point line52 = new Point(startpoint, spoilpoint);
        public Point line61 = new Point(startpoint, flappoint);
        public Point line62 = new Point(startpoint, flappoint);
        public Point line71 = new Point(startpoint, thrustpoint);
        public Point line72 = new Point(startpoint, thrustpoint);
        public Point line81 = new Point(startpoint, IASpoint);
        public Point line82 = new Point(startpoint, IASpoint);
        public Point line91 = new Point(startpoint, IASpoint - 40);
        public Point line92 = new Point(startpoint, IASpoint - 40);
        public Point line101 = new Point(startpoint, IASpoint - 80);
        public Point line102 = new Point(startpoint, IASpoint - 80);
        public Point line111 = new Point(startpoint, IASpoint - 120);
        public Point line112 = new Point(startpoint, IASpoint - 120);
        public Point line121 = new Point(startpoint, rudpoint);
        public Point line122 = new Point(startpoint, rudpoint);
        public Point line131 = new Point(startpoint, bankpoint);
        public Point line132 = new Point(startpoint, bankpoint);
        public Point line141 = new Point(startpoint, pitchpoint);
        public Point line142 = new Point(startpoint, pitchpoint);
        public Point line151 = new Point(startpoint, pitchpoint - 40);
        public Point line152 = new Point(startpoint, pitchpoint - 40);
        private int endpoint = 0;

        private int td = 0;
        private int ias = 0;
        private int gsp = 0;
        private int thrust = 0;
        private int pitch = 0;
        private int vsp = 0;
        private int elev = 0;
        public static int terrainMem = 0;
        private int flap = 0;
        private int spoil = 0;
        private int aoa = 0;
        private int gforce = 0;
        private int bank = 0;
        private int aileron = 0;
        private int elevtrim = 0;
        private int rud = 0;
        private int wind = 0;
        private int winddir = 0;
        private int heading = 0;
        private int crs = 0;
        /// <summary>
        /// Last counter value the view was moved to; 0 means no move yet, which also makes the
        /// first move reset PBFlightChart to the origin.
        /// </summary>
        private int var = 0;
        private int var2 = 0;
        private int temp = 0;
        private int visib = 0;
        private int fuel = 0;
        private int fuelB = 0;
        private int fuelBmem = 0;
        private double altvar = 0;

        // Create some images/Pens that will be updated for each tick.
        private Image imagechart = new Bitmap(1400, 825);
        private Image imagechartlife = new Bitmap(1400, 825);
        private Image textchart = new Bitmap(1400, 825);
        private Image FChart = new Bitmap(1400, 825); //Flight Chart loaded from folder
        private Image FChart2 = new Bitmap(1400, 825);
        /// <summary>
        /// FlightChart_Load replaces these references with the images of PBarrow, PBarrowHdg and
        /// PBarrowCrs, so after Load each names the same Image object its picture box shows.
        /// </summary>
        private Image imgArrow = new Bitmap(15, 15);
        private Image imgArrowHdg = new Bitmap(15, 15);
        private Image imgArrowCrs = new Bitmap(31, 31);
        private Image imgLine = new Bitmap(10, 825);
        private Image imgInfo = new Bitmap(100, 38);
        public Pen vspPen = new Pen(System.Drawing.Color.Green, 2);
        public Pen thrustPen = new Pen(System.Drawing.Color.Black, 2);
        public Pen pitchPen = new Pen(System.Drawing.Color.Magenta, 2);
        public Pen gspPen = new Pen(System.Drawing.Color.Orange, 2);
        public Pen iasPen = new Pen(System.Drawing.Color.DodgerBlue, 2);
        public Pen altPen = new Pen(System.Drawing.Color.Red, 2);
        public Pen terrainPen = new Pen(System.Drawing.Color.BlanchedAlmond, 3);
        public Pen terrainTopPen = new Pen(System.Drawing.Color.BlanchedAlmond, 3);
        public Pen flapPen = new Pen(System.Drawing.Color.DarkOrchid, 2);
        public Pen spoilPen = new Pen(System.Drawing.Color.Orange, 2);
        public Pen gforcePen = new Pen(System.Drawing.Color.Olive, 2);
        public Pen aoaPen = new Pen(System.Drawing.Color.Blue, 2);
        public Pen bankPen = new Pen(System.Drawing.Color.Olive, 2);
        public Pen rudPen = new Pen(System.Drawing.Color.Blue, 2);
        public Pen aileronPen = new Pen(System.Drawing.Color.Orange, 2);
        public Pen elevPen = new Pen(System.Drawing.Color.DodgerBlue, 2);
        public Pen elevTrimPen = new Pen(System.Drawing.Color.Blue, 1);
        public Pen tdPen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen feetPen = new Pen(System.Drawing.Color.LightGray, 2);
        public Pen groundfeetPen = new Pen(System.Drawing.Color.LightGray, 2);
        public Pen qnhPen = new Pen(System.Drawing.Color.Blue, 1);
        public Pen splimitPen = new Pen(System.Drawing.Color.Magenta, 1);
        public Pen windPen = new Pen(System.Drawing.Color.Blue, 2);
        public Pen temPen = new Pen(System.Drawing.Color.Magenta, 2);
        public Pen visibPen = new Pen(System.Drawing.Color.Blue, 2);
        public Pen fuelPen = new Pen(System.Drawing.Color.LawnGreen, 2);

        /// <summary>
        /// Sixteen pens, as many as the sixteen lineN1/lineN2 grid pairs above.
        /// </summary>
        public Pen line0Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line1Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line2Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line3Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line4Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line5Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line6Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line7Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line8Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line9Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line10Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line11Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line12Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line13Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line14Pen = new Pen(System.Drawing.Color.LightGray, 1);
        public Pen line15Pen = new Pen(System.Drawing.Color.LightGray, 1);

        private int A = 1290;


        private bool closepermitted = false;

        /// <summary>
        /// HH gives a 24-hour clock, so a field set at 2:05:09 in the afternoon reads 14:05:09.
        /// </summary>
        string today = DateTime.Now.ToString("HH:mm:ss");

        private System.ComponentModel.IContainer components = null;



        public FlightChart()
        {

            InitializeComponent();

            // Once added to PBFlightChart.Controls these boxes are its children, so a transparent
            // BackColor shows the chart picture behind them rather than the form.
            PBFlightChart.Controls.Add(pbRain1);
            PBFlightChart.Controls.Add(pbRain2);
            PBFlightChart.Controls.Add(pbRain3);
            PBFlightChart.Controls.Add(pbRain6);
            PBFlightChart.Controls.Add(pbRain9);

            PBFlightChart.Controls.Add(pbSnow1);
            PBFlightChart.Controls.Add(pbSnow2);
            PBFlightChart.Controls.Add(pbSnow3);
            PBFlightChart.Controls.Add(pbSnow6);
            PBFlightChart.Controls.Add(pbSnow13);

            PBFlightChart.Controls.Add(PBarrow);
            PBFlightChart.Controls.Add(PBarrowHdg);
            PBFlightChart.Controls.Add(PBarrowCrs);
            PBFlightChart.Controls.Add(PBinfo);
            PBFlightChart.Controls.Add(PBline);

            // -100,-100 puts each overlay wholly outside its parent, so it stays out of sight
            // until code gives it a real Location.
            pbRain1.Location = new Point(-100, -100);
            pbRain2.Location = new Point(-100, -100);
            pbRain3.Location = new Point(-100, -100);
            pbRain6.Location = new Point(-100, -100);
            pbRain9.Location = new Point(-100, -100);

            pbSnow1.Location = new Point(-100, -100);
            pbSnow2.Location = new Point(-100, -100);
            pbSnow3.Location = new Point(-100, -100);
            pbSnow6.Location = new Point(-100, -100);
            pbSnow13.Location = new Point(-100, -100);

            PBarrow.Location = new Point(-100, -100);
            PBarrow.BackColor = Color.Transparent;
            pbRain1.BackColor = Color.Transparent;
            pbRain2.BackColor = Color.Transparent;
            pbRain3.BackColor = Color.Transparent;
            pbRain6.BackColor = Color.Transparent;
            pbRain9.BackColor = Color.Transparent;

            pbSnow1.BackColor = Color.Transparent;
            pbSnow2.BackColor = Color.Transparent;
            pbSnow3.BackColor = Color.Transparent;
            pbSnow6.BackColor = Color.Transparent;
            pbSnow13.BackColor = Color.Transparent;
            PBarrowHdg.Location = new Point(-100, -100);
            PBarrowHdg.BackColor = Color.Transparent;
            PBarrowCrs.Location = new Point(-100, -100);
            PBarrowCrs.BackColor = Color.Transparent;

            // PBinfo only gets a transparent background and keeps its own Location.
            PBinfo.BackColor = Color.Transparent;
            PBline.Location = new Point(-100, -100);
            PBline.BackColor = Color.Transparent;


            // timerFormOpen_Tick puts the chart picture back at the origin on its first view move.
            PBFlightChart.Location = new Point(-200, -200);


            // This style applies to the form itself: the form paints to an off-screen buffer
            // first, which cuts flicker on repaint.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);



        }


        /// <summary>
        /// GDI+ needs the source stream for the whole life of a Bitmap made from it, so the pixels
        /// are copied into a new Bitmap and the stream and temporary bitmap are both disposed on
        /// return; FileShare.ReadWrite lets the file open while another process writes to it.
        /// </summary>
        private Bitmap ReadBitmapFromFile(string s_Path)
        {
            using (FileStream fs = new FileStream(s_Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var bmpTemp = new Bitmap(fs))
            {
                return new Bitmap(bmpTemp);
            }
        }


        /// <summary>
        /// Stretches the image to exactly width by height without keeping its aspect ratio; the
        /// caller owns and must dispose the result.
        /// </summary>
        public static System.Drawing.Bitmap ResizeImage(System.Drawing.Image image, int width, int height)
        {
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);
            // Copies the source DPI so the resized bitmap reports the same resolution as the
            // original. Under Mono a bitmap made in memory reports 0 DPI, which SetResolution refuses.
            if (image.HorizontalResolution > 0)
                destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy writes source pixels, alpha included, over the destination instead of
                // blending them with it.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Rotates the picture about its centre by rotationAngle degrees, clockwise on screen since
        /// y grows down, into a bitmap of the same size; parts that turn past the edges are cut off
        /// and uncovered corners stay transparent.
        /// </summary>
        public static Image RotateImage(System.Drawing.Image img, float rotationAngle)
        {
            // A new Bitmap of this size is 32bpp ARGB with every pixel transparent, which is what
            // fills the uncovered corners.
            Bitmap bmp = new Bitmap(img.Width, img.Height);

            Graphics gfx = Graphics.FromImage(bmp);

            // Move the origin to the centre, rotate, then move it back: without the first shift
            // the picture would pivot on its top-left corner and swing out of the bitmap.
            gfx.TranslateTransform((float)bmp.Width / 2, (float)bmp.Height / 2);


            gfx.RotateTransform(rotationAngle);


            gfx.TranslateTransform(-(float)bmp.Width / 2, -(float)bmp.Height / 2);

            // Setting this after the transforms still works, since it only has to be in place
            // before DrawImage.
            gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;

            gfx.DrawImage(img, new Point(0, 0));

            gfx.Dispose();

            return bmp;
        }

        /// <summary>
        /// Haversine great-circle distance between two points given in degrees: q is the haversine
        /// of the central angle, p the angle in radians, and R times p the distance in km, which is
        /// then divided by 1.852 km per nautical mile. One degree of latitude along a meridian: p =
        /// 0.0174533, d = 6376.5 × 0.0174533 = 111.29 km = 60.09 NM.
        /// </summary>
        public static double Distance(double Latitude1, double Longitude1, double Latitude2, double Longitude2)
        {
            double R = 6376.5; // radius earth
            double dLat = toRadian(Latitude2 - Latitude1);
            double dLon = toRadian(Longitude2 - Longitude1);
            double q = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(toRadian(Latitude1)) * Math.Cos(toRadian(Latitude2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            // Rounding can push the square root a hair above 1 for points nearly opposite on the
            // globe, and Asin would return NaN; the Min keeps it at 1.
            double p = 2 * Math.Asin(Math.Min(1, Math.Sqrt(q)));
            double d = R * p;

            d = d / 1.852;

            return d;
        }

        private static double toRadian(double val)
        {
            // 180 degrees gives π, 90 gives π/2.
            return (Math.PI / 180) * val;
        }


        /// <summary>
        /// bitNumber is 1-based: minus binds tighter than &lt;&lt;, so this is 1 &lt;&lt;
        /// (bitNumber - 1). For b = 5 (binary 101) bits 1 and 3 are true and bit 2 false. Only 1 to
        /// 32 are meaningful; C# masks an int shift count to 5 bits, so bitNumber 0 shifts by 31
        /// and tests the sign bit.
        /// </summary>
        public static bool GetBit(int b, int bitNumber)
        {
            bool isSet = (b & (1 << bitNumber - 1)) != 0;
            return isSet;
        }


        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer first keeps its ticks from moving the view or raising the window
            // while the message box is up; the refused branch starts it again.
            timerFormOpen.Stop();

            if (closepermitted == false)
            {
                // thanks to this not even alt F4 can close the form
                Form form = new Form() { TopMost = true };
                // The TopMost form passed as owner keeps the message box above other windows.
                MessageBox.Show(form, "You can't close this Window." + "\n" + "\n" + "It's essential for generating the Flight Chart.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Cancel is what keeps the window open, whatever started the close.
                e.Cancel = true;
                timerFormOpen.Start();
            }

            // The first branch leaves closepermitted as it is, so exactly one of the two branches
            // runs.
            if (closepermitted == true)
            {

                string autostart = "";
                if (ckbAutoStart.Checked == true)
                {
                    autostart = "autostart";
                }
                else
                {
                    autostart = "noauto";
                }
                
                // Overwrites flightchart.ini in the working directory; FlightChart_Load only tests
                // StartsWith("autostart"), so "noauto" reads as off.
                File.WriteAllText("flightchart.ini", autostart + Environment.NewLine);


                // These flags are cleared before any disposal; formOpen was set true in
                // FlightChart_Load.
                GEactive = false;


                formOpen = false;


                imagechart.Dispose();
                imagechartlife.Dispose();
                // Disposing PBFlightChart also disposes its child controls, the overlays added in
                // the constructor; GC.Collect then forces a collection at once rather than
                // waiting.
                PBFlightChart.Dispose();
                GC.Collect();

                // Clears the static flag on Form4.
                Form4.flightchartfinished = false;


                // This local is used instead of the today field, which holds the time of the last
                // tick, so the log gets the closing time.
                string date = DateTime.Now.ToString("HH:mm:ss");
                // AppendAllText creates Log.txt when it is missing, but throws if the temp folder
                // under the working directory does not exist.
                File.AppendAllText(@"temp\Log.txt", date + " Flight Chart Closed " + Environment.NewLine);
            }
        }

        private void FlightChart_Load(object sender, EventArgs e)
        {
            formOpen = true;
            // One column per frame. 32766 columns is the widest bitmap Mono draws on and shows.
            imagechart.Dispose();
            imagechart = new Bitmap(32766, 825);
            // Each field now refers to the Image object its picture box shows, not to a copy.
            imgArrow = PBarrow.Image;
            imgArrowHdg = PBarrowHdg.Image;
            imgArrowCrs = PBarrowCrs.Image;
            // Both timers start only after imagechart has its full width, so their ticks never see
            // the 1400-wide bitmap.
            timerChart2.Start();
            timerFormOpen.Start();
            // Auto Start GE kept in flightchart.ini: follow the aircraft as the Follow button does.
            if (File.Exists("flightchart.ini") && File.ReadAllText("flightchart.ini").StartsWith("autostart"))
            {
                ckbAutoStart.Checked = true;
                btnGoogleEarth_Click(this, EventArgs.Empty);
            }
        }

        private void timerFormOpen_Tick(object sender, EventArgs e)
        {
            // The live chart: the frames drawn since the last tick are shown up to the last one
            // (while button6's view, 50 columns past it, fits in the chart picture).
            if (var != counter && counter < imagechart.Width - 50)
            {
                // Example: counter 500 with var 480 sets var to 500 and calls button6_Click. With
                // imagechart 32766 wide, moves stop once counter reaches 32716.
                if (var == 0) { PBFlightChart.Location = Point.Empty; }
                var = counter;
                button6_Click(this, EventArgs.Empty);
            }
            // formTop is static, so any class can set it; this tick serves the request on the UI
            // thread.
            if (formTop == true)
            {
                WindowState = FormWindowState.Normal;
                BringToFront();
                formTop = false;
            }
        }


        /// <summary>
        /// Scales by the smaller of the two width and height ratios, but only the width uses it:
        /// the result is always 825 pixels tall. A 2800x825 image into 1400x825 gives ratio 0.5 and
        /// 1400x825; a 1400x1650 image gives ratio 0.5 and 700x825.
        /// </summary>
        public static Image ScaleImage(Image image, int maxWidth, int maxHeight)
        {
       
            double wRatio = (double)maxWidth / (double)image.Width;
            double hRatio = (double)maxHeight / (double)image.Height;

            double ratio = Math.Min(wRatio, hRatio);
            // A ratio small enough to make newWidth 0 makes the Bitmap constructor below throw
            // ArgumentException.
            int newWidth = (int)(image.Width * ratio);

            Bitmap newImage = new Bitmap(newWidth, 825);

            using (Graphics graphics = Graphics.FromImage(newImage))
            {
                // DrawImage with a target size stretches the whole source to fit newWidth by 825.
                graphics.DrawImage(image, 0, 0, newWidth, 825);
            }

            return newImage;
        }
    }   

}
