using System;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    public partial class Form4 : Form
    {
        private System.ComponentModel.IContainer components = null;

        public Form4()
        {
            InitializeComponent();
            imgChartPB = PBchart.Image;
            horizontalpathReset = pbHorizontalPath.Image;
            rotatePlane = pbPlaneBlue.Image;
            rightPath = pbRightPath.Image;
            imgArrow = PBarrow.Image;
            imgPrecipTD = imgPrecipTakeOff = pbEmpty.Image;
            animationPlane = PBlandingplane.Image;
            rwBlack = pbRunway.Image;
            rwGreen = pbRunwayGreen.Image;
            rwSand = pbRunwaySand.Image;
            rwWater = pbRunwayWater.Image;
            rwBrown = pbRunwayBrown.Image;
            rwGray = pbRunwayGray.Image;
            // analysis.ini as MainForm writes it on exit: fuel, raaas, taxi, gateRaas, taxiApp, one a line.
            if (File.Exists("analysis.ini"))
            {
                string[] ini = File.ReadAllLines("analysis.ini");
                fuel = ini[0];
                if (fuel == "kilo")
                {
                    rbKilo.Checked = true;
                }
                else if (fuel == "gal")
                {
                    rbGal.Checked = true;
                }
                cbRaas.Checked = ini[1] == "raas";
                cbTaxi.Checked = ini[2] == "taxi";
                cbGate.Checked = ini[3] == "gate";
                cbTaxiApp.Checked = ini[4] == "taxia";
            }
            Simconnect();
            timerReady.Enabled = true;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblAlt500 = new System.Windows.Forms.Label();
            this.lblAlt300 = new System.Windows.Forms.Label();
            this.lblAlt100 = new System.Windows.Forms.Label();
            this.lblAlt50 = new System.Windows.Forms.Label();
            this.lblTouch = new System.Windows.Forms.Label();
            this.lblBouncing = new System.Windows.Forms.Label();
            this.lblGforceTDR = new System.Windows.Forms.Label();
            this.lblReverser = new System.Windows.Forms.Label();
            this.lblSpoilers = new System.Windows.Forms.Label();
            this.lblManualBrakes = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.lblFlaps = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblCancelRevers = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblSpoilersArmed = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lbl_Idle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lpl100pitch = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblwind50 = new System.Windows.Forms.Label();
            this.lblwind100 = new System.Windows.Forms.Label();
            this.lblwind300 = new System.Windows.Forms.Label();
            this.lblwind500 = new System.Windows.Forms.Label();
            this.lblwindtd = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lblDeparture = new System.Windows.Forms.Label();
            this.lblLanded = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblFlightduration = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lblETE = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.lblETA = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblVerticalTouch = new System.Windows.Forms.Label();
            this.lblPitch = new System.Windows.Forms.Label();
            this.lblBank = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.lblDist1000 = new System.Windows.Forms.Label();
            this.lblwind5000 = new System.Windows.Forms.Label();
            this.lblwind2500 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.lblwind10000 = new System.Windows.Forms.Label();
            this.lblDistgear = new System.Windows.Forms.Label();
            this.lblwindgear = new System.Windows.Forms.Label();
            this.lblDist10000 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lblDist5000 = new System.Windows.Forms.Label();
            this.lblwind1000 = new System.Windows.Forms.Label();
            this.lblDist2500 = new System.Windows.Forms.Label();
            this.lblAlt2500 = new System.Windows.Forms.Label();
            this.lblAlt5000 = new System.Windows.Forms.Label();
            this.lblAlt10000 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.lblGearDown = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblAlt1000 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label58 = new System.Windows.Forms.Label();
            this.lblSpeedcur = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.lblAltcur = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.lblWindcur = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.lblDistcur = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label60 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.lblflap = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.lblDescentstart = new System.Windows.Forms.Label();
            this.lbl50 = new System.Windows.Forms.Label();
            this.lblCruisereached = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.lblThrust = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblTakeoff2 = new System.Windows.Forms.Label();
            this.lblStartroll = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lblLevel = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.lblWindcruise = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.lblWindrunway = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lblAt = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblApon = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lblFlapup = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblGearup = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.lblLevelDistance = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.lblBankspeed = new System.Windows.Forms.Label();
            this.lblPitchmin = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.lblLandingAttempt = new System.Windows.Forms.Label();
            this.lblPitchmax = new System.Windows.Forms.Label();
            this.lblGforce = new System.Windows.Forms.Label();
            this.lblBankmax = new System.Windows.Forms.Label();
            this.lblAOA = new System.Windows.Forms.Label();
            this.lblGforceMin = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.lblOverspeed = new System.Windows.Forms.Label();
            this.lblStall = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.lblAthrottle = new System.Windows.Forms.Label();
            this.lblf2 = new System.Windows.Forms.Label();
            this.lblf4 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.lblFlap4 = new System.Windows.Forms.Label();
            this.lblAp = new System.Windows.Forms.Label();
            this.lblf1 = new System.Windows.Forms.Label();
            this.lblf3 = new System.Windows.Forms.Label();
            this.lblFlap1 = new System.Windows.Forms.Label();
            this.lblFlap2 = new System.Windows.Forms.Label();
            this.lblFlap3 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label78 = new System.Windows.Forms.Label();
            this.lblFueltotal = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.lblFuelclimb = new System.Windows.Forms.Label();
            this.lblFueltaxout = new System.Windows.Forms.Label();
            this.lblFuelcruise = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.lblFueldescent = new System.Windows.Forms.Label();
            this.lblFueltaxin = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.lblTimefs = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.lblTaxiout = new System.Windows.Forms.Label();
            this.lblTotalDur = new System.Windows.Forms.Label();
            this.lblClimbDur = new System.Windows.Forms.Label();
            this.lblTaxioutDur = new System.Windows.Forms.Label();
            this.lblCruisedurminuts = new System.Windows.Forms.Label();
            this.lblDescentDur = new System.Windows.Forms.Label();
            this.lblTaxiinDur = new System.Windows.Forms.Label();
            this.lblCruisedur = new System.Windows.Forms.Label();
            this.lblDD = new System.Windows.Forms.Label();
            this.lblCD = new System.Windows.Forms.Label();
            this.lblForcemin = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.lblForcemax = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.lblArrivel = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.lblFlapsup = new System.Windows.Forms.Label();
            this.lblSpoilersin = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.lblVerticalmin = new System.Windows.Forms.Label();
            this.lblVerticalmax = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lblFlapsA = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.lblCruisespeed = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.lblVScurrent = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.lblCrsAlt = new System.Windows.Forms.Label();
            this.label84 = new System.Windows.Forms.Label();
            this.lblTakeoffroll = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.lblLandingroll = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.lblTakeoffW = new System.Windows.Forms.Label();
            this.lblTotalwarrivel = new System.Windows.Forms.Label();
            this.hide = new System.Windows.Forms.Button();
            this.label89 = new System.Windows.Forms.Label();
            this.lblDescentspeed = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.lblClimbspeed = new System.Windows.Forms.Label();
            this.timerMinimize = new System.Windows.Forms.Timer(this.components);
            this.button3 = new System.Windows.Forms.Button();
            this.lblDist50 = new System.Windows.Forms.Label();
            this.lblDist100 = new System.Windows.Forms.Label();
            this.lblDist300 = new System.Windows.Forms.Label();
            this.lblDist500 = new System.Windows.Forms.Label();
            this.lblDistIdle = new System.Windows.Forms.Label();
            this.lblwindidle = new System.Windows.Forms.Label();
            this.lblRemainT = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.lblRemainF = new System.Windows.Forms.Label();
            this.lblHdg1000 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.lblHdggear = new System.Windows.Forms.Label();
            this.lblHdg10000 = new System.Windows.Forms.Label();
            this.lblHdg2500 = new System.Windows.Forms.Label();
            this.lblHdg5000 = new System.Windows.Forms.Label();
            this.lblHdgls = new System.Windows.Forms.Label();
            this.lblHdgidle = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.lblHdg500 = new System.Windows.Forms.Label();
            this.lblHdg300 = new System.Windows.Forms.Label();
            this.lblHdg50 = new System.Windows.Forms.Label();
            this.lblHdg100 = new System.Windows.Forms.Label();
            this.lblCrsdepart = new System.Windows.Forms.Label();
            this.lblCrsls = new System.Windows.Forms.Label();
            this.lblCrsidle = new System.Windows.Forms.Label();
            this.lblCrs500 = new System.Windows.Forms.Label();
            this.lblCrs300 = new System.Windows.Forms.Label();
            this.lblCrs50 = new System.Windows.Forms.Label();
            this.lblCrs100 = new System.Windows.Forms.Label();
            this.lblCrs1000 = new System.Windows.Forms.Label();
            this.lblCrsgear = new System.Windows.Forms.Label();
            this.lblCrs10000 = new System.Windows.Forms.Label();
            this.lblCrs2500 = new System.Windows.Forms.Label();
            this.lblCrs5000 = new System.Windows.Forms.Label();
            this.lblHeadingCourse = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.lblf6 = new System.Windows.Forms.Label();
            this.lblf8 = new System.Windows.Forms.Label();
            this.lblFlap8 = new System.Windows.Forms.Label();
            this.lblf5 = new System.Windows.Forms.Label();
            this.lblf7 = new System.Windows.Forms.Label();
            this.lblFlap5 = new System.Windows.Forms.Label();
            this.lblFlap6 = new System.Windows.Forms.Label();
            this.lblFlap7 = new System.Windows.Forms.Label();
            this.lbl100 = new System.Windows.Forms.Label();
            this.lblThrustPr = new System.Windows.Forms.Label();
            this.lbl101 = new System.Windows.Forms.Label();
            this.PB1 = new System.Windows.Forms.PictureBox();
            this.PB2 = new System.Windows.Forms.PictureBox();
            this.PB3 = new System.Windows.Forms.PictureBox();
            this.PBrw = new System.Windows.Forms.PictureBox();
            this.PBcrs = new System.Windows.Forms.PictureBox();
            this.PBland = new System.Windows.Forms.PictureBox();
            this.PBchart = new System.Windows.Forms.PictureBox();
            this.timerChart = new System.Windows.Forms.Timer(this.components);
            this.PBdot = new System.Windows.Forms.PictureBox();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.PBlb = new System.Windows.Forms.PictureBox();
            this.PBgreen = new System.Windows.Forms.PictureBox();
            this.PBborder = new System.Windows.Forms.PictureBox();
            this.PBdotspeed = new System.Windows.Forms.PictureBox();
            this.PBdotGspeed = new System.Windows.Forms.PictureBox();
            this.PBdotlong = new System.Windows.Forms.PictureBox();
            this.PBdotterrain = new System.Windows.Forms.PictureBox();
            this.PBdotgreen = new System.Windows.Forms.PictureBox();
            this.PBplanechart = new System.Windows.Forms.PictureBox();
            this.PBplaneC = new System.Windows.Forms.PictureBox();
            this.PBplane = new System.Windows.Forms.PictureBox();
            this.PBdotvs = new System.Windows.Forms.PictureBox();
            this.timerDistance = new System.Windows.Forms.Timer(this.components);
            this.PBdotblack = new System.Windows.Forms.PictureBox();
            this.lbllandingpitch = new System.Windows.Forms.Label();
            this.lblidlepitch = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lbl500pitch = new System.Windows.Forms.Label();
            this.lbl300pitch = new System.Windows.Forms.Label();
            this.lbl50pitch = new System.Windows.Forms.Label();
            this.lbl100pitch = new System.Windows.Forms.Label();
            this.lbl1000pitch = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.lblgdpitch = new System.Windows.Forms.Label();
            this.lbl10000pitch = new System.Windows.Forms.Label();
            this.lbl2500pitch = new System.Windows.Forms.Label();
            this.lbl5000pitch = new System.Windows.Forms.Label();
            this.PBarrowchart = new System.Windows.Forms.PictureBox();
            this.PBlandingplane = new System.Windows.Forms.PictureBox();
            this.PBpitch = new System.Windows.Forms.PictureBox();
            this.timerChartNoILS = new System.Windows.Forms.Timer(this.components);
            this.PBplaneL = new System.Windows.Forms.PictureBox();
            this.lblGlideslope = new System.Windows.Forms.Label();
            this.PBglideslope = new System.Windows.Forms.PictureBox();
            this.timerLimits = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblCldist = new System.Windows.Forms.Label();
            this.lblCrdist = new System.Windows.Forms.Label();
            this.lblDedist = new System.Windows.Forms.Label();
            this.txtIcaoDepDes = new System.Windows.Forms.TextBox();
            this.lblTaxiInDist = new System.Windows.Forms.Label();
            this.lblTaxioutDist = new System.Windows.Forms.Label();
            this.lblRemainDist = new System.Windows.Forms.Label();
            this.lblTotalDist = new System.Windows.Forms.Label();
            this.lblTaxiin = new System.Windows.Forms.Label();
            this.lblWheel = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblMaxSpeed = new System.Windows.Forms.Label();
            this.PBSpeedSlow = new System.Windows.Forms.PictureBox();
            this.PBSpeedMedium = new System.Windows.Forms.PictureBox();
            this.PBSpeedHigh = new System.Windows.Forms.PictureBox();
            this.timerFindLatLon = new System.Windows.Forms.Timer(this.components);
            this.lblilsAlive = new System.Windows.Forms.Label();
            this.timerGpx = new System.Windows.Forms.Timer(this.components);
            this.timerFlightChart = new System.Windows.Forms.Timer(this.components);
            this.button5 = new System.Windows.Forms.Button();
            this.PBbackgroundFC = new System.Windows.Forms.PictureBox();
            this.PBarrow = new System.Windows.Forms.PictureBox();
            this.PBarrowHdg = new System.Windows.Forms.PictureBox();
            this.PBarrowCrs = new System.Windows.Forms.PictureBox();
            this.timerBouncing = new System.Windows.Forms.Timer(this.components);
            this.timerReady = new System.Windows.Forms.Timer(this.components);
            this.timerBlinc = new System.Windows.Forms.Timer(this.components);
            this.timerFindRw = new System.Windows.Forms.Timer(this.components);
            this.lblApproaches = new System.Windows.Forms.Label();
            this.lblNoseTD = new System.Windows.Forms.Label();
            this.lblBounceDist = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.btnScreenShot = new System.Windows.Forms.Button();
            this.lblTemp = new System.Windows.Forms.Label();
            this.btnMain = new System.Windows.Forms.Button();
            this.timerLatLon = new System.Windows.Forms.Timer(this.components);
            this.timerAnalyzer = new System.Windows.Forms.Timer(this.components);
            this.button6 = new System.Windows.Forms.Button();
            this.label51 = new System.Windows.Forms.Label();
            this.txtFrameRates = new System.Windows.Forms.TextBox();
            this.pbFeet = new System.Windows.Forms.PictureBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.pbHorizontalPath = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbPathRight = new System.Windows.Forms.PictureBox();
            this.pbRightPath = new System.Windows.Forms.PictureBox();
            this.pbRunway = new System.Windows.Forms.PictureBox();
            this.pbRunwayEnd = new System.Windows.Forms.PictureBox();
            this.pbPlaneBlue = new System.Windows.Forms.PictureBox();
            this.label90 = new System.Windows.Forms.Label();
            this.pbGreen2 = new System.Windows.Forms.PictureBox();
            this.pbNorth = new System.Windows.Forms.PictureBox();
            this.lblRwlength = new System.Windows.Forms.Label();
            this.timerWayPoint = new System.Windows.Forms.Timer(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtWaypoint = new System.Windows.Forms.TextBox();
            this.label96 = new System.Windows.Forms.Label();
            this.lblEngineStart = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.lblEngine1Shut = new System.Windows.Forms.Label();
            this.lblGateDes = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.lblGateDep = new System.Windows.Forms.Label();
            this.label100 = new System.Windows.Forms.Label();
            this.pbRunwayBrown = new System.Windows.Forms.PictureBox();
            this.pbRunwayGreen = new System.Windows.Forms.PictureBox();
            this.pbRunwayWater = new System.Windows.Forms.PictureBox();
            this.pbRunwayGray = new System.Windows.Forms.PictureBox();
            this.pbRunwaySand = new System.Windows.Forms.PictureBox();
            this.bgwSendFile = new System.ComponentModel.BackgroundWorker();
            this.btnMissingFiles = new System.Windows.Forms.Button();
            this.lblMissingFiles = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.timerTakeOff = new System.Windows.Forms.Timer(this.components);
            this.pbChartTakeOffRight = new System.Windows.Forms.PictureBox();
            this.pbChartTakeOffLeft = new System.Windows.Forms.PictureBox();
            this.lblDevTakeOff = new System.Windows.Forms.Label();
            this.pb50 = new System.Windows.Forms.PictureBox();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.rbKilo = new System.Windows.Forms.RadioButton();
            this.rbLbs = new System.Windows.Forms.RadioButton();
            this.lblPrecipTaxiOut = new System.Windows.Forms.Label();
            this.lblWind = new System.Windows.Forms.Label();
            this.lblWeather = new System.Windows.Forms.Label();
            this.pbSnow13 = new System.Windows.Forms.PictureBox();
            this.pbRain9 = new System.Windows.Forms.PictureBox();
            this.pbSnow6 = new System.Windows.Forms.PictureBox();
            this.pbSnow2 = new System.Windows.Forms.PictureBox();
            this.pbSnow1 = new System.Windows.Forms.PictureBox();
            this.pbSnow3 = new System.Windows.Forms.PictureBox();
            this.pbRain6 = new System.Windows.Forms.PictureBox();
            this.pbRain2 = new System.Windows.Forms.PictureBox();
            this.pbRain1 = new System.Windows.Forms.PictureBox();
            this.pbRain3 = new System.Windows.Forms.PictureBox();
            this.pbEmpty = new System.Windows.Forms.PictureBox();
            this.richMetarTakeOff = new System.Windows.Forms.RichTextBox();
            this.richMetarLanding = new System.Windows.Forms.RichTextBox();
            this.pbAirport = new System.Windows.Forms.PictureBox();
            this.btnGoogleEarth = new System.Windows.Forms.Button();
            this.ckbAutoRefreshGE = new System.Windows.Forms.CheckBox();
            this.timerGE = new System.Windows.Forms.Timer(this.components);
            this.timerTouchDown = new System.Windows.Forms.Timer(this.components);
            this.pBoxAircraft = new System.Windows.Forms.PictureBox();
            this.rbInfoDebrief = new System.Windows.Forms.RichTextBox();
            this.btnDebrief = new System.Windows.Forms.Button();
            this.lblInfoDebrief = new System.Windows.Forms.Label();
            this.btnTakeoffLanding = new System.Windows.Forms.Button();
            this.cbRaas = new System.Windows.Forms.CheckBox();
            this.cbTaxi = new System.Windows.Forms.CheckBox();
            this.rbGal = new System.Windows.Forms.RadioButton();
            this.timerSound = new System.Windows.Forms.Timer(this.components);
            this.bgwSound = new System.ComponentModel.BackgroundWorker();
            this.cbGate = new System.Windows.Forms.CheckBox();
            this.cbTaxiApp = new System.Windows.Forms.CheckBox();
            this.bgwTaxi = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.PBchart.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.pbHorizontalPath.SuspendLayout();
            this.SuspendLayout();
            // label6
            this.label6.Location = new System.Drawing.Point(6, 114);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 15);
            this.label6.TabIndex = 0;
            this.label6.Text = "TouchDown :";
            // label9
            this.label9.Location = new System.Drawing.Point(6, 66);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(130, 15);
            this.label9.TabIndex = 0;
            this.label9.Text = "Nose Wheel TD :";
            // label8
            this.label8.Location = new System.Drawing.Point(6, 34);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(130, 15);
            this.label8.TabIndex = 1;
            this.label8.Text = "G-Force TD :";
            // label10
            this.label10.Location = new System.Drawing.Point(6, 98);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(130, 15);
            this.label10.TabIndex = 2;
            this.label10.Text = "Reverser at :";
            // label11
            this.label11.Location = new System.Drawing.Point(6, 146);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(130, 15);
            this.label11.TabIndex = 3;
            this.label11.Text = "Spoilers Deployed :";
            // label15
            this.label15.Location = new System.Drawing.Point(6, 178);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(130, 15);
            this.label15.TabIndex = 4;
            this.label15.Text = "Manual Brakes at :";
            // lblAlt500
            this.lblAlt500.Location = new System.Drawing.Point(140, 34);
            this.lblAlt500.Name = "lblAlt500";
            this.lblAlt500.Size = new System.Drawing.Size(200, 15);
            this.lblAlt500.TabIndex = 1;
            this.lblAlt500.Text = "";
            // lblAlt300
            this.lblAlt300.Location = new System.Drawing.Point(140, 50);
            this.lblAlt300.Name = "lblAlt300";
            this.lblAlt300.Size = new System.Drawing.Size(200, 15);
            this.lblAlt300.TabIndex = 2;
            this.lblAlt300.Text = "";
            // lblAlt100
            this.lblAlt100.Location = new System.Drawing.Point(140, 66);
            this.lblAlt100.Name = "lblAlt100";
            this.lblAlt100.Size = new System.Drawing.Size(200, 15);
            this.lblAlt100.TabIndex = 3;
            this.lblAlt100.Text = "";
            // lblAlt50
            this.lblAlt50.Location = new System.Drawing.Point(140, 82);
            this.lblAlt50.Name = "lblAlt50";
            this.lblAlt50.Size = new System.Drawing.Size(200, 15);
            this.lblAlt50.TabIndex = 4;
            this.lblAlt50.Text = "";
            // lblTouch
            this.lblTouch.Location = new System.Drawing.Point(140, 114);
            this.lblTouch.Name = "lblTouch";
            this.lblTouch.Size = new System.Drawing.Size(200, 15);
            this.lblTouch.TabIndex = 5;
            this.lblTouch.Text = "";
            // lblBouncing
            this.lblBouncing.Location = new System.Drawing.Point(345, 66);
            this.lblBouncing.Name = "lblBouncing";
            this.lblBouncing.Size = new System.Drawing.Size(100, 15);
            this.lblBouncing.TabIndex = 5;
            this.lblBouncing.Text = "";
            // lblGforceTDR
            this.lblGforceTDR.Location = new System.Drawing.Point(140, 34);
            this.lblGforceTDR.Name = "lblGforceTDR";
            this.lblGforceTDR.Size = new System.Drawing.Size(200, 15);
            this.lblGforceTDR.TabIndex = 6;
            this.lblGforceTDR.Text = "";
            // lblReverser
            this.lblReverser.Location = new System.Drawing.Point(140, 98);
            this.lblReverser.Name = "lblReverser";
            this.lblReverser.Size = new System.Drawing.Size(300, 15);
            this.lblReverser.TabIndex = 7;
            this.lblReverser.Text = "";
            // lblSpoilers
            this.lblSpoilers.Location = new System.Drawing.Point(140, 146);
            this.lblSpoilers.Name = "lblSpoilers";
            this.lblSpoilers.Size = new System.Drawing.Size(300, 15);
            this.lblSpoilers.TabIndex = 8;
            this.lblSpoilers.Text = "";
            // lblManualBrakes
            this.lblManualBrakes.Location = new System.Drawing.Point(140, 178);
            this.lblManualBrakes.Name = "lblManualBrakes";
            this.lblManualBrakes.Size = new System.Drawing.Size(300, 15);
            this.lblManualBrakes.TabIndex = 9;
            this.lblManualBrakes.Text = "";
            // button1
            this.button1.Location = new System.Drawing.Point(979, 1354);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(145, 23);
            this.button1.TabIndex = 80;
            this.button1.Text = "button1";
            // textBox1
            this.textBox1.Location = new System.Drawing.Point(1030, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 52;
            this.textBox1.Text = "";
            // label16
            this.label16.Location = new System.Drawing.Point(6, 162);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(130, 15);
            this.label16.TabIndex = 10;
            this.label16.Text = "Landing Flaps :";
            // lblFlaps
            this.lblFlaps.Location = new System.Drawing.Point(140, 162);
            this.lblFlaps.Name = "lblFlaps";
            this.lblFlaps.Size = new System.Drawing.Size(300, 15);
            this.lblFlaps.TabIndex = 11;
            this.lblFlaps.Text = "";
            // label17
            this.label17.Location = new System.Drawing.Point(6, 114);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(130, 15);
            this.label17.TabIndex = 12;
            this.label17.Text = "Reverser Cancelled at :";
            // lblCancelRevers
            this.lblCancelRevers.Location = new System.Drawing.Point(140, 114);
            this.lblCancelRevers.Name = "lblCancelRevers";
            this.lblCancelRevers.Size = new System.Drawing.Size(300, 15);
            this.lblCancelRevers.TabIndex = 13;
            this.lblCancelRevers.Text = "";
            // label14
            this.label14.Location = new System.Drawing.Point(6, 130);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(130, 15);
            this.label14.TabIndex = 14;
            this.label14.Text = "Spoilers Armed :";
            // lblSpoilersArmed
            this.lblSpoilersArmed.Location = new System.Drawing.Point(140, 130);
            this.lblSpoilersArmed.Name = "lblSpoilersArmed";
            this.lblSpoilersArmed.Size = new System.Drawing.Size(300, 15);
            this.lblSpoilersArmed.TabIndex = 15;
            this.lblSpoilersArmed.Text = "";
            // label18
            this.label18.Location = new System.Drawing.Point(6, 98);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(130, 15);
            this.label18.TabIndex = 6;
            this.label18.Text = "Idle at :";
            // lbl_Idle
            this.lbl_Idle.Location = new System.Drawing.Point(140, 98);
            this.lbl_Idle.Name = "lbl_Idle";
            this.lbl_Idle.Size = new System.Drawing.Size(200, 15);
            this.lbl_Idle.TabIndex = 7;
            this.lbl_Idle.Text = "";
            // label2
            this.label2.Location = new System.Drawing.Point(6, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "500 Ft. :";
            // label3
            this.label3.Location = new System.Drawing.Point(6, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 15);
            this.label3.TabIndex = 9;
            this.label3.Text = "300 Ft. :";
            // lpl100pitch
            this.lpl100pitch.Location = new System.Drawing.Point(6, 66);
            this.lpl100pitch.Name = "lpl100pitch";
            this.lpl100pitch.Size = new System.Drawing.Size(130, 15);
            this.lpl100pitch.TabIndex = 10;
            this.lpl100pitch.Text = "100 Ft. :";
            // label5
            this.label5.Location = new System.Drawing.Point(6, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 15);
            this.label5.TabIndex = 11;
            this.label5.Text = "50 Ft. :";
            // label23
            this.label23.Location = new System.Drawing.Point(500, 18);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(75, 15);
            this.label23.TabIndex = 12;
            this.label23.Text = "Wind";
            // lblwind50
            this.lblwind50.Location = new System.Drawing.Point(500, 82);
            this.lblwind50.Name = "lblwind50";
            this.lblwind50.Size = new System.Drawing.Size(75, 15);
            this.lblwind50.TabIndex = 13;
            this.lblwind50.Text = "";
            // lblwind100
            this.lblwind100.Location = new System.Drawing.Point(500, 66);
            this.lblwind100.Name = "lblwind100";
            this.lblwind100.Size = new System.Drawing.Size(75, 15);
            this.lblwind100.TabIndex = 14;
            this.lblwind100.Text = "";
            // lblwind300
            this.lblwind300.Location = new System.Drawing.Point(500, 50);
            this.lblwind300.Name = "lblwind300";
            this.lblwind300.Size = new System.Drawing.Size(75, 15);
            this.lblwind300.TabIndex = 15;
            this.lblwind300.Text = "";
            // lblwind500
            this.lblwind500.Location = new System.Drawing.Point(500, 34);
            this.lblwind500.Name = "lblwind500";
            this.lblwind500.Size = new System.Drawing.Size(75, 15);
            this.lblwind500.TabIndex = 16;
            this.lblwind500.Text = "";
            // lblwindtd
            this.lblwindtd.Location = new System.Drawing.Point(500, 114);
            this.lblwindtd.Name = "lblwindtd";
            this.lblwindtd.Size = new System.Drawing.Size(75, 15);
            this.lblwindtd.TabIndex = 17;
            this.lblwindtd.Text = "";
            // label39
            this.label39.Location = new System.Drawing.Point(580, 18);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(50, 15);
            this.label39.TabIndex = 18;
            this.label39.Text = "Distance";
            // textBox2
            this.textBox2.Location = new System.Drawing.Point(1140, 5);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(140, 20);
            this.textBox2.TabIndex = 53;
            this.textBox2.Text = "";
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // lblDeparture
            this.lblDeparture.Location = new System.Drawing.Point(140, 18);
            this.lblDeparture.Name = "lblDeparture";
            this.lblDeparture.Size = new System.Drawing.Size(165, 15);
            this.lblDeparture.TabIndex = 0;
            this.lblDeparture.Text = "";
            // lblLanded
            this.lblLanded.Location = new System.Drawing.Point(140, 82);
            this.lblLanded.Name = "lblLanded";
            this.lblLanded.Size = new System.Drawing.Size(165, 15);
            this.lblLanded.TabIndex = 1;
            this.lblLanded.Text = "";
            // label30
            this.label30.Location = new System.Drawing.Point(6, 82);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(130, 15);
            this.label30.TabIndex = 2;
            this.label30.Text = "Landed at :";
            // lblFlightduration
            this.lblFlightduration.Location = new System.Drawing.Point(140, 98);
            this.lblFlightduration.Name = "lblFlightduration";
            this.lblFlightduration.Size = new System.Drawing.Size(165, 15);
            this.lblFlightduration.TabIndex = 3;
            this.lblFlightduration.Text = "";
            // label34
            this.label34.Location = new System.Drawing.Point(6, 66);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(130, 15);
            this.label34.TabIndex = 4;
            this.label34.Text = "At the Gate :";
            this.label34.Click += new System.EventHandler(this.label34_Click);
            // lblETE
            this.lblETE.Location = new System.Drawing.Point(140, 50);
            this.lblETE.Name = "lblETE";
            this.lblETE.Size = new System.Drawing.Size(165, 15);
            this.lblETE.TabIndex = 5;
            this.lblETE.Text = "";
            // label35
            this.label35.Location = new System.Drawing.Point(6, 50);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(130, 15);
            this.label35.TabIndex = 6;
            this.label35.Text = "ETE :";
            // lblETA
            this.lblETA.Location = new System.Drawing.Point(140, 34);
            this.lblETA.Name = "lblETA";
            this.lblETA.Size = new System.Drawing.Size(165, 15);
            this.lblETA.TabIndex = 7;
            this.lblETA.Text = "";
            // label41
            this.label41.Location = new System.Drawing.Point(6, 34);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(130, 15);
            this.label41.TabIndex = 8;
            this.label41.Text = "ETA :";
            // groupBox2
            this.groupBox2.Controls.Add(this.label60);
            this.groupBox2.Controls.Add(this.label64);
            this.groupBox2.Controls.Add(this.label67);
            this.groupBox2.Controls.Add(this.lblDescentstart);
            this.groupBox2.Controls.Add(this.lbl50);
            this.groupBox2.Controls.Add(this.lblCruisereached);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.lblLevel);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.lblWindcruise);
            this.groupBox2.Controls.Add(this.label40);
            this.groupBox2.Controls.Add(this.lblLevelDistance);
            this.groupBox2.Controls.Add(this.lblCruisedur);
            this.groupBox2.Controls.Add(this.lblDD);
            this.groupBox2.Controls.Add(this.lblCD);
            this.groupBox2.Controls.Add(this.label79);
            this.groupBox2.Controls.Add(this.lblCruisespeed);
            this.groupBox2.Controls.Add(this.label83);
            this.groupBox2.Controls.Add(this.lblCrsAlt);
            this.groupBox2.Controls.Add(this.label89);
            this.groupBox2.Controls.Add(this.lblDescentspeed);
            this.groupBox2.Controls.Add(this.label88);
            this.groupBox2.Controls.Add(this.lblClimbspeed);
            this.groupBox2.Controls.Add(this.lblHeadingCourse);
            this.groupBox2.Controls.Add(this.label94);
            this.groupBox2.Location = new System.Drawing.Point(645, 33);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(635, 218);
            this.groupBox2.TabIndex = 58;
            this.groupBox2.Text = "Climb, Cruise && Descent";
            // groupBox3
            this.groupBox3.Controls.Add(this.lblDist1000);
            this.groupBox3.Controls.Add(this.lblwind5000);
            this.groupBox3.Controls.Add(this.lblwind2500);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.lblwind10000);
            this.groupBox3.Controls.Add(this.lblDistgear);
            this.groupBox3.Controls.Add(this.lblwindgear);
            this.groupBox3.Controls.Add(this.lblDist10000);
            this.groupBox3.Controls.Add(this.label27);
            this.groupBox3.Controls.Add(this.lblDist5000);
            this.groupBox3.Controls.Add(this.lblwind1000);
            this.groupBox3.Controls.Add(this.lblDist2500);
            this.groupBox3.Controls.Add(this.lblAlt2500);
            this.groupBox3.Controls.Add(this.lblAlt5000);
            this.groupBox3.Controls.Add(this.lblAlt10000);
            this.groupBox3.Controls.Add(this.label48);
            this.groupBox3.Controls.Add(this.label50);
            this.groupBox3.Controls.Add(this.lblGearDown);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.lblAlt1000);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label49);
            this.groupBox3.Controls.Add(this.label54);
            this.groupBox3.Controls.Add(this.lblAthrottle);
            this.groupBox3.Controls.Add(this.lblf2);
            this.groupBox3.Controls.Add(this.lblf4);
            this.groupBox3.Controls.Add(this.label53);
            this.groupBox3.Controls.Add(this.lblFlap4);
            this.groupBox3.Controls.Add(this.lblAp);
            this.groupBox3.Controls.Add(this.lblf1);
            this.groupBox3.Controls.Add(this.lblf3);
            this.groupBox3.Controls.Add(this.lblFlap1);
            this.groupBox3.Controls.Add(this.lblFlap2);
            this.groupBox3.Controls.Add(this.lblFlap3);
            this.groupBox3.Controls.Add(this.lblHdg1000);
            this.groupBox3.Controls.Add(this.label92);
            this.groupBox3.Controls.Add(this.lblHdggear);
            this.groupBox3.Controls.Add(this.lblHdg10000);
            this.groupBox3.Controls.Add(this.lblHdg2500);
            this.groupBox3.Controls.Add(this.lblHdg5000);
            this.groupBox3.Controls.Add(this.lblCrs1000);
            this.groupBox3.Controls.Add(this.lblCrsgear);
            this.groupBox3.Controls.Add(this.lblCrs10000);
            this.groupBox3.Controls.Add(this.lblCrs2500);
            this.groupBox3.Controls.Add(this.lblCrs5000);
            this.groupBox3.Controls.Add(this.lblf6);
            this.groupBox3.Controls.Add(this.lblf8);
            this.groupBox3.Controls.Add(this.lblFlap8);
            this.groupBox3.Controls.Add(this.lblf5);
            this.groupBox3.Controls.Add(this.lblf7);
            this.groupBox3.Controls.Add(this.lblFlap5);
            this.groupBox3.Controls.Add(this.lblFlap6);
            this.groupBox3.Controls.Add(this.lblFlap7);
            this.groupBox3.Controls.Add(this.lbl1000pitch);
            this.groupBox3.Controls.Add(this.label45);
            this.groupBox3.Controls.Add(this.lblgdpitch);
            this.groupBox3.Controls.Add(this.lbl10000pitch);
            this.groupBox3.Controls.Add(this.lbl2500pitch);
            this.groupBox3.Controls.Add(this.lbl5000pitch);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.lblMaxSpeed);
            this.groupBox3.Location = new System.Drawing.Point(5, 288);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(635, 218);
            this.groupBox3.TabIndex = 59;
            this.groupBox3.Text = "Approach";
            // groupBox4
            this.groupBox4.Controls.Add(this.lblDeparture);
            this.groupBox4.Controls.Add(this.lblLanded);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.lblFlightduration);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.lblETE);
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Controls.Add(this.lblETA);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.label63);
            this.groupBox4.Controls.Add(this.lblArrivel);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Location = new System.Drawing.Point(645, 798);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(315, 122);
            this.groupBox4.TabIndex = 64;
            this.groupBox4.Text = "Schedule";
            // label7
            this.label7.Location = new System.Drawing.Point(6, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 15);
            this.label7.TabIndex = 16;
            this.label7.Text = "Vertical Speed TD :";
            // label12
            this.label12.Location = new System.Drawing.Point(345, 34);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 15);
            this.label12.TabIndex = 17;
            this.label12.Text = "Pitch :";
            // label13
            this.label13.Location = new System.Drawing.Point(6, 50);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(130, 15);
            this.label13.TabIndex = 18;
            this.label13.Text = "Bank TD :";
            // lblVerticalTouch
            this.lblVerticalTouch.Location = new System.Drawing.Point(140, 18);
            this.lblVerticalTouch.Name = "lblVerticalTouch";
            this.lblVerticalTouch.Size = new System.Drawing.Size(200, 15);
            this.lblVerticalTouch.TabIndex = 19;
            this.lblVerticalTouch.Text = "";
            // lblPitch
            this.lblPitch.Location = new System.Drawing.Point(400, 34);
            this.lblPitch.Name = "lblPitch";
            this.lblPitch.Size = new System.Drawing.Size(100, 15);
            this.lblPitch.TabIndex = 20;
            this.lblPitch.Text = "";
            this.lblPitch.Click += new System.EventHandler(this.lblPitch_Click);
            // lblBank
            this.lblBank.Location = new System.Drawing.Point(140, 50);
            this.lblBank.Name = "lblBank";
            this.lblBank.Size = new System.Drawing.Size(200, 15);
            this.lblBank.TabIndex = 21;
            this.lblBank.Text = "";
            // label52
            this.label52.Location = new System.Drawing.Point(6, 18);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(130, 15);
            this.label52.TabIndex = 19;
            this.label52.Text = "Landing Flaps :";
            // lblDist1000
            this.lblDist1000.Location = new System.Drawing.Point(580, 178);
            this.lblDist1000.Name = "lblDist1000";
            this.lblDist1000.Size = new System.Drawing.Size(50, 15);
            this.lblDist1000.TabIndex = 0;
            this.lblDist1000.Text = "";
            // lblwind5000
            this.lblwind5000.Location = new System.Drawing.Point(500, 146);
            this.lblwind5000.Name = "lblwind5000";
            this.lblwind5000.Size = new System.Drawing.Size(75, 15);
            this.lblwind5000.TabIndex = 1;
            this.lblwind5000.Text = "";
            // lblwind2500
            this.lblwind2500.Location = new System.Drawing.Point(500, 162);
            this.lblwind2500.Name = "lblwind2500";
            this.lblwind2500.Size = new System.Drawing.Size(75, 15);
            this.lblwind2500.TabIndex = 2;
            this.lblwind2500.Text = "";
            // label28
            this.label28.Location = new System.Drawing.Point(580, 98);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(50, 15);
            this.label28.TabIndex = 3;
            this.label28.Text = "Distance";
            // lblwind10000
            this.lblwind10000.Location = new System.Drawing.Point(500, 130);
            this.lblwind10000.Name = "lblwind10000";
            this.lblwind10000.Size = new System.Drawing.Size(75, 15);
            this.lblwind10000.TabIndex = 4;
            this.lblwind10000.Text = "";
            // lblDistgear
            this.lblDistgear.Location = new System.Drawing.Point(580, 114);
            this.lblDistgear.Name = "lblDistgear";
            this.lblDistgear.Size = new System.Drawing.Size(50, 15);
            this.lblDistgear.TabIndex = 5;
            this.lblDistgear.Text = "";
            // lblwindgear
            this.lblwindgear.Location = new System.Drawing.Point(500, 114);
            this.lblwindgear.Name = "lblwindgear";
            this.lblwindgear.Size = new System.Drawing.Size(75, 15);
            this.lblwindgear.TabIndex = 6;
            this.lblwindgear.Text = "";
            // lblDist10000
            this.lblDist10000.Location = new System.Drawing.Point(580, 130);
            this.lblDist10000.Name = "lblDist10000";
            this.lblDist10000.Size = new System.Drawing.Size(50, 15);
            this.lblDist10000.TabIndex = 7;
            this.lblDist10000.Text = "";
            // label27
            this.label27.Location = new System.Drawing.Point(500, 98);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(75, 15);
            this.label27.TabIndex = 8;
            this.label27.Text = "Wind";
            // lblDist5000
            this.lblDist5000.Location = new System.Drawing.Point(580, 146);
            this.lblDist5000.Name = "lblDist5000";
            this.lblDist5000.Size = new System.Drawing.Size(50, 15);
            this.lblDist5000.TabIndex = 9;
            this.lblDist5000.Text = "";
            // lblwind1000
            this.lblwind1000.Location = new System.Drawing.Point(500, 178);
            this.lblwind1000.Name = "lblwind1000";
            this.lblwind1000.Size = new System.Drawing.Size(75, 15);
            this.lblwind1000.TabIndex = 10;
            this.lblwind1000.Text = "";
            // lblDist2500
            this.lblDist2500.Location = new System.Drawing.Point(580, 162);
            this.lblDist2500.Name = "lblDist2500";
            this.lblDist2500.Size = new System.Drawing.Size(50, 15);
            this.lblDist2500.TabIndex = 11;
            this.lblDist2500.Text = "";
            // lblAlt2500
            this.lblAlt2500.Location = new System.Drawing.Point(140, 162);
            this.lblAlt2500.Name = "lblAlt2500";
            this.lblAlt2500.Size = new System.Drawing.Size(200, 15);
            this.lblAlt2500.TabIndex = 12;
            this.lblAlt2500.Text = "";
            // lblAlt5000
            this.lblAlt5000.Location = new System.Drawing.Point(140, 146);
            this.lblAlt5000.Name = "lblAlt5000";
            this.lblAlt5000.Size = new System.Drawing.Size(200, 15);
            this.lblAlt5000.TabIndex = 13;
            this.lblAlt5000.Text = "";
            // lblAlt10000
            this.lblAlt10000.Location = new System.Drawing.Point(140, 130);
            this.lblAlt10000.Name = "lblAlt10000";
            this.lblAlt10000.Size = new System.Drawing.Size(200, 15);
            this.lblAlt10000.TabIndex = 14;
            this.lblAlt10000.Text = "";
            // label48
            this.label48.Location = new System.Drawing.Point(6, 162);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(130, 15);
            this.label48.TabIndex = 15;
            this.label48.Text = "2,500 Ft. :";
            // label50
            this.label50.Location = new System.Drawing.Point(6, 130);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(130, 15);
            this.label50.TabIndex = 16;
            this.label50.Text = "10,000 Ft. :";
            // lblGearDown
            this.lblGearDown.Location = new System.Drawing.Point(140, 114);
            this.lblGearDown.Name = "lblGearDown";
            this.lblGearDown.Size = new System.Drawing.Size(200, 15);
            this.lblGearDown.TabIndex = 17;
            this.lblGearDown.Text = "";
            // label20
            this.label20.Location = new System.Drawing.Point(6, 114);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 15);
            this.label20.TabIndex = 18;
            this.label20.Text = "Gear Down at :";
            // lblAlt1000
            this.lblAlt1000.Location = new System.Drawing.Point(140, 178);
            this.lblAlt1000.Name = "lblAlt1000";
            this.lblAlt1000.Size = new System.Drawing.Size(200, 15);
            this.lblAlt1000.TabIndex = 19;
            this.lblAlt1000.Text = "";
            // label1
            this.label1.Location = new System.Drawing.Point(6, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 15);
            this.label1.TabIndex = 20;
            this.label1.Text = "1,000 Ft. :";
            // label49
            this.label49.Location = new System.Drawing.Point(6, 146);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(130, 15);
            this.label49.TabIndex = 21;
            this.label49.Text = "5,000 Ft. :";
            // groupBox5
            this.groupBox5.Controls.Add(this.lblBankspeed);
            this.groupBox5.Controls.Add(this.lblPitchmin);
            this.groupBox5.Controls.Add(this.label61);
            this.groupBox5.Controls.Add(this.label66);
            this.groupBox5.Controls.Add(this.label43);
            this.groupBox5.Controls.Add(this.lblLandingAttempt);
            this.groupBox5.Controls.Add(this.lblPitchmax);
            this.groupBox5.Controls.Add(this.lblGforce);
            this.groupBox5.Controls.Add(this.lblBankmax);
            this.groupBox5.Controls.Add(this.lblAOA);
            this.groupBox5.Controls.Add(this.lblGforceMin);
            this.groupBox5.Controls.Add(this.label38);
            this.groupBox5.Controls.Add(this.label42);
            this.groupBox5.Controls.Add(this.lblOverspeed);
            this.groupBox5.Controls.Add(this.lblStall);
            this.groupBox5.Controls.Add(this.label57);
            this.groupBox5.Controls.Add(this.label62);
            this.groupBox5.Controls.Add(this.label59);
            this.groupBox5.Controls.Add(this.lblForcemin);
            this.groupBox5.Controls.Add(this.label72);
            this.groupBox5.Controls.Add(this.lblForcemax);
            this.groupBox5.Controls.Add(this.label75);
            this.groupBox5.Controls.Add(this.label76);
            this.groupBox5.Controls.Add(this.lblVerticalmin);
            this.groupBox5.Controls.Add(this.lblVerticalmax);
            this.groupBox5.Location = new System.Drawing.Point(645, 511);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(635, 202);
            this.groupBox5.TabIndex = 62;
            this.groupBox5.Text = "Forces && Controls";
            // label58
            this.label58.Location = new System.Drawing.Point(6, 18);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(100, 15);
            this.label58.TabIndex = 0;
            this.label58.Text = "Speed :";
            // lblSpeedcur
            this.lblSpeedcur.Location = new System.Drawing.Point(110, 18);
            this.lblSpeedcur.Name = "lblSpeedcur";
            this.lblSpeedcur.Size = new System.Drawing.Size(165, 15);
            this.lblSpeedcur.TabIndex = 1;
            this.lblSpeedcur.Text = "";
            // label56
            this.label56.Location = new System.Drawing.Point(6, 34);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(100, 15);
            this.label56.TabIndex = 2;
            this.label56.Text = "Altitude :";
            // lblAltcur
            this.lblAltcur.Location = new System.Drawing.Point(110, 34);
            this.lblAltcur.Name = "lblAltcur";
            this.lblAltcur.Size = new System.Drawing.Size(165, 15);
            this.lblAltcur.TabIndex = 3;
            this.lblAltcur.Text = "";
            this.lblAltcur.Click += new System.EventHandler(this.lblAltcur_Click);
            // label46
            this.label46.Location = new System.Drawing.Point(6, 50);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(100, 15);
            this.label46.TabIndex = 4;
            this.label46.Text = "Wind :";
            // lblWindcur
            this.lblWindcur.Location = new System.Drawing.Point(110, 50);
            this.lblWindcur.Name = "lblWindcur";
            this.lblWindcur.Size = new System.Drawing.Size(165, 15);
            this.lblWindcur.TabIndex = 5;
            this.lblWindcur.Text = "";
            // label55
            this.label55.Location = new System.Drawing.Point(6, 66);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(100, 15);
            this.label55.TabIndex = 6;
            this.label55.Text = "Distance :";
            // lblDistcur
            this.lblDistcur.Location = new System.Drawing.Point(110, 66);
            this.lblDistcur.Name = "lblDistcur";
            this.lblDistcur.Size = new System.Drawing.Size(165, 15);
            this.lblDistcur.TabIndex = 7;
            this.lblDistcur.Text = "";
            this.lblDistcur.Click += new System.EventHandler(this.lblDistcur_Click);
            // groupBox1
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.lblflap);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.lblThrust);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.lblTakeoff2);
            this.groupBox1.Controls.Add(this.lblStartroll);
            this.groupBox1.Controls.Add(this.label37);
            this.groupBox1.Controls.Add(this.lblWindrunway);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.lblAt);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.lblApon);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.lblFlapup);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.lblGearup);
            this.groupBox1.Controls.Add(this.label69);
            this.groupBox1.Controls.Add(this.lblTaxiout);
            this.groupBox1.Controls.Add(this.label84);
            this.groupBox1.Controls.Add(this.lblTakeoffroll);
            this.groupBox1.Controls.Add(this.label86);
            this.groupBox1.Controls.Add(this.lblTakeoffW);
            this.groupBox1.Controls.Add(this.lblCrsdepart);
            this.groupBox1.Controls.Add(this.lbl100);
            this.groupBox1.Controls.Add(this.lblThrustPr);
            this.groupBox1.Controls.Add(this.lbl101);
            this.groupBox1.Controls.Add(this.label96);
            this.groupBox1.Controls.Add(this.lblEngineStart);
            this.groupBox1.Controls.Add(this.lblGateDep);
            this.groupBox1.Controls.Add(this.label100);
            this.groupBox1.Controls.Add(this.lblDevTakeOff);
            this.groupBox1.Controls.Add(this.lblPrecipTaxiOut);
            this.groupBox1.Controls.Add(this.lblWeather);
            this.groupBox1.Location = new System.Drawing.Point(5, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(635, 250);
            this.groupBox1.TabIndex = 57;
            this.groupBox1.Text = "Departure";
            // groupBox6
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.lblAlt500);
            this.groupBox6.Controls.Add(this.lblAlt300);
            this.groupBox6.Controls.Add(this.lblAlt100);
            this.groupBox6.Controls.Add(this.lblAlt50);
            this.groupBox6.Controls.Add(this.lblTouch);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.lbl_Idle);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.lpl100pitch);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.lblwind50);
            this.groupBox6.Controls.Add(this.lblwind100);
            this.groupBox6.Controls.Add(this.lblwind300);
            this.groupBox6.Controls.Add(this.lblwind500);
            this.groupBox6.Controls.Add(this.lblwindtd);
            this.groupBox6.Controls.Add(this.label39);
            this.groupBox6.Controls.Add(this.label52);
            this.groupBox6.Controls.Add(this.lblFlapsA);
            this.groupBox6.Controls.Add(this.lblDist50);
            this.groupBox6.Controls.Add(this.lblDist100);
            this.groupBox6.Controls.Add(this.lblDist300);
            this.groupBox6.Controls.Add(this.lblDist500);
            this.groupBox6.Controls.Add(this.lblDistIdle);
            this.groupBox6.Controls.Add(this.lblwindidle);
            this.groupBox6.Controls.Add(this.lblHdgls);
            this.groupBox6.Controls.Add(this.lblHdgidle);
            this.groupBox6.Controls.Add(this.label93);
            this.groupBox6.Controls.Add(this.lblHdg500);
            this.groupBox6.Controls.Add(this.lblHdg300);
            this.groupBox6.Controls.Add(this.lblHdg50);
            this.groupBox6.Controls.Add(this.lblHdg100);
            this.groupBox6.Controls.Add(this.lblCrsls);
            this.groupBox6.Controls.Add(this.lblCrsidle);
            this.groupBox6.Controls.Add(this.lblCrs500);
            this.groupBox6.Controls.Add(this.lblCrs300);
            this.groupBox6.Controls.Add(this.lblCrs50);
            this.groupBox6.Controls.Add(this.lblCrs100);
            this.groupBox6.Controls.Add(this.lbllandingpitch);
            this.groupBox6.Controls.Add(this.lblidlepitch);
            this.groupBox6.Controls.Add(this.label47);
            this.groupBox6.Controls.Add(this.lbl500pitch);
            this.groupBox6.Controls.Add(this.lbl300pitch);
            this.groupBox6.Controls.Add(this.lbl50pitch);
            this.groupBox6.Controls.Add(this.lbl100pitch);
            this.groupBox6.Controls.Add(this.lblGlideslope);
            this.groupBox6.Controls.Add(this.lblilsAlive);
            this.groupBox6.Controls.Add(this.lblApproaches);
            this.groupBox6.Location = new System.Drawing.Point(645, 288);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(635, 200);
            this.groupBox6.TabIndex = 60;
            this.groupBox6.Text = "Landing";
            // label60
            this.label60.Location = new System.Drawing.Point(6, 66);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(130, 15);
            this.label60.TabIndex = 0;
            this.label60.Text = "Climb Duration :";
            // label64
            this.label64.Location = new System.Drawing.Point(6, 82);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(130, 15);
            this.label64.TabIndex = 1;
            this.label64.Text = "Cruise Duration :";
            // label44
            this.label44.Location = new System.Drawing.Point(6, 66);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(130, 15);
            this.label44.TabIndex = 0;
            this.label44.Text = "TakeOff Flaps :";
            // lblflap
            this.lblflap.Location = new System.Drawing.Point(140, 66);
            this.lblflap.Name = "lblflap";
            this.lblflap.Size = new System.Drawing.Size(200, 15);
            this.lblflap.TabIndex = 1;
            this.lblflap.Text = "";
            // label67
            this.label67.Location = new System.Drawing.Point(6, 178);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(130, 15);
            this.label67.TabIndex = 2;
            this.label67.Text = "Descent Start at :";
            // lblDescentstart
            this.lblDescentstart.Location = new System.Drawing.Point(140, 178);
            this.lblDescentstart.Name = "lblDescentstart";
            this.lblDescentstart.Size = new System.Drawing.Size(300, 15);
            this.lblDescentstart.TabIndex = 3;
            this.lblDescentstart.Text = "";
            // lbl50
            this.lbl50.Location = new System.Drawing.Point(6, 162);
            this.lbl50.Name = "lbl50";
            this.lbl50.Size = new System.Drawing.Size(130, 15);
            this.lbl50.TabIndex = 4;
            this.lbl50.Text = "Cruise Reached at :";
            // lblCruisereached
            this.lblCruisereached.Location = new System.Drawing.Point(140, 162);
            this.lblCruisereached.Name = "lblCruisereached";
            this.lblCruisereached.Size = new System.Drawing.Size(300, 15);
            this.lblCruisereached.TabIndex = 5;
            this.lblCruisereached.Text = "";
            // label36
            this.label36.Location = new System.Drawing.Point(6, 82);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(130, 15);
            this.label36.TabIndex = 2;
            this.label36.Text = "TakeOff Thrust :";
            // lblThrust
            this.lblThrust.Location = new System.Drawing.Point(140, 82);
            this.lblThrust.Name = "lblThrust";
            this.lblThrust.Size = new System.Drawing.Size(150, 15);
            this.lblThrust.TabIndex = 3;
            this.lblThrust.Text = "";
            // label19
            this.label19.Location = new System.Drawing.Point(6, 98);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(130, 15);
            this.label19.TabIndex = 4;
            this.label19.Text = "Start Roll at :";
            // label24
            this.label24.Location = new System.Drawing.Point(6, 114);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(130, 15);
            this.label24.TabIndex = 5;
            this.label24.Text = "TakeOff at :";
            // lblTakeoff2
            this.lblTakeoff2.Location = new System.Drawing.Point(140, 114);
            this.lblTakeoff2.Name = "lblTakeoff2";
            this.lblTakeoff2.Size = new System.Drawing.Size(300, 15);
            this.lblTakeoff2.TabIndex = 6;
            this.lblTakeoff2.Text = "";
            // lblStartroll
            this.lblStartroll.Location = new System.Drawing.Point(140, 98);
            this.lblStartroll.Name = "lblStartroll";
            this.lblStartroll.Size = new System.Drawing.Size(150, 15);
            this.lblStartroll.TabIndex = 7;
            this.lblStartroll.Text = "";
            // label32
            this.label32.Location = new System.Drawing.Point(6, 194);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(130, 15);
            this.label32.TabIndex = 6;
            this.label32.Text = "Leveling at :";
            // lblLevel
            this.lblLevel.Location = new System.Drawing.Point(140, 194);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(150, 15);
            this.lblLevel.TabIndex = 7;
            this.lblLevel.Text = "";
            // groupBox7
            this.groupBox7.Controls.Add(this.label9);
            this.groupBox7.Controls.Add(this.label8);
            this.groupBox7.Controls.Add(this.label10);
            this.groupBox7.Controls.Add(this.label11);
            this.groupBox7.Controls.Add(this.label15);
            this.groupBox7.Controls.Add(this.lblBouncing);
            this.groupBox7.Controls.Add(this.lblGforceTDR);
            this.groupBox7.Controls.Add(this.lblReverser);
            this.groupBox7.Controls.Add(this.lblSpoilers);
            this.groupBox7.Controls.Add(this.lblManualBrakes);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.lblFlaps);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.lblCancelRevers);
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.Controls.Add(this.lblSpoilersArmed);
            this.groupBox7.Controls.Add(this.label7);
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Controls.Add(this.label13);
            this.groupBox7.Controls.Add(this.lblVerticalTouch);
            this.groupBox7.Controls.Add(this.lblPitch);
            this.groupBox7.Controls.Add(this.lblBank);
            this.groupBox7.Controls.Add(this.label70);
            this.groupBox7.Controls.Add(this.lblFlapsup);
            this.groupBox7.Controls.Add(this.lblSpoilersin);
            this.groupBox7.Controls.Add(this.label82);
            this.groupBox7.Controls.Add(this.label71);
            this.groupBox7.Controls.Add(this.label85);
            this.groupBox7.Controls.Add(this.lblLandingroll);
            this.groupBox7.Controls.Add(this.label87);
            this.groupBox7.Controls.Add(this.lblTotalwarrivel);
            this.groupBox7.Controls.Add(this.lblTaxiin);
            this.groupBox7.Controls.Add(this.lblWheel);
            this.groupBox7.Controls.Add(this.lblNoseTD);
            this.groupBox7.Controls.Add(this.lblBounceDist);
            this.groupBox7.Controls.Add(this.label97);
            this.groupBox7.Controls.Add(this.lblEngine1Shut);
            this.groupBox7.Controls.Add(this.lblGateDes);
            this.groupBox7.Controls.Add(this.label99);
            this.groupBox7.Location = new System.Drawing.Point(5, 511);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(635, 282);
            this.groupBox7.TabIndex = 61;
            this.groupBox7.Text = "On The Runway";
            // label33
            this.label33.Location = new System.Drawing.Point(6, 34);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(130, 15);
            this.label33.TabIndex = 8;
            this.label33.Text = "Wind at Cruise :";
            // lblWindcruise
            this.lblWindcruise.Location = new System.Drawing.Point(140, 34);
            this.lblWindcruise.Name = "lblWindcruise";
            this.lblWindcruise.Size = new System.Drawing.Size(300, 15);
            this.lblWindcruise.TabIndex = 9;
            this.lblWindcruise.Text = "";
            // label37
            this.label37.Location = new System.Drawing.Point(6, 50);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(130, 15);
            this.label37.TabIndex = 8;
            this.label37.Text = "Wind at Runway :";
            // lblWindrunway
            this.lblWindrunway.Location = new System.Drawing.Point(140, 50);
            this.lblWindrunway.Name = "lblWindrunway";
            this.lblWindrunway.Size = new System.Drawing.Size(300, 15);
            this.lblWindrunway.TabIndex = 9;
            this.lblWindrunway.Text = "";
            // label31
            this.label31.Location = new System.Drawing.Point(6, 210);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(130, 15);
            this.label31.TabIndex = 10;
            this.label31.Text = "AutoThrottle On at :";
            // lblAt
            this.lblAt.Location = new System.Drawing.Point(140, 210);
            this.lblAt.Name = "lblAt";
            this.lblAt.Size = new System.Drawing.Size(300, 15);
            this.lblAt.TabIndex = 11;
            this.lblAt.Text = "";
            // label22
            this.label22.Location = new System.Drawing.Point(6, 194);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(130, 15);
            this.label22.TabIndex = 12;
            this.label22.Text = "AutoPilot On at :";
            // lblApon
            this.lblApon.Location = new System.Drawing.Point(140, 194);
            this.lblApon.Name = "lblApon";
            this.lblApon.Size = new System.Drawing.Size(300, 15);
            this.lblApon.TabIndex = 13;
            this.lblApon.Text = "";
            // label21
            this.label21.Location = new System.Drawing.Point(6, 178);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(130, 15);
            this.label21.TabIndex = 14;
            this.label21.Text = "Flaps Up at :";
            // lblFlapup
            this.lblFlapup.Location = new System.Drawing.Point(140, 178);
            this.lblFlapup.Name = "lblFlapup";
            this.lblFlapup.Size = new System.Drawing.Size(300, 15);
            this.lblFlapup.TabIndex = 15;
            this.lblFlapup.Text = "";
            // label26
            this.label26.Location = new System.Drawing.Point(6, 162);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(130, 15);
            this.label26.TabIndex = 16;
            this.label26.Text = "Gear Up at :";
            // lblGearup
            this.lblGearup.Location = new System.Drawing.Point(140, 162);
            this.lblGearup.Name = "lblGearup";
            this.lblGearup.Size = new System.Drawing.Size(300, 15);
            this.lblGearup.TabIndex = 17;
            this.lblGearup.Text = "";
            // label40
            this.label40.Location = new System.Drawing.Point(6, 98);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(130, 15);
            this.label40.TabIndex = 10;
            this.label40.Text = "Descent Duration :";
            // lblLevelDistance
            this.lblLevelDistance.Location = new System.Drawing.Point(295, 194);
            this.lblLevelDistance.Name = "lblLevelDistance";
            this.lblLevelDistance.Size = new System.Drawing.Size(150, 15);
            this.lblLevelDistance.TabIndex = 11;
            this.lblLevelDistance.Text = "";
            // groupBox8
            this.groupBox8.Controls.Add(this.label78);
            this.groupBox8.Controls.Add(this.lblFueltotal);
            this.groupBox8.Controls.Add(this.label65);
            this.groupBox8.Controls.Add(this.label68);
            this.groupBox8.Controls.Add(this.lblFuelclimb);
            this.groupBox8.Controls.Add(this.lblFueltaxout);
            this.groupBox8.Controls.Add(this.lblFuelcruise);
            this.groupBox8.Controls.Add(this.label73);
            this.groupBox8.Controls.Add(this.label74);
            this.groupBox8.Controls.Add(this.lblFueldescent);
            this.groupBox8.Controls.Add(this.lblFueltaxin);
            this.groupBox8.Controls.Add(this.label77);
            this.groupBox8.Controls.Add(this.lblTotalDur);
            this.groupBox8.Controls.Add(this.lblClimbDur);
            this.groupBox8.Controls.Add(this.lblTaxioutDur);
            this.groupBox8.Controls.Add(this.lblCruisedurminuts);
            this.groupBox8.Controls.Add(this.lblDescentDur);
            this.groupBox8.Controls.Add(this.lblTaxiinDur);
            this.groupBox8.Controls.Add(this.lblRemainT);
            this.groupBox8.Controls.Add(this.label91);
            this.groupBox8.Controls.Add(this.lblRemainF);
            this.groupBox8.Controls.Add(this.lblCldist);
            this.groupBox8.Controls.Add(this.lblCrdist);
            this.groupBox8.Controls.Add(this.lblDedist);
            this.groupBox8.Controls.Add(this.lblTaxiInDist);
            this.groupBox8.Controls.Add(this.lblTaxioutDist);
            this.groupBox8.Controls.Add(this.lblRemainDist);
            this.groupBox8.Controls.Add(this.lblTotalDist);
            this.groupBox8.Controls.Add(this.rbKilo);
            this.groupBox8.Controls.Add(this.rbLbs);
            this.groupBox8.Controls.Add(this.rbGal);
            this.groupBox8.Location = new System.Drawing.Point(5, 798);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(635, 138);
            this.groupBox8.TabIndex = 63;
            this.groupBox8.Text = "Fuel Consumption";
            // lblBankspeed
            this.lblBankspeed.Location = new System.Drawing.Point(205, 18);
            this.lblBankspeed.Name = "lblBankspeed";
            this.lblBankspeed.Size = new System.Drawing.Size(300, 15);
            this.lblBankspeed.TabIndex = 0;
            this.lblBankspeed.Text = "";
            // lblPitchmin
            this.lblPitchmin.Location = new System.Drawing.Point(140, 34);
            this.lblPitchmin.Name = "lblPitchmin";
            this.lblPitchmin.Size = new System.Drawing.Size(60, 15);
            this.lblPitchmin.TabIndex = 1;
            this.lblPitchmin.Text = "";
            // label61
            this.label61.Location = new System.Drawing.Point(6, 82);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(130, 15);
            this.label61.TabIndex = 2;
            this.label61.Text = "Maximum G-Force :";
            // label66
            this.label66.Location = new System.Drawing.Point(6, 18);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(130, 15);
            this.label66.TabIndex = 3;
            this.label66.Text = "Maximum Bank :";
            // label43
            this.label43.Location = new System.Drawing.Point(6, 50);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(130, 15);
            this.label43.TabIndex = 4;
            this.label43.Text = "Maximum Pitch :";
            // lblLandingAttempt
            this.lblLandingAttempt.Location = new System.Drawing.Point(140, 178);
            this.lblLandingAttempt.Name = "lblLandingAttempt";
            this.lblLandingAttempt.Size = new System.Drawing.Size(100, 15);
            this.lblLandingAttempt.TabIndex = 5;
            this.lblLandingAttempt.Text = "";
            // lblPitchmax
            this.lblPitchmax.Location = new System.Drawing.Point(140, 50);
            this.lblPitchmax.Name = "lblPitchmax";
            this.lblPitchmax.Size = new System.Drawing.Size(60, 15);
            this.lblPitchmax.TabIndex = 6;
            this.lblPitchmax.Text = "";
            // lblGforce
            this.lblGforce.Location = new System.Drawing.Point(140, 82);
            this.lblGforce.Name = "lblGforce";
            this.lblGforce.Size = new System.Drawing.Size(400, 15);
            this.lblGforce.TabIndex = 7;
            this.lblGforce.Text = "";
            // lblBankmax
            this.lblBankmax.Location = new System.Drawing.Point(140, 18);
            this.lblBankmax.Name = "lblBankmax";
            this.lblBankmax.Size = new System.Drawing.Size(60, 15);
            this.lblBankmax.TabIndex = 8;
            this.lblBankmax.Text = "";
            // lblAOA
            this.lblAOA.Location = new System.Drawing.Point(140, 66);
            this.lblAOA.Name = "lblAOA";
            this.lblAOA.Size = new System.Drawing.Size(400, 15);
            this.lblAOA.TabIndex = 9;
            this.lblAOA.Text = "";
            // lblGforceMin
            this.lblGforceMin.Location = new System.Drawing.Point(140, 114);
            this.lblGforceMin.Name = "lblGforceMin";
            this.lblGforceMin.Size = new System.Drawing.Size(400, 15);
            this.lblGforceMin.TabIndex = 10;
            this.lblGforceMin.Text = "";
            // label38
            this.label38.Location = new System.Drawing.Point(6, 66);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(130, 15);
            this.label38.TabIndex = 11;
            this.label38.Text = "Maximum AOA :";
            // label42
            this.label42.Location = new System.Drawing.Point(6, 162);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(130, 15);
            this.label42.TabIndex = 12;
            this.label42.Text = "Stall at :";
            // lblOverspeed
            this.lblOverspeed.Location = new System.Drawing.Point(140, 146);
            this.lblOverspeed.Name = "lblOverspeed";
            this.lblOverspeed.Size = new System.Drawing.Size(400, 15);
            this.lblOverspeed.TabIndex = 13;
            this.lblOverspeed.Text = "";
            this.lblOverspeed.Click += new System.EventHandler(this.lblOverspeed_Click);
            // lblStall
            this.lblStall.Location = new System.Drawing.Point(140, 162);
            this.lblStall.Name = "lblStall";
            this.lblStall.Size = new System.Drawing.Size(400, 15);
            this.lblStall.TabIndex = 14;
            this.lblStall.Text = "";
            this.lblStall.Click += new System.EventHandler(this.lblStall_Click);
            // label57
            this.label57.Location = new System.Drawing.Point(6, 34);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(130, 15);
            this.label57.TabIndex = 15;
            this.label57.Text = "Minimum Pitch :";
            // label62
            this.label62.Location = new System.Drawing.Point(6, 178);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(130, 15);
            this.label62.TabIndex = 16;
            this.label62.Text = "Landing Attempts :";
            // label59
            this.label59.Location = new System.Drawing.Point(6, 146);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(130, 15);
            this.label59.TabIndex = 17;
            this.label59.Text = "Overspeed at :";
            // label54
            this.label54.Location = new System.Drawing.Point(6, 98);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(130, 15);
            this.label54.TabIndex = 22;
            this.label54.Text = "AutoThrottle Off at :";
            // lblAthrottle
            this.lblAthrottle.Location = new System.Drawing.Point(140, 98);
            this.lblAthrottle.Name = "lblAthrottle";
            this.lblAthrottle.Size = new System.Drawing.Size(200, 15);
            this.lblAthrottle.TabIndex = 23;
            this.lblAthrottle.Text = "";
            // lblf2
            this.lblf2.Location = new System.Drawing.Point(6, 34);
            this.lblf2.Name = "lblf2";
            this.lblf2.Size = new System.Drawing.Size(130, 15);
            this.lblf2.TabIndex = 24;
            this.lblf2.Text = "Flaps 2 at :";
            // lblf4
            this.lblf4.Location = new System.Drawing.Point(6, 66);
            this.lblf4.Name = "lblf4";
            this.lblf4.Size = new System.Drawing.Size(130, 15);
            this.lblf4.TabIndex = 25;
            this.lblf4.Text = "Flaps 4 at :";
            // label53
            this.label53.Location = new System.Drawing.Point(6, 82);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(130, 15);
            this.label53.TabIndex = 26;
            this.label53.Text = "AutoPilot Off at :";
            // lblFlap4
            this.lblFlap4.Location = new System.Drawing.Point(140, 66);
            this.lblFlap4.Name = "lblFlap4";
            this.lblFlap4.Size = new System.Drawing.Size(200, 15);
            this.lblFlap4.TabIndex = 27;
            this.lblFlap4.Text = "-";
            // lblAp
            this.lblAp.Location = new System.Drawing.Point(140, 82);
            this.lblAp.Name = "lblAp";
            this.lblAp.Size = new System.Drawing.Size(200, 15);
            this.lblAp.TabIndex = 28;
            this.lblAp.Text = "";
            // lblf1
            this.lblf1.Location = new System.Drawing.Point(6, 18);
            this.lblf1.Name = "lblf1";
            this.lblf1.Size = new System.Drawing.Size(130, 15);
            this.lblf1.TabIndex = 29;
            this.lblf1.Text = "Flaps 1 at :";
            // lblf3
            this.lblf3.Location = new System.Drawing.Point(6, 50);
            this.lblf3.Name = "lblf3";
            this.lblf3.Size = new System.Drawing.Size(130, 15);
            this.lblf3.TabIndex = 30;
            this.lblf3.Text = "Flaps 3 at :";
            // lblFlap1
            this.lblFlap1.Location = new System.Drawing.Point(140, 18);
            this.lblFlap1.Name = "lblFlap1";
            this.lblFlap1.Size = new System.Drawing.Size(200, 15);
            this.lblFlap1.TabIndex = 31;
            this.lblFlap1.Text = "-";
            // lblFlap2
            this.lblFlap2.Location = new System.Drawing.Point(140, 34);
            this.lblFlap2.Name = "lblFlap2";
            this.lblFlap2.Size = new System.Drawing.Size(200, 15);
            this.lblFlap2.TabIndex = 32;
            this.lblFlap2.Text = "-";
            // lblFlap3
            this.lblFlap3.Location = new System.Drawing.Point(140, 50);
            this.lblFlap3.Name = "lblFlap3";
            this.lblFlap3.Size = new System.Drawing.Size(200, 15);
            this.lblFlap3.TabIndex = 33;
            this.lblFlap3.Text = "-";
            // groupBox9
            this.groupBox9.Controls.Add(this.label58);
            this.groupBox9.Controls.Add(this.lblSpeedcur);
            this.groupBox9.Controls.Add(this.label56);
            this.groupBox9.Controls.Add(this.lblAltcur);
            this.groupBox9.Controls.Add(this.label46);
            this.groupBox9.Controls.Add(this.lblWindcur);
            this.groupBox9.Controls.Add(this.label55);
            this.groupBox9.Controls.Add(this.lblDistcur);
            this.groupBox9.Controls.Add(this.label80);
            this.groupBox9.Controls.Add(this.lblTimefs);
            this.groupBox9.Controls.Add(this.label81);
            this.groupBox9.Controls.Add(this.lblVScurrent);
            this.groupBox9.Controls.Add(this.label95);
            this.groupBox9.Controls.Add(this.lblTemp);
            this.groupBox9.Location = new System.Drawing.Point(965, 798);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(315, 138);
            this.groupBox9.TabIndex = 65;
            this.groupBox9.Text = "Current";
            // label78
            this.label78.Location = new System.Drawing.Point(6, 98);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(130, 15);
            this.label78.TabIndex = 0;
            this.label78.Text = "Total :";
            // lblFueltotal
            this.lblFueltotal.Location = new System.Drawing.Point(140, 98);
            this.lblFueltotal.Name = "lblFueltotal";
            this.lblFueltotal.Size = new System.Drawing.Size(110, 15);
            this.lblFueltotal.TabIndex = 1;
            this.lblFueltotal.Text = "";
            // label65
            this.label65.Location = new System.Drawing.Point(6, 50);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(130, 15);
            this.label65.TabIndex = 2;
            this.label65.Text = "Cruise :";
            // label68
            this.label68.Location = new System.Drawing.Point(6, 18);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(130, 15);
            this.label68.TabIndex = 3;
            this.label68.Text = "Taxi Out :";
            // lblFuelclimb
            this.lblFuelclimb.Location = new System.Drawing.Point(140, 34);
            this.lblFuelclimb.Name = "lblFuelclimb";
            this.lblFuelclimb.Size = new System.Drawing.Size(110, 15);
            this.lblFuelclimb.TabIndex = 4;
            this.lblFuelclimb.Text = "";
            // lblFueltaxout
            this.lblFueltaxout.Location = new System.Drawing.Point(140, 18);
            this.lblFueltaxout.Name = "lblFueltaxout";
            this.lblFueltaxout.Size = new System.Drawing.Size(110, 15);
            this.lblFueltaxout.TabIndex = 5;
            this.lblFueltaxout.Text = "";
            // lblFuelcruise
            this.lblFuelcruise.Location = new System.Drawing.Point(140, 50);
            this.lblFuelcruise.Name = "lblFuelcruise";
            this.lblFuelcruise.Size = new System.Drawing.Size(110, 15);
            this.lblFuelcruise.TabIndex = 6;
            this.lblFuelcruise.Text = "";
            // label73
            this.label73.Location = new System.Drawing.Point(6, 34);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(130, 15);
            this.label73.TabIndex = 7;
            this.label73.Text = "Climb :";
            // label74
            this.label74.Location = new System.Drawing.Point(6, 82);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(130, 15);
            this.label74.TabIndex = 8;
            this.label74.Text = "Taxi In :";
            // lblFueldescent
            this.lblFueldescent.Location = new System.Drawing.Point(140, 66);
            this.lblFueldescent.Name = "lblFueldescent";
            this.lblFueldescent.Size = new System.Drawing.Size(110, 15);
            this.lblFueldescent.TabIndex = 9;
            this.lblFueldescent.Text = "";
            // lblFueltaxin
            this.lblFueltaxin.Location = new System.Drawing.Point(140, 82);
            this.lblFueltaxin.Name = "lblFueltaxin";
            this.lblFueltaxin.Size = new System.Drawing.Size(110, 15);
            this.lblFueltaxin.TabIndex = 10;
            this.lblFueltaxin.Text = "";
            // label77
            this.label77.Location = new System.Drawing.Point(6, 66);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(130, 15);
            this.label77.TabIndex = 11;
            this.label77.Text = "Descent :";
            // label80
            this.label80.Location = new System.Drawing.Point(6, 98);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(100, 15);
            this.label80.TabIndex = 8;
            this.label80.Text = "FS Time :";
            // lblTimefs
            this.lblTimefs.Location = new System.Drawing.Point(110, 98);
            this.lblTimefs.Name = "lblTimefs";
            this.lblTimefs.Size = new System.Drawing.Size(165, 15);
            this.lblTimefs.TabIndex = 9;
            this.lblTimefs.Text = "";
            // label69
            this.label69.Location = new System.Drawing.Point(6, 34);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(130, 15);
            this.label69.TabIndex = 18;
            this.label69.Text = "Taxi Out at :";
            // lblTaxiout
            this.lblTaxiout.Location = new System.Drawing.Point(140, 34);
            this.lblTaxiout.Name = "lblTaxiout";
            this.lblTaxiout.Size = new System.Drawing.Size(150, 15);
            this.lblTaxiout.TabIndex = 19;
            this.lblTaxiout.Text = "";
            // lblTotalDur
            this.lblTotalDur.Location = new System.Drawing.Point(255, 98);
            this.lblTotalDur.Name = "lblTotalDur";
            this.lblTotalDur.Size = new System.Drawing.Size(90, 15);
            this.lblTotalDur.TabIndex = 12;
            this.lblTotalDur.Text = "";
            // lblClimbDur
            this.lblClimbDur.Location = new System.Drawing.Point(255, 34);
            this.lblClimbDur.Name = "lblClimbDur";
            this.lblClimbDur.Size = new System.Drawing.Size(90, 15);
            this.lblClimbDur.TabIndex = 13;
            this.lblClimbDur.Text = "";
            // lblTaxioutDur
            this.lblTaxioutDur.Location = new System.Drawing.Point(255, 18);
            this.lblTaxioutDur.Name = "lblTaxioutDur";
            this.lblTaxioutDur.Size = new System.Drawing.Size(90, 15);
            this.lblTaxioutDur.TabIndex = 14;
            this.lblTaxioutDur.Text = "";
            // lblCruisedurminuts
            this.lblCruisedurminuts.Location = new System.Drawing.Point(255, 50);
            this.lblCruisedurminuts.Name = "lblCruisedurminuts";
            this.lblCruisedurminuts.Size = new System.Drawing.Size(90, 15);
            this.lblCruisedurminuts.TabIndex = 15;
            this.lblCruisedurminuts.Text = "";
            // lblDescentDur
            this.lblDescentDur.Location = new System.Drawing.Point(255, 66);
            this.lblDescentDur.Name = "lblDescentDur";
            this.lblDescentDur.Size = new System.Drawing.Size(90, 15);
            this.lblDescentDur.TabIndex = 16;
            this.lblDescentDur.Text = "";
            // lblTaxiinDur
            this.lblTaxiinDur.Location = new System.Drawing.Point(255, 82);
            this.lblTaxiinDur.Name = "lblTaxiinDur";
            this.lblTaxiinDur.Size = new System.Drawing.Size(90, 15);
            this.lblTaxiinDur.TabIndex = 17;
            this.lblTaxiinDur.Text = "";
            // lblCruisedur
            this.lblCruisedur.Location = new System.Drawing.Point(140, 82);
            this.lblCruisedur.Name = "lblCruisedur";
            this.lblCruisedur.Size = new System.Drawing.Size(200, 15);
            this.lblCruisedur.TabIndex = 12;
            this.lblCruisedur.Text = "";
            // lblDD
            this.lblDD.Location = new System.Drawing.Point(140, 98);
            this.lblDD.Name = "lblDD";
            this.lblDD.Size = new System.Drawing.Size(200, 15);
            this.lblDD.TabIndex = 13;
            this.lblDD.Text = "";
            // lblCD
            this.lblCD.Location = new System.Drawing.Point(140, 66);
            this.lblCD.Name = "lblCD";
            this.lblCD.Size = new System.Drawing.Size(200, 15);
            this.lblCD.TabIndex = 14;
            this.lblCD.Text = "";
            // lblForcemin
            this.lblForcemin.Location = new System.Drawing.Point(140, 130);
            this.lblForcemin.Name = "lblForcemin";
            this.lblForcemin.Size = new System.Drawing.Size(480, 15);
            this.lblForcemin.TabIndex = 18;
            this.lblForcemin.Text = "";
            // label72
            this.label72.Location = new System.Drawing.Point(6, 114);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(130, 15);
            this.label72.TabIndex = 19;
            this.label72.Text = "Minimum G-Force :";
            // lblForcemax
            this.lblForcemax.Location = new System.Drawing.Point(140, 98);
            this.lblForcemax.Name = "lblForcemax";
            this.lblForcemax.Size = new System.Drawing.Size(480, 15);
            this.lblForcemax.TabIndex = 20;
            this.lblForcemax.Text = "";
            // label63
            this.label63.Location = new System.Drawing.Point(6, 98);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(130, 15);
            this.label63.TabIndex = 9;
            this.label63.Text = "Flight Duration :";
            // lblArrivel
            this.lblArrivel.Location = new System.Drawing.Point(140, 66);
            this.lblArrivel.Name = "lblArrivel";
            this.lblArrivel.Size = new System.Drawing.Size(165, 15);
            this.lblArrivel.TabIndex = 10;
            this.lblArrivel.Text = "";
            // label75
            this.label75.Location = new System.Drawing.Point(345, 34);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(100, 15);
            this.label75.TabIndex = 21;
            this.label75.Text = "Maximum VS :";
            // label76
            this.label76.Location = new System.Drawing.Point(345, 50);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(100, 15);
            this.label76.TabIndex = 22;
            this.label76.Text = "Minimum VS :";
            // label70
            this.label70.Location = new System.Drawing.Point(6, 226);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(130, 15);
            this.label70.TabIndex = 22;
            this.label70.Text = "Spoilers Retracted :";
            // lblFlapsup
            this.lblFlapsup.Location = new System.Drawing.Point(140, 210);
            this.lblFlapsup.Name = "lblFlapsup";
            this.lblFlapsup.Size = new System.Drawing.Size(300, 15);
            this.lblFlapsup.TabIndex = 23;
            this.lblFlapsup.Text = "";
            // lblSpoilersin
            this.lblSpoilersin.Location = new System.Drawing.Point(140, 226);
            this.lblSpoilersin.Name = "lblSpoilersin";
            this.lblSpoilersin.Size = new System.Drawing.Size(300, 15);
            this.lblSpoilersin.TabIndex = 24;
            this.lblSpoilersin.Text = "";
            // label82
            this.label82.Location = new System.Drawing.Point(6, 210);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(130, 15);
            this.label82.TabIndex = 25;
            this.label82.Text = "Flaps Retracted :";
            // lblVerticalmin
            this.lblVerticalmin.Location = new System.Drawing.Point(450, 50);
            this.lblVerticalmin.Name = "lblVerticalmin";
            this.lblVerticalmin.Size = new System.Drawing.Size(150, 15);
            this.lblVerticalmin.TabIndex = 23;
            this.lblVerticalmin.Text = "";
            // lblVerticalmax
            this.lblVerticalmax.Location = new System.Drawing.Point(450, 34);
            this.lblVerticalmax.Name = "lblVerticalmax";
            this.lblVerticalmax.Size = new System.Drawing.Size(150, 15);
            this.lblVerticalmax.TabIndex = 24;
            this.lblVerticalmax.Text = "";
            // label29
            this.label29.Location = new System.Drawing.Point(6, 18);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(130, 15);
            this.label29.TabIndex = 11;
            this.label29.Text = "Departure :";
            // lblFlapsA
            this.lblFlapsA.Location = new System.Drawing.Point(140, 18);
            this.lblFlapsA.Name = "lblFlapsA";
            this.lblFlapsA.Size = new System.Drawing.Size(200, 15);
            this.lblFlapsA.TabIndex = 20;
            this.lblFlapsA.Text = "";
            // label71
            this.label71.Location = new System.Drawing.Point(6, 242);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(130, 15);
            this.label71.TabIndex = 26;
            this.label71.Text = "Taxi In at :";
            // label79
            this.label79.Location = new System.Drawing.Point(6, 130);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(130, 15);
            this.label79.TabIndex = 15;
            this.label79.Text = "Cruise Speed :";
            // lblCruisespeed
            this.lblCruisespeed.Location = new System.Drawing.Point(140, 130);
            this.lblCruisespeed.Name = "lblCruisespeed";
            this.lblCruisespeed.Size = new System.Drawing.Size(300, 15);
            this.lblCruisespeed.TabIndex = 16;
            this.lblCruisespeed.Text = "";
            // label81
            this.label81.Location = new System.Drawing.Point(6, 82);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(100, 15);
            this.label81.TabIndex = 10;
            this.label81.Text = "Vertical Speed :";
            // lblVScurrent
            this.lblVScurrent.Location = new System.Drawing.Point(110, 82);
            this.lblVScurrent.Name = "lblVScurrent";
            this.lblVScurrent.Size = new System.Drawing.Size(165, 15);
            this.lblVScurrent.TabIndex = 11;
            this.lblVScurrent.Text = "";
            // label83
            this.label83.Location = new System.Drawing.Point(6, 18);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(130, 15);
            this.label83.TabIndex = 17;
            this.label83.Text = "Cruise Altitude :";
            // lblCrsAlt
            this.lblCrsAlt.Location = new System.Drawing.Point(140, 18);
            this.lblCrsAlt.Name = "lblCrsAlt";
            this.lblCrsAlt.Size = new System.Drawing.Size(300, 15);
            this.lblCrsAlt.TabIndex = 18;
            this.lblCrsAlt.Text = "";
            // label84
            this.label84.Location = new System.Drawing.Point(6, 146);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(130, 15);
            this.label84.TabIndex = 20;
            this.label84.Text = "TakeOff Roll :";
            // lblTakeoffroll
            this.lblTakeoffroll.Location = new System.Drawing.Point(140, 146);
            this.lblTakeoffroll.Name = "lblTakeoffroll";
            this.lblTakeoffroll.Size = new System.Drawing.Size(200, 15);
            this.lblTakeoffroll.TabIndex = 21;
            this.lblTakeoffroll.Text = "";
            // label85
            this.label85.Location = new System.Drawing.Point(6, 194);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(130, 15);
            this.label85.TabIndex = 27;
            this.label85.Text = "Landing Roll :";
            // lblLandingroll
            this.lblLandingroll.Location = new System.Drawing.Point(140, 194);
            this.lblLandingroll.Name = "lblLandingroll";
            this.lblLandingroll.Size = new System.Drawing.Size(300, 15);
            this.lblLandingroll.TabIndex = 28;
            this.lblLandingroll.Text = "";
            // label86
            this.label86.Location = new System.Drawing.Point(6, 130);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(130, 15);
            this.label86.TabIndex = 22;
            this.label86.Text = "TakeOff Weight :";
            // label87
            this.label87.Location = new System.Drawing.Point(6, 82);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(130, 15);
            this.label87.TabIndex = 29;
            this.label87.Text = "Landing Weight :";
            // lblTakeoffW
            this.lblTakeoffW.Location = new System.Drawing.Point(140, 130);
            this.lblTakeoffW.Name = "lblTakeoffW";
            this.lblTakeoffW.Size = new System.Drawing.Size(300, 15);
            this.lblTakeoffW.TabIndex = 23;
            this.lblTakeoffW.Text = "";
            // lblTotalwarrivel
            this.lblTotalwarrivel.Location = new System.Drawing.Point(140, 82);
            this.lblTotalwarrivel.Name = "lblTotalwarrivel";
            this.lblTotalwarrivel.Size = new System.Drawing.Size(300, 15);
            this.lblTotalwarrivel.TabIndex = 30;
            this.lblTotalwarrivel.Text = "";
            // hide
            this.hide.Location = new System.Drawing.Point(979, 1329);
            this.hide.Name = "hide";
            this.hide.Size = new System.Drawing.Size(145, 23);
            this.hide.TabIndex = 76;
            this.hide.Text = "Hide";
            // label89
            this.label89.Location = new System.Drawing.Point(6, 146);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(130, 15);
            this.label89.TabIndex = 19;
            this.label89.Text = "Descent Speed :";
            // lblDescentspeed
            this.lblDescentspeed.Location = new System.Drawing.Point(140, 146);
            this.lblDescentspeed.Name = "lblDescentspeed";
            this.lblDescentspeed.Size = new System.Drawing.Size(300, 15);
            this.lblDescentspeed.TabIndex = 20;
            this.lblDescentspeed.Text = "";
            // label88
            this.label88.Location = new System.Drawing.Point(6, 114);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(130, 15);
            this.label88.TabIndex = 21;
            this.label88.Text = "Climb Speed :";
            // lblClimbspeed
            this.lblClimbspeed.Location = new System.Drawing.Point(140, 114);
            this.lblClimbspeed.Name = "lblClimbspeed";
            this.lblClimbspeed.Size = new System.Drawing.Size(300, 15);
            this.lblClimbspeed.TabIndex = 22;
            this.lblClimbspeed.Text = "";
            // button3
            this.button3.Location = new System.Drawing.Point(979, 1404);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(145, 23);
            this.button3.TabIndex = 87;
            this.button3.Text = "button3";
            // lblDist50
            this.lblDist50.Location = new System.Drawing.Point(580, 82);
            this.lblDist50.Name = "lblDist50";
            this.lblDist50.Size = new System.Drawing.Size(50, 15);
            this.lblDist50.TabIndex = 21;
            this.lblDist50.Text = "";
            // lblDist100
            this.lblDist100.Location = new System.Drawing.Point(580, 66);
            this.lblDist100.Name = "lblDist100";
            this.lblDist100.Size = new System.Drawing.Size(50, 15);
            this.lblDist100.TabIndex = 22;
            this.lblDist100.Text = "";
            // lblDist300
            this.lblDist300.Location = new System.Drawing.Point(580, 50);
            this.lblDist300.Name = "lblDist300";
            this.lblDist300.Size = new System.Drawing.Size(50, 15);
            this.lblDist300.TabIndex = 23;
            this.lblDist300.Text = "";
            // lblDist500
            this.lblDist500.Location = new System.Drawing.Point(580, 34);
            this.lblDist500.Name = "lblDist500";
            this.lblDist500.Size = new System.Drawing.Size(50, 15);
            this.lblDist500.TabIndex = 24;
            this.lblDist500.Text = "";
            // lblDistIdle
            this.lblDistIdle.Location = new System.Drawing.Point(580, 98);
            this.lblDistIdle.Name = "lblDistIdle";
            this.lblDistIdle.Size = new System.Drawing.Size(50, 15);
            this.lblDistIdle.TabIndex = 25;
            this.lblDistIdle.Text = "";
            // lblwindidle
            this.lblwindidle.Location = new System.Drawing.Point(500, 98);
            this.lblwindidle.Name = "lblwindidle";
            this.lblwindidle.Size = new System.Drawing.Size(75, 15);
            this.lblwindidle.TabIndex = 26;
            this.lblwindidle.Text = "";
            // lblRemainT
            this.lblRemainT.Location = new System.Drawing.Point(255, 114);
            this.lblRemainT.Name = "lblRemainT";
            this.lblRemainT.Size = new System.Drawing.Size(90, 15);
            this.lblRemainT.TabIndex = 18;
            this.lblRemainT.Text = "";
            // label91
            this.label91.Location = new System.Drawing.Point(6, 114);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(130, 15);
            this.label91.TabIndex = 19;
            this.label91.Text = "Remaining :";
            // lblRemainF
            this.lblRemainF.Location = new System.Drawing.Point(140, 114);
            this.lblRemainF.Name = "lblRemainF";
            this.lblRemainF.Size = new System.Drawing.Size(110, 15);
            this.lblRemainF.TabIndex = 20;
            this.lblRemainF.Text = "";
            // lblHdg1000
            this.lblHdg1000.Location = new System.Drawing.Point(400, 178);
            this.lblHdg1000.Name = "lblHdg1000";
            this.lblHdg1000.Size = new System.Drawing.Size(45, 15);
            this.lblHdg1000.TabIndex = 34;
            this.lblHdg1000.Text = "";
            // label92
            this.label92.Location = new System.Drawing.Point(400, 98);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(95, 15);
            this.label92.TabIndex = 35;
            this.label92.Text = "Hdg / Crs";
            // lblHdggear
            this.lblHdggear.Location = new System.Drawing.Point(400, 114);
            this.lblHdggear.Name = "lblHdggear";
            this.lblHdggear.Size = new System.Drawing.Size(45, 15);
            this.lblHdggear.TabIndex = 36;
            this.lblHdggear.Text = "";
            // lblHdg10000
            this.lblHdg10000.Location = new System.Drawing.Point(400, 130);
            this.lblHdg10000.Name = "lblHdg10000";
            this.lblHdg10000.Size = new System.Drawing.Size(45, 15);
            this.lblHdg10000.TabIndex = 37;
            this.lblHdg10000.Text = "";
            // lblHdg2500
            this.lblHdg2500.Location = new System.Drawing.Point(400, 162);
            this.lblHdg2500.Name = "lblHdg2500";
            this.lblHdg2500.Size = new System.Drawing.Size(45, 15);
            this.lblHdg2500.TabIndex = 38;
            this.lblHdg2500.Text = "";
            // lblHdg5000
            this.lblHdg5000.Location = new System.Drawing.Point(400, 146);
            this.lblHdg5000.Name = "lblHdg5000";
            this.lblHdg5000.Size = new System.Drawing.Size(45, 15);
            this.lblHdg5000.TabIndex = 39;
            this.lblHdg5000.Text = "";
            // lblHdgls
            this.lblHdgls.Location = new System.Drawing.Point(400, 114);
            this.lblHdgls.Name = "lblHdgls";
            this.lblHdgls.Size = new System.Drawing.Size(45, 15);
            this.lblHdgls.TabIndex = 27;
            this.lblHdgls.Text = "";
            // lblHdgidle
            this.lblHdgidle.Location = new System.Drawing.Point(400, 98);
            this.lblHdgidle.Name = "lblHdgidle";
            this.lblHdgidle.Size = new System.Drawing.Size(45, 15);
            this.lblHdgidle.TabIndex = 28;
            this.lblHdgidle.Text = "";
            // label93
            this.label93.Location = new System.Drawing.Point(400, 18);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(95, 15);
            this.label93.TabIndex = 29;
            this.label93.Text = "Hdg / Crs";
            // lblHdg500
            this.lblHdg500.Location = new System.Drawing.Point(400, 34);
            this.lblHdg500.Name = "lblHdg500";
            this.lblHdg500.Size = new System.Drawing.Size(45, 15);
            this.lblHdg500.TabIndex = 30;
            this.lblHdg500.Text = "";
            // lblHdg300
            this.lblHdg300.Location = new System.Drawing.Point(400, 50);
            this.lblHdg300.Name = "lblHdg300";
            this.lblHdg300.Size = new System.Drawing.Size(45, 15);
            this.lblHdg300.TabIndex = 31;
            this.lblHdg300.Text = "";
            // lblHdg50
            this.lblHdg50.Location = new System.Drawing.Point(400, 82);
            this.lblHdg50.Name = "lblHdg50";
            this.lblHdg50.Size = new System.Drawing.Size(45, 15);
            this.lblHdg50.TabIndex = 32;
            this.lblHdg50.Text = "";
            // lblHdg100
            this.lblHdg100.Location = new System.Drawing.Point(400, 66);
            this.lblHdg100.Name = "lblHdg100";
            this.lblHdg100.Size = new System.Drawing.Size(45, 15);
            this.lblHdg100.TabIndex = 33;
            this.lblHdg100.Text = "";
            // lblCrsdepart
            this.lblCrsdepart.Location = new System.Drawing.Point(295, 98);
            this.lblCrsdepart.Name = "lblCrsdepart";
            this.lblCrsdepart.Size = new System.Drawing.Size(45, 15);
            this.lblCrsdepart.TabIndex = 24;
            this.lblCrsdepart.Text = "";
            // lblCrsls
            this.lblCrsls.Location = new System.Drawing.Point(450, 114);
            this.lblCrsls.Name = "lblCrsls";
            this.lblCrsls.Size = new System.Drawing.Size(45, 15);
            this.lblCrsls.TabIndex = 34;
            this.lblCrsls.Text = "";
            // lblCrsidle
            this.lblCrsidle.Location = new System.Drawing.Point(450, 98);
            this.lblCrsidle.Name = "lblCrsidle";
            this.lblCrsidle.Size = new System.Drawing.Size(45, 15);
            this.lblCrsidle.TabIndex = 35;
            this.lblCrsidle.Text = "";
            // lblCrs500
            this.lblCrs500.Location = new System.Drawing.Point(450, 34);
            this.lblCrs500.Name = "lblCrs500";
            this.lblCrs500.Size = new System.Drawing.Size(45, 15);
            this.lblCrs500.TabIndex = 36;
            this.lblCrs500.Text = "";
            // lblCrs300
            this.lblCrs300.Location = new System.Drawing.Point(450, 50);
            this.lblCrs300.Name = "lblCrs300";
            this.lblCrs300.Size = new System.Drawing.Size(45, 15);
            this.lblCrs300.TabIndex = 37;
            this.lblCrs300.Text = "";
            // lblCrs50
            this.lblCrs50.Location = new System.Drawing.Point(450, 82);
            this.lblCrs50.Name = "lblCrs50";
            this.lblCrs50.Size = new System.Drawing.Size(45, 15);
            this.lblCrs50.TabIndex = 38;
            this.lblCrs50.Text = "";
            // lblCrs100
            this.lblCrs100.Location = new System.Drawing.Point(450, 66);
            this.lblCrs100.Name = "lblCrs100";
            this.lblCrs100.Size = new System.Drawing.Size(45, 15);
            this.lblCrs100.TabIndex = 39;
            this.lblCrs100.Text = "";
            // lblCrs1000
            this.lblCrs1000.Location = new System.Drawing.Point(450, 178);
            this.lblCrs1000.Name = "lblCrs1000";
            this.lblCrs1000.Size = new System.Drawing.Size(45, 15);
            this.lblCrs1000.TabIndex = 40;
            this.lblCrs1000.Text = "";
            // lblCrsgear
            this.lblCrsgear.Location = new System.Drawing.Point(450, 114);
            this.lblCrsgear.Name = "lblCrsgear";
            this.lblCrsgear.Size = new System.Drawing.Size(45, 15);
            this.lblCrsgear.TabIndex = 41;
            this.lblCrsgear.Text = "";
            // lblCrs10000
            this.lblCrs10000.Location = new System.Drawing.Point(450, 130);
            this.lblCrs10000.Name = "lblCrs10000";
            this.lblCrs10000.Size = new System.Drawing.Size(45, 15);
            this.lblCrs10000.TabIndex = 42;
            this.lblCrs10000.Text = "";
            // lblCrs2500
            this.lblCrs2500.Location = new System.Drawing.Point(450, 162);
            this.lblCrs2500.Name = "lblCrs2500";
            this.lblCrs2500.Size = new System.Drawing.Size(45, 15);
            this.lblCrs2500.TabIndex = 43;
            this.lblCrs2500.Text = "";
            // lblCrs5000
            this.lblCrs5000.Location = new System.Drawing.Point(450, 146);
            this.lblCrs5000.Name = "lblCrs5000";
            this.lblCrs5000.Size = new System.Drawing.Size(45, 15);
            this.lblCrs5000.TabIndex = 44;
            this.lblCrs5000.Text = "";
            // lblHeadingCourse
            this.lblHeadingCourse.Location = new System.Drawing.Point(140, 50);
            this.lblHeadingCourse.Name = "lblHeadingCourse";
            this.lblHeadingCourse.Size = new System.Drawing.Size(300, 15);
            this.lblHeadingCourse.TabIndex = 23;
            this.lblHeadingCourse.Text = "";
            // label94
            this.label94.Location = new System.Drawing.Point(6, 50);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(130, 15);
            this.label94.TabIndex = 24;
            this.label94.Text = "Heading and Course :";
            // lblf6
            this.lblf6.Location = new System.Drawing.Point(345, 34);
            this.lblf6.Name = "lblf6";
            this.lblf6.Size = new System.Drawing.Size(100, 15);
            this.lblf6.TabIndex = 45;
            this.lblf6.Text = "Flaps 6 at :";
            // lblf8
            this.lblf8.Location = new System.Drawing.Point(345, 66);
            this.lblf8.Name = "lblf8";
            this.lblf8.Size = new System.Drawing.Size(100, 15);
            this.lblf8.TabIndex = 46;
            this.lblf8.Text = "Flaps 8 at :";
            // lblFlap8
            this.lblFlap8.Location = new System.Drawing.Point(450, 66);
            this.lblFlap8.Name = "lblFlap8";
            this.lblFlap8.Size = new System.Drawing.Size(180, 15);
            this.lblFlap8.TabIndex = 47;
            this.lblFlap8.Text = "-";
            // lblf5
            this.lblf5.Location = new System.Drawing.Point(345, 18);
            this.lblf5.Name = "lblf5";
            this.lblf5.Size = new System.Drawing.Size(100, 15);
            this.lblf5.TabIndex = 48;
            this.lblf5.Text = "Flaps 5 at :";
            // lblf7
            this.lblf7.Location = new System.Drawing.Point(345, 50);
            this.lblf7.Name = "lblf7";
            this.lblf7.Size = new System.Drawing.Size(100, 15);
            this.lblf7.TabIndex = 49;
            this.lblf7.Text = "Flaps 7 at :";
            // lblFlap5
            this.lblFlap5.Location = new System.Drawing.Point(450, 18);
            this.lblFlap5.Name = "lblFlap5";
            this.lblFlap5.Size = new System.Drawing.Size(180, 15);
            this.lblFlap5.TabIndex = 50;
            this.lblFlap5.Text = "-";
            // lblFlap6
            this.lblFlap6.Location = new System.Drawing.Point(450, 34);
            this.lblFlap6.Name = "lblFlap6";
            this.lblFlap6.Size = new System.Drawing.Size(180, 15);
            this.lblFlap6.TabIndex = 51;
            this.lblFlap6.Text = "-";
            // lblFlap7
            this.lblFlap7.Location = new System.Drawing.Point(450, 50);
            this.lblFlap7.Name = "lblFlap7";
            this.lblFlap7.Size = new System.Drawing.Size(180, 15);
            this.lblFlap7.TabIndex = 52;
            this.lblFlap7.Text = "-";
            // lbl100
            this.lbl100.Location = new System.Drawing.Point(345, 82);
            this.lbl100.Name = "lbl100";
            this.lbl100.Size = new System.Drawing.Size(250, 15);
            this.lbl100.TabIndex = 25;
            this.lbl100.Text = "";
            // lblThrustPr
            this.lblThrustPr.Location = new System.Drawing.Point(295, 82);
            this.lblThrustPr.Name = "lblThrustPr";
            this.lblThrustPr.Size = new System.Drawing.Size(45, 15);
            this.lblThrustPr.TabIndex = 26;
            this.lblThrustPr.Text = "";
            // lbl101
            this.lbl101.Location = new System.Drawing.Point(345, 98);
            this.lbl101.Name = "lbl101";
            this.lbl101.Size = new System.Drawing.Size(250, 15);
            this.lbl101.TabIndex = 27;
            this.lbl101.Text = "";
            // PB1
            this.PB1.Location = new System.Drawing.Point(0, 0);
            this.PB1.Name = "PB1";
            this.PB1.Size = new System.Drawing.Size(151, 151);
            this.PB1.TabIndex = 0;
            this.PB1.Image = new System.Drawing.Bitmap(151, 151);
            this.PB1.Visible = false;
            // PB2
            this.PB2.Location = new System.Drawing.Point(0, 0);
            this.PB2.Name = "PB2";
            this.PB2.Size = new System.Drawing.Size(151, 151);
            this.PB2.TabIndex = 1;
            this.PB2.Image = new System.Drawing.Bitmap(151, 151);
            this.PB2.Visible = false;
            // PB3
            this.PB3.Location = new System.Drawing.Point(0, 0);
            this.PB3.Name = "PB3";
            this.PB3.Size = new System.Drawing.Size(151, 151);
            this.PB3.TabIndex = 2;
            this.PB3.Image = new System.Drawing.Bitmap(151, 151);
            this.PB3.Visible = false;
            // PBrw
            this.PBrw.Location = new System.Drawing.Point(5, 1329);
            this.PBrw.Name = "PBrw";
            this.PBrw.Size = new System.Drawing.Size(151, 151);
            this.PBrw.TabIndex = 69;
            this.PBrw.Image = new System.Drawing.Bitmap(151, 151);
            // PBcrs
            this.PBcrs.Location = new System.Drawing.Point(161, 1329);
            this.PBcrs.Name = "PBcrs";
            this.PBcrs.Size = new System.Drawing.Size(151, 151);
            this.PBcrs.TabIndex = 70;
            this.PBcrs.Image = new System.Drawing.Bitmap(151, 151);
            // PBland
            this.PBland.Location = new System.Drawing.Point(317, 1329);
            this.PBland.Name = "PBland";
            this.PBland.Size = new System.Drawing.Size(151, 151);
            this.PBland.TabIndex = 71;
            this.PBland.Image = new System.Drawing.Bitmap(151, 151);
            this.PBland.Click += new System.EventHandler(this.PBland_Click);
            // PBchart
            this.PBchart.Controls.Add(this.PBplanechart);
            this.PBchart.Controls.Add(this.PBSpeedMedium);
            this.PBchart.Location = new System.Drawing.Point(10, 18);
            this.PBchart.Name = "PBchart";
            this.PBchart.Size = new System.Drawing.Size(1250, 165);
            this.PBchart.TabIndex = 0;
            this.PBchart.Image = new System.Drawing.Bitmap(1250, 165);
            this.toolTip2.SetToolTip(this.PBchart, "TakeOff Chart Vertical Path");
            this.toolTip3.SetToolTip(this.PBchart, "Landing Chart Vertical Path");
            // timerChart
            this.timerChart.Interval = 100;
            this.timerChart.Tick += new System.EventHandler(this.timerChart_Tick);
            // PBdot
            this.PBdot.Location = new System.Drawing.Point(0, 0);
            this.PBdot.Name = "PBdot";
            this.PBdot.Size = new System.Drawing.Size(5, 5);
            this.PBdot.TabIndex = 3;
            this.PBdot.Image = new System.Drawing.Bitmap(5, 5);
            this.PBdot.Visible = false;
            // button4
            this.button4.Location = new System.Drawing.Point(829, 1329);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(145, 23);
            this.button4.TabIndex = 75;
            this.button4.Text = "Flight Chart";
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // groupBox10
            this.groupBox10.Controls.Add(this.PBchart);
            this.groupBox10.Location = new System.Drawing.Point(5, 941);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(1275, 190);
            this.groupBox10.TabIndex = 66;
            this.groupBox10.Text = "TakeOff Chart Vertical Path";
            // PBlb
            this.PBlb.Location = new System.Drawing.Point(0, 0);
            this.PBlb.Name = "PBlb";
            this.PBlb.Size = new System.Drawing.Size(634, 4);
            this.PBlb.TabIndex = 4;
            this.PBlb.Image = new System.Drawing.Bitmap(634, 4);
            this.PBlb.Visible = false;
            // PBgreen
            this.PBgreen.Location = new System.Drawing.Point(0, 0);
            this.PBgreen.Name = "PBgreen";
            this.PBgreen.Size = new System.Drawing.Size(3, 150);
            this.PBgreen.TabIndex = 5;
            this.PBgreen.Image = new System.Drawing.Bitmap(3, 150);
            this.PBgreen.Visible = false;
            // PBborder
            this.PBborder.Location = new System.Drawing.Point(0, 0);
            this.PBborder.Name = "PBborder";
            this.PBborder.Size = new System.Drawing.Size(151, 151);
            this.PBborder.TabIndex = 6;
            this.PBborder.Image = new System.Drawing.Bitmap(151, 151);
            this.PBborder.Visible = false;
            // PBdotspeed
            this.PBdotspeed.Location = new System.Drawing.Point(0, 0);
            this.PBdotspeed.Name = "PBdotspeed";
            this.PBdotspeed.Size = new System.Drawing.Size(5, 5);
            this.PBdotspeed.TabIndex = 7;
            this.PBdotspeed.Image = new System.Drawing.Bitmap(5, 5);
            this.PBdotspeed.Visible = false;
            // PBdotGspeed
            this.PBdotGspeed.Location = new System.Drawing.Point(0, 0);
            this.PBdotGspeed.Name = "PBdotGspeed";
            this.PBdotGspeed.Size = new System.Drawing.Size(5, 5);
            this.PBdotGspeed.TabIndex = 8;
            this.PBdotGspeed.Image = new System.Drawing.Bitmap(5, 5);
            this.PBdotGspeed.Visible = false;
            // PBdotlong
            this.PBdotlong.Location = new System.Drawing.Point(0, 0);
            this.PBdotlong.Name = "PBdotlong";
            this.PBdotlong.Size = new System.Drawing.Size(3, 10);
            this.PBdotlong.TabIndex = 9;
            this.PBdotlong.Image = new System.Drawing.Bitmap(3, 10);
            this.PBdotlong.Visible = false;
            // PBdotterrain
            this.PBdotterrain.Location = new System.Drawing.Point(0, 0);
            this.PBdotterrain.Name = "PBdotterrain";
            this.PBdotterrain.Size = new System.Drawing.Size(5, 5);
            this.PBdotterrain.TabIndex = 10;
            this.PBdotterrain.Image = new System.Drawing.Bitmap(5, 5);
            this.PBdotterrain.Visible = false;
            // PBdotgreen
            this.PBdotgreen.Location = new System.Drawing.Point(0, 0);
            this.PBdotgreen.Name = "PBdotgreen";
            this.PBdotgreen.Size = new System.Drawing.Size(5, 5);
            this.PBdotgreen.TabIndex = 11;
            this.PBdotgreen.Image = new System.Drawing.Bitmap(5, 5);
            this.PBdotgreen.Visible = false;
            // PBplanechart
            this.PBplanechart.Location = new System.Drawing.Point(-100, -100);
            this.PBplanechart.Name = "PBplanechart";
            this.PBplanechart.Size = new System.Drawing.Size(50, 50);
            this.PBplanechart.TabIndex = 0;
            this.PBplanechart.Image = new System.Drawing.Bitmap(151, 151);
            this.PBplanechart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // PBplaneC
            this.PBplaneC.Location = new System.Drawing.Point(0, 0);
            this.PBplaneC.Name = "PBplaneC";
            this.PBplaneC.Size = new System.Drawing.Size(151, 151);
            this.PBplaneC.TabIndex = 12;
            this.PBplaneC.Image = new System.Drawing.Bitmap(151, 151);
            this.PBplaneC.Visible = false;
            // PBplane
            this.PBplane.Location = new System.Drawing.Point(0, 0);
            this.PBplane.Name = "PBplane";
            this.PBplane.Size = new System.Drawing.Size(10, 10);
            this.PBplane.TabIndex = 13;
            this.PBplane.Visible = false;
            // PBdotvs
            this.PBdotvs.Location = new System.Drawing.Point(0, 0);
            this.PBdotvs.Name = "PBdotvs";
            this.PBdotvs.Size = new System.Drawing.Size(5, 5);
            this.PBdotvs.TabIndex = 14;
            this.PBdotvs.Image = new System.Drawing.Bitmap(5, 5);
            this.PBdotvs.Visible = false;
            // timerDistance
            this.timerDistance.Tick += new System.EventHandler(this.timerDistance_Tick);
            // PBdotblack
            this.PBdotblack.Location = new System.Drawing.Point(0, 0);
            this.PBdotblack.Name = "PBdotblack";
            this.PBdotblack.Size = new System.Drawing.Size(5, 5);
            this.PBdotblack.TabIndex = 15;
            this.PBdotblack.Image = new System.Drawing.Bitmap(5, 5);
            this.PBdotblack.Visible = false;
            // lbllandingpitch
            this.lbllandingpitch.Location = new System.Drawing.Point(345, 114);
            this.lbllandingpitch.Name = "lbllandingpitch";
            this.lbllandingpitch.Size = new System.Drawing.Size(50, 15);
            this.lbllandingpitch.TabIndex = 40;
            this.lbllandingpitch.Text = "";
            // lblidlepitch
            this.lblidlepitch.Location = new System.Drawing.Point(345, 98);
            this.lblidlepitch.Name = "lblidlepitch";
            this.lblidlepitch.Size = new System.Drawing.Size(50, 15);
            this.lblidlepitch.TabIndex = 41;
            this.lblidlepitch.Text = "";
            // label47
            this.label47.Location = new System.Drawing.Point(345, 18);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(50, 15);
            this.label47.TabIndex = 42;
            this.label47.Text = "Pitch";
            // lbl500pitch
            this.lbl500pitch.Location = new System.Drawing.Point(345, 34);
            this.lbl500pitch.Name = "lbl500pitch";
            this.lbl500pitch.Size = new System.Drawing.Size(50, 15);
            this.lbl500pitch.TabIndex = 43;
            this.lbl500pitch.Text = "";
            // lbl300pitch
            this.lbl300pitch.Location = new System.Drawing.Point(345, 50);
            this.lbl300pitch.Name = "lbl300pitch";
            this.lbl300pitch.Size = new System.Drawing.Size(50, 15);
            this.lbl300pitch.TabIndex = 44;
            this.lbl300pitch.Text = "";
            // lbl50pitch
            this.lbl50pitch.Location = new System.Drawing.Point(345, 82);
            this.lbl50pitch.Name = "lbl50pitch";
            this.lbl50pitch.Size = new System.Drawing.Size(50, 15);
            this.lbl50pitch.TabIndex = 45;
            this.lbl50pitch.Text = "";
            // lbl100pitch
            this.lbl100pitch.Location = new System.Drawing.Point(345, 66);
            this.lbl100pitch.Name = "lbl100pitch";
            this.lbl100pitch.Size = new System.Drawing.Size(50, 15);
            this.lbl100pitch.TabIndex = 46;
            this.lbl100pitch.Text = "";
            // lbl1000pitch
            this.lbl1000pitch.Location = new System.Drawing.Point(345, 178);
            this.lbl1000pitch.Name = "lbl1000pitch";
            this.lbl1000pitch.Size = new System.Drawing.Size(50, 15);
            this.lbl1000pitch.TabIndex = 53;
            this.lbl1000pitch.Text = "";
            // label45
            this.label45.Location = new System.Drawing.Point(345, 98);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(50, 15);
            this.label45.TabIndex = 54;
            this.label45.Text = "Pitch";
            // lblgdpitch
            this.lblgdpitch.Location = new System.Drawing.Point(345, 114);
            this.lblgdpitch.Name = "lblgdpitch";
            this.lblgdpitch.Size = new System.Drawing.Size(50, 15);
            this.lblgdpitch.TabIndex = 55;
            this.lblgdpitch.Text = "";
            // lbl10000pitch
            this.lbl10000pitch.Location = new System.Drawing.Point(345, 130);
            this.lbl10000pitch.Name = "lbl10000pitch";
            this.lbl10000pitch.Size = new System.Drawing.Size(50, 15);
            this.lbl10000pitch.TabIndex = 56;
            this.lbl10000pitch.Text = "";
            // lbl2500pitch
            this.lbl2500pitch.Location = new System.Drawing.Point(345, 162);
            this.lbl2500pitch.Name = "lbl2500pitch";
            this.lbl2500pitch.Size = new System.Drawing.Size(50, 15);
            this.lbl2500pitch.TabIndex = 57;
            this.lbl2500pitch.Text = "";
            // lbl5000pitch
            this.lbl5000pitch.Location = new System.Drawing.Point(345, 146);
            this.lbl5000pitch.Name = "lbl5000pitch";
            this.lbl5000pitch.Size = new System.Drawing.Size(50, 15);
            this.lbl5000pitch.TabIndex = 58;
            this.lbl5000pitch.Text = "";
            // PBarrowchart
            this.PBarrowchart.Location = new System.Drawing.Point(0, 0);
            this.PBarrowchart.Name = "PBarrowchart";
            this.PBarrowchart.Size = new System.Drawing.Size(151, 151);
            this.PBarrowchart.TabIndex = 16;
            this.PBarrowchart.Image = new System.Drawing.Bitmap(151, 151);
            this.PBarrowchart.Visible = false;
            // PBlandingplane
            this.PBlandingplane.Location = new System.Drawing.Point(473, 1329);
            this.PBlandingplane.Name = "PBlandingplane";
            this.PBlandingplane.Size = new System.Drawing.Size(151, 151);
            this.PBlandingplane.TabIndex = 72;
            this.PBlandingplane.Image = new System.Drawing.Bitmap(151, 151);
            // PBpitch
            this.PBpitch.Location = new System.Drawing.Point(0, 0);
            this.PBpitch.Name = "PBpitch";
            this.PBpitch.Size = new System.Drawing.Size(1250, 165);
            this.PBpitch.TabIndex = 17;
            this.PBpitch.Image = new System.Drawing.Bitmap(1250, 165);
            this.PBpitch.Visible = false;
            // timerChartNoILS
            this.timerChartNoILS.Interval = 100;
            this.timerChartNoILS.Tick += new System.EventHandler(this.timerChartNoILS_Tick);
            // PBplaneL
            this.PBplaneL.Location = new System.Drawing.Point(0, 0);
            this.PBplaneL.Name = "PBplaneL";
            this.PBplaneL.Size = new System.Drawing.Size(151, 151);
            this.PBplaneL.TabIndex = 18;
            this.PBplaneL.Image = new System.Drawing.Bitmap(151, 151);
            this.PBplaneL.Visible = false;
            // lblGlideslope
            this.lblGlideslope.Location = new System.Drawing.Point(6, 130);
            this.lblGlideslope.Name = "lblGlideslope";
            this.lblGlideslope.Size = new System.Drawing.Size(620, 15);
            this.lblGlideslope.TabIndex = 47;
            this.lblGlideslope.Text = "";
            // PBglideslope
            this.PBglideslope.Location = new System.Drawing.Point(0, 0);
            this.PBglideslope.Name = "PBglideslope";
            this.PBglideslope.Size = new System.Drawing.Size(1250, 165);
            this.PBglideslope.TabIndex = 19;
            this.PBglideslope.Image = new System.Drawing.Bitmap(1250, 165);
            this.PBglideslope.Visible = false;
            // timerLimits
            this.timerLimits.Interval = 1000;
            this.timerLimits.Tick += new System.EventHandler(this.timerLimits_Tick);
            // lblCldist
            this.lblCldist.Location = new System.Drawing.Point(350, 34);
            this.lblCldist.Name = "lblCldist";
            this.lblCldist.Size = new System.Drawing.Size(80, 15);
            this.lblCldist.TabIndex = 21;
            this.lblCldist.Text = "";
            // lblCrdist
            this.lblCrdist.Location = new System.Drawing.Point(350, 50);
            this.lblCrdist.Name = "lblCrdist";
            this.lblCrdist.Size = new System.Drawing.Size(80, 15);
            this.lblCrdist.TabIndex = 22;
            this.lblCrdist.Text = "";
            // lblDedist
            this.lblDedist.Location = new System.Drawing.Point(350, 66);
            this.lblDedist.Name = "lblDedist";
            this.lblDedist.Size = new System.Drawing.Size(80, 15);
            this.lblDedist.TabIndex = 23;
            this.lblDedist.Text = "";
            // txtIcaoDepDes
            this.txtIcaoDepDes.Location = new System.Drawing.Point(80, 5);
            this.txtIcaoDepDes.Name = "txtIcaoDepDes";
            this.txtIcaoDepDes.Size = new System.Drawing.Size(300, 20);
            this.txtIcaoDepDes.TabIndex = 49;
            this.txtIcaoDepDes.Text = "No Flightplan Loaded";
            // lblTaxiInDist
            this.lblTaxiInDist.Location = new System.Drawing.Point(350, 82);
            this.lblTaxiInDist.Name = "lblTaxiInDist";
            this.lblTaxiInDist.Size = new System.Drawing.Size(80, 15);
            this.lblTaxiInDist.TabIndex = 24;
            this.lblTaxiInDist.Text = "";
            // lblTaxioutDist
            this.lblTaxioutDist.Location = new System.Drawing.Point(350, 18);
            this.lblTaxioutDist.Name = "lblTaxioutDist";
            this.lblTaxioutDist.Size = new System.Drawing.Size(80, 15);
            this.lblTaxioutDist.TabIndex = 25;
            this.lblTaxioutDist.Text = "";
            // lblRemainDist
            this.lblRemainDist.Location = new System.Drawing.Point(350, 114);
            this.lblRemainDist.Name = "lblRemainDist";
            this.lblRemainDist.Size = new System.Drawing.Size(80, 15);
            this.lblRemainDist.TabIndex = 26;
            this.lblRemainDist.Text = "";
            // lblTotalDist
            this.lblTotalDist.Location = new System.Drawing.Point(350, 98);
            this.lblTotalDist.Name = "lblTotalDist";
            this.lblTotalDist.Size = new System.Drawing.Size(80, 15);
            this.lblTotalDist.TabIndex = 27;
            this.lblTotalDist.Text = "";
            // lblTaxiin
            this.lblTaxiin.Location = new System.Drawing.Point(140, 242);
            this.lblTaxiin.Name = "lblTaxiin";
            this.lblTaxiin.Size = new System.Drawing.Size(300, 15);
            this.lblTaxiin.TabIndex = 31;
            this.lblTaxiin.Text = "";
            // lblWheel
            this.lblWheel.Location = new System.Drawing.Point(345, 50);
            this.lblWheel.Name = "lblWheel";
            this.lblWheel.Size = new System.Drawing.Size(280, 15);
            this.lblWheel.TabIndex = 32;
            this.lblWheel.Text = "";
            // label25
            this.label25.Location = new System.Drawing.Point(6, 194);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(130, 15);
            this.label25.TabIndex = 59;
            this.label25.Text = "Max Speed < 10,000 Ft. :";
            // lblMaxSpeed
            this.lblMaxSpeed.Location = new System.Drawing.Point(140, 194);
            this.lblMaxSpeed.Name = "lblMaxSpeed";
            this.lblMaxSpeed.Size = new System.Drawing.Size(200, 15);
            this.lblMaxSpeed.TabIndex = 60;
            this.lblMaxSpeed.Text = "";
            // PBSpeedSlow
            this.PBSpeedSlow.Location = new System.Drawing.Point(0, 0);
            this.PBSpeedSlow.Name = "PBSpeedSlow";
            this.PBSpeedSlow.Size = new System.Drawing.Size(35, 165);
            this.PBSpeedSlow.TabIndex = 20;
            this.PBSpeedSlow.Image = new System.Drawing.Bitmap(35, 165);
            this.PBSpeedSlow.Visible = false;
            // PBSpeedMedium
            this.PBSpeedMedium.Location = new System.Drawing.Point(1215, 0);
            this.PBSpeedMedium.Name = "PBSpeedMedium";
            this.PBSpeedMedium.Size = new System.Drawing.Size(35, 165);
            this.PBSpeedMedium.TabIndex = 1;
            this.PBSpeedMedium.Image = new System.Drawing.Bitmap(35, 165);
            // PBSpeedHigh
            this.PBSpeedHigh.Location = new System.Drawing.Point(0, 0);
            this.PBSpeedHigh.Name = "PBSpeedHigh";
            this.PBSpeedHigh.Size = new System.Drawing.Size(35, 165);
            this.PBSpeedHigh.TabIndex = 21;
            this.PBSpeedHigh.Image = new System.Drawing.Bitmap(35, 165);
            this.PBSpeedHigh.Visible = false;
            // timerFindLatLon
            this.timerFindLatLon.Interval = 1000;
            this.timerFindLatLon.Tick += new System.EventHandler(this.timerFindLatLon_Tick);
            // lblilsAlive
            this.lblilsAlive.Location = new System.Drawing.Point(6, 146);
            this.lblilsAlive.Name = "lblilsAlive";
            this.lblilsAlive.Size = new System.Drawing.Size(620, 15);
            this.lblilsAlive.TabIndex = 48;
            this.lblilsAlive.Text = "";
            // timerGpx
            this.timerGpx.Interval = 1000;
            this.timerGpx.Tick += new System.EventHandler(this.timerGpx_Tick);
            // timerFlightChart
            this.timerFlightChart.Interval = 250;
            this.timerFlightChart.Tick += new System.EventHandler(this.timerFlightChart_Tick);
            // button5
            this.button5.Location = new System.Drawing.Point(829, 1479);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(145, 23);
            this.button5.TabIndex = 95;
            this.button5.Text = "Taxiways";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // PBbackgroundFC
            this.PBbackgroundFC.Location = new System.Drawing.Point(0, 0);
            this.PBbackgroundFC.Name = "PBbackgroundFC";
            this.PBbackgroundFC.Size = new System.Drawing.Size(10, 10);
            this.PBbackgroundFC.TabIndex = 22;
            this.PBbackgroundFC.Visible = false;
            // PBarrow
            this.PBarrow.Location = new System.Drawing.Point(0, 0);
            this.PBarrow.Name = "PBarrow";
            this.PBarrow.Size = new System.Drawing.Size(15, 15);
            this.PBarrow.TabIndex = 23;
            this.PBarrow.Image = new System.Drawing.Bitmap(15, 15);
            this.PBarrow.Visible = false;
            // PBarrowHdg
            this.PBarrowHdg.Location = new System.Drawing.Point(0, 0);
            this.PBarrowHdg.Name = "PBarrowHdg";
            this.PBarrowHdg.Size = new System.Drawing.Size(10, 10);
            this.PBarrowHdg.TabIndex = 24;
            this.PBarrowHdg.Visible = false;
            // PBarrowCrs
            this.PBarrowCrs.Location = new System.Drawing.Point(0, 0);
            this.PBarrowCrs.Name = "PBarrowCrs";
            this.PBarrowCrs.Size = new System.Drawing.Size(10, 10);
            this.PBarrowCrs.TabIndex = 25;
            this.PBarrowCrs.Visible = false;
            // timerMinimize
            this.timerMinimize.Enabled = true;
            this.timerMinimize.Interval = 500;
            this.timerMinimize.Tick += new System.EventHandler(this.timerMinimize_Tick);
            // timerBouncing
            this.timerBouncing.Interval = 10;
            this.timerBouncing.Tick += new System.EventHandler(this.timerBouncing_Tick);
            // timerReady
            this.timerReady.Interval = 1000;
            this.timerReady.Tick += new System.EventHandler(this.timerReady_Tick);
            // timerBlinc
            this.timerBlinc.Interval = 500;
            this.timerBlinc.Tick += new System.EventHandler(this.timerBlinc_Tick);
            // timerFindRw
            this.timerFindRw.Interval = 1000;
            this.timerFindRw.Tick += new System.EventHandler(this.timerFindRw_Tick);
            // lblApproaches
            this.lblApproaches.Location = new System.Drawing.Point(6, 162);
            this.lblApproaches.Name = "lblApproaches";
            this.lblApproaches.Size = new System.Drawing.Size(620, 30);
            this.lblApproaches.TabIndex = 49;
            this.lblApproaches.Text = "";
            // lblNoseTD
            this.lblNoseTD.Location = new System.Drawing.Point(140, 66);
            this.lblNoseTD.Name = "lblNoseTD";
            this.lblNoseTD.Size = new System.Drawing.Size(200, 15);
            this.lblNoseTD.TabIndex = 33;
            this.lblNoseTD.Text = "";
            // lblBounceDist
            this.lblBounceDist.Location = new System.Drawing.Point(450, 66);
            this.lblBounceDist.Name = "lblBounceDist";
            this.lblBounceDist.Size = new System.Drawing.Size(175, 15);
            this.lblBounceDist.TabIndex = 34;
            this.lblBounceDist.Text = "";
            // label95
            this.label95.Location = new System.Drawing.Point(6, 114);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(100, 15);
            this.label95.TabIndex = 12;
            this.label95.Text = "Temperature :";
            // btnScreenShot
            this.btnScreenShot.Location = new System.Drawing.Point(829, 1354);
            this.btnScreenShot.Name = "btnScreenShot";
            this.btnScreenShot.Size = new System.Drawing.Size(145, 23);
            this.btnScreenShot.TabIndex = 79;
            this.btnScreenShot.Text = "Screen Shot";
            this.btnScreenShot.Click += new System.EventHandler(this.btnScreenShot_Click);
            // lblTemp
            this.lblTemp.Location = new System.Drawing.Point(110, 114);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(165, 15);
            this.lblTemp.TabIndex = 13;
            this.lblTemp.Text = "";
            // btnMain
            this.btnMain.Location = new System.Drawing.Point(829, 1404);
            this.btnMain.Name = "btnMain";
            this.btnMain.Size = new System.Drawing.Size(145, 23);
            this.btnMain.TabIndex = 86;
            this.btnMain.Text = "Main Window";
            this.btnMain.Click += new System.EventHandler(this.btnLandingAanlysis_Click);
            // timerLatLon
            this.timerLatLon.Interval = 100;
            this.timerLatLon.Tick += new System.EventHandler(this.timerlatLon_Tick);
            // timerAnalyzer
            this.timerAnalyzer.Interval = 100;
            this.timerAnalyzer.Tick += new System.EventHandler(this.timerAnalyzer_Tick);
            // button6
            this.button6.Location = new System.Drawing.Point(979, 1429);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(145, 23);
            this.button6.TabIndex = 91;
            this.button6.Text = "button6";
            // label51
            this.label51.Location = new System.Drawing.Point(875, 8);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(80, 15);
            this.label51.TabIndex = 56;
            this.label51.Text = "Frame Rates :";
            // txtFrameRates
            this.txtFrameRates.Location = new System.Drawing.Point(960, 5);
            this.txtFrameRates.Name = "txtFrameRates";
            this.txtFrameRates.Size = new System.Drawing.Size(60, 20);
            this.txtFrameRates.TabIndex = 51;
            this.txtFrameRates.Text = "";
            // pbFeet
            this.pbFeet.Location = new System.Drawing.Point(0, 0);
            this.pbFeet.Name = "pbFeet";
            this.pbFeet.Size = new System.Drawing.Size(40, 165);
            this.pbFeet.TabIndex = 26;
            this.pbFeet.Image = new System.Drawing.Bitmap(40, 165);
            this.pbFeet.Visible = false;
            // groupBox11
            this.groupBox11.Controls.Add(this.pbHorizontalPath);
            this.groupBox11.Controls.Add(this.lblRwlength);
            this.groupBox11.Location = new System.Drawing.Point(5, 1136);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(1275, 170);
            this.groupBox11.TabIndex = 67;
            this.groupBox11.Text = "TakeOff Chart Horizontal Path";
            // pbHorizontalPath
            this.pbHorizontalPath.Controls.Add(this.pbPathRight);
            this.pbHorizontalPath.Controls.Add(this.pbRunway);
            this.pbHorizontalPath.Controls.Add(this.pbPlaneBlue);
            this.pbHorizontalPath.Location = new System.Drawing.Point(10, 18);
            this.pbHorizontalPath.Name = "pbHorizontalPath";
            this.pbHorizontalPath.Size = new System.Drawing.Size(1250, 129);
            this.pbHorizontalPath.TabIndex = 0;
            this.pbHorizontalPath.Image = new System.Drawing.Bitmap(1250, 129);
            this.toolTip2.SetToolTip(this.pbHorizontalPath, "TakeOff Chart Horizontal Path");
            this.toolTip3.SetToolTip(this.pbHorizontalPath, "Landing Chart Horizontal Path");
            // pictureBox1
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(10, 10);
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.Visible = false;
            // pbPathRight
            this.pbPathRight.Location = new System.Drawing.Point(1207, 0);
            this.pbPathRight.Name = "pbPathRight";
            this.pbPathRight.Size = new System.Drawing.Size(43, 129);
            this.pbPathRight.TabIndex = 0;
            // pbRightPath
            this.pbRightPath.Location = new System.Drawing.Point(0, 0);
            this.pbRightPath.Name = "pbRightPath";
            this.pbRightPath.Size = new System.Drawing.Size(43, 129);
            this.pbRightPath.TabIndex = 28;
            this.pbRightPath.Image = new System.Drawing.Bitmap(43, 129);
            this.pbRightPath.Visible = false;
            // pbRunway
            this.pbRunway.Location = new System.Drawing.Point(40, 22);
            this.pbRunway.Name = "pbRunway";
            this.pbRunway.Size = new System.Drawing.Size(580, 81);
            this.pbRunway.TabIndex = 1;
            this.pbRunway.Image = new System.Drawing.Bitmap(580, 81);
            this.pbRunway.Visible = false;
            // pbRunwayEnd
            this.pbRunwayEnd.Location = new System.Drawing.Point(0, 0);
            this.pbRunwayEnd.Name = "pbRunwayEnd";
            this.pbRunwayEnd.Size = new System.Drawing.Size(50, 81);
            this.pbRunwayEnd.TabIndex = 29;
            this.pbRunwayEnd.Image = new System.Drawing.Bitmap(50, 81);
            this.pbRunwayEnd.Visible = false;
            // pbPlaneBlue
            this.pbPlaneBlue.Location = new System.Drawing.Point(-100, -100);
            this.pbPlaneBlue.Name = "pbPlaneBlue";
            this.pbPlaneBlue.Size = new System.Drawing.Size(26, 26);
            this.pbPlaneBlue.TabIndex = 2;
            this.pbPlaneBlue.Image = new System.Drawing.Bitmap(26, 26);
            // label90
            this.label90.Location = new System.Drawing.Point(5, 8);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(70, 15);
            this.label90.TabIndex = 54;
            this.label90.Text = "Flightplan :";
            // pbGreen2
            this.pbGreen2.Location = new System.Drawing.Point(0, 0);
            this.pbGreen2.Name = "pbGreen2";
            this.pbGreen2.Size = new System.Drawing.Size(10, 10);
            this.pbGreen2.TabIndex = 30;
            this.pbGreen2.Visible = false;
            // pbNorth
            this.pbNorth.Location = new System.Drawing.Point(0, 0);
            this.pbNorth.Name = "pbNorth";
            this.pbNorth.Size = new System.Drawing.Size(30, 30);
            this.pbNorth.TabIndex = 31;
            this.pbNorth.Image = new System.Drawing.Bitmap(30, 30);
            this.pbNorth.Visible = false;
            // lblRwlength
            this.lblRwlength.Location = new System.Drawing.Point(10, 150);
            this.lblRwlength.Name = "lblRwlength";
            this.lblRwlength.Size = new System.Drawing.Size(600, 15);
            this.lblRwlength.TabIndex = 1;
            this.lblRwlength.Text = "";
            // timerWayPoint
            this.timerWayPoint.Interval = 1000;
            this.timerWayPoint.Tick += new System.EventHandler(this.timerWayPoint_Tick);
            // label4
            this.label4.Location = new System.Drawing.Point(390, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 15);
            this.label4.TabIndex = 55;
            this.label4.Text = "Waypoint :";
            // txtWaypoint
            this.txtWaypoint.Location = new System.Drawing.Point(465, 5);
            this.txtWaypoint.Name = "txtWaypoint";
            this.txtWaypoint.Size = new System.Drawing.Size(400, 20);
            this.txtWaypoint.TabIndex = 50;
            this.txtWaypoint.Text = "";
            // label96
            this.label96.Location = new System.Drawing.Point(6, 18);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(130, 15);
            this.label96.TabIndex = 28;
            this.label96.Text = "Engines Started at :";
            // lblEngineStart
            this.lblEngineStart.Location = new System.Drawing.Point(140, 18);
            this.lblEngineStart.Name = "lblEngineStart";
            this.lblEngineStart.Size = new System.Drawing.Size(200, 15);
            this.lblEngineStart.TabIndex = 29;
            this.lblEngineStart.Text = "";
            // label97
            this.label97.Location = new System.Drawing.Point(6, 258);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(130, 15);
            this.label97.TabIndex = 35;
            this.label97.Text = "Engines Shut Down at :";
            // lblEngine1Shut
            this.lblEngine1Shut.Location = new System.Drawing.Point(140, 258);
            this.lblEngine1Shut.Name = "lblEngine1Shut";
            this.lblEngine1Shut.Size = new System.Drawing.Size(200, 15);
            this.lblEngine1Shut.TabIndex = 36;
            this.lblEngine1Shut.Text = "";
            // lblGateDes
            this.lblGateDes.Location = new System.Drawing.Point(400, 258);
            this.lblGateDes.Name = "lblGateDes";
            this.lblGateDes.Size = new System.Drawing.Size(200, 15);
            this.lblGateDes.TabIndex = 37;
            this.lblGateDes.Text = "?";
            // label99
            this.label99.Location = new System.Drawing.Point(345, 258);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(50, 15);
            this.label99.TabIndex = 38;
            this.label99.Text = "Gate :";
            // lblGateDep
            this.lblGateDep.Location = new System.Drawing.Point(400, 34);
            this.lblGateDep.Name = "lblGateDep";
            this.lblGateDep.Size = new System.Drawing.Size(200, 15);
            this.lblGateDep.TabIndex = 30;
            this.lblGateDep.Text = "";
            // label100
            this.label100.Location = new System.Drawing.Point(345, 34);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(50, 15);
            this.label100.TabIndex = 31;
            this.label100.Text = "Gate :";
            // pbRunwayBrown
            this.pbRunwayBrown.Location = new System.Drawing.Point(0, 0);
            this.pbRunwayBrown.Name = "pbRunwayBrown";
            this.pbRunwayBrown.Size = new System.Drawing.Size(580, 81);
            this.pbRunwayBrown.TabIndex = 32;
            this.pbRunwayBrown.Image = new System.Drawing.Bitmap(580, 81);
            this.pbRunwayBrown.Visible = false;
            // pbRunwayGreen
            this.pbRunwayGreen.Location = new System.Drawing.Point(0, 0);
            this.pbRunwayGreen.Name = "pbRunwayGreen";
            this.pbRunwayGreen.Size = new System.Drawing.Size(580, 81);
            this.pbRunwayGreen.TabIndex = 33;
            this.pbRunwayGreen.Image = new System.Drawing.Bitmap(580, 81);
            this.pbRunwayGreen.Visible = false;
            // pbRunwayWater
            this.pbRunwayWater.Location = new System.Drawing.Point(0, 0);
            this.pbRunwayWater.Name = "pbRunwayWater";
            this.pbRunwayWater.Size = new System.Drawing.Size(580, 81);
            this.pbRunwayWater.TabIndex = 34;
            this.pbRunwayWater.Image = new System.Drawing.Bitmap(580, 81);
            this.pbRunwayWater.Visible = false;
            // pbRunwayGray
            this.pbRunwayGray.Location = new System.Drawing.Point(0, 0);
            this.pbRunwayGray.Name = "pbRunwayGray";
            this.pbRunwayGray.Size = new System.Drawing.Size(580, 81);
            this.pbRunwayGray.TabIndex = 35;
            this.pbRunwayGray.Image = new System.Drawing.Bitmap(580, 81);
            this.pbRunwayGray.Visible = false;
            // pbRunwaySand
            this.pbRunwaySand.Location = new System.Drawing.Point(0, 0);
            this.pbRunwaySand.Name = "pbRunwaySand";
            this.pbRunwaySand.Size = new System.Drawing.Size(580, 81);
            this.pbRunwaySand.TabIndex = 36;
            this.pbRunwaySand.Image = new System.Drawing.Bitmap(580, 81);
            this.pbRunwaySand.Visible = false;
            // btnMissingFiles
            this.btnMissingFiles.Location = new System.Drawing.Point(979, 1454);
            this.btnMissingFiles.Name = "btnMissingFiles";
            this.btnMissingFiles.Size = new System.Drawing.Size(145, 23);
            this.btnMissingFiles.TabIndex = 94;
            this.btnMissingFiles.Text = "Missing Files";
            // lblMissingFiles
            this.lblMissingFiles.Location = new System.Drawing.Point(1129, 1434);
            this.lblMissingFiles.Name = "lblMissingFiles";
            this.lblMissingFiles.Size = new System.Drawing.Size(150, 15);
            this.lblMissingFiles.TabIndex = 92;
            this.lblMissingFiles.Text = "";
            // button2
            this.button2.Location = new System.Drawing.Point(979, 1379);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(145, 23);
            this.button2.TabIndex = 83;
            this.button2.Text = "button2";
            // pbChartTakeOffRight
            this.pbChartTakeOffRight.Location = new System.Drawing.Point(629, 1429);
            this.pbChartTakeOffRight.Name = "pbChartTakeOffRight";
            this.pbChartTakeOffRight.Size = new System.Drawing.Size(50, 40);
            this.pbChartTakeOffRight.TabIndex = 89;
            // pbChartTakeOffLeft
            this.pbChartTakeOffLeft.Location = new System.Drawing.Point(629, 1384);
            this.pbChartTakeOffLeft.Name = "pbChartTakeOffLeft";
            this.pbChartTakeOffLeft.Size = new System.Drawing.Size(50, 40);
            this.pbChartTakeOffLeft.TabIndex = 84;
            // lblDevTakeOff
            this.lblDevTakeOff.Location = new System.Drawing.Point(345, 146);
            this.lblDevTakeOff.Name = "lblDevTakeOff";
            this.lblDevTakeOff.Size = new System.Drawing.Size(280, 15);
            this.lblDevTakeOff.TabIndex = 32;
            this.lblDevTakeOff.Text = "";
            // pb50
            this.pb50.Location = new System.Drawing.Point(629, 1329);
            this.pb50.Name = "pb50";
            this.pb50.Size = new System.Drawing.Size(50, 50);
            this.pb50.TabIndex = 73;
            this.pb50.Image = new System.Drawing.Bitmap(50, 50);
            // toolTip3
            this.toolTip3.Active = false;
            // rbKilo
            this.rbKilo.Location = new System.Drawing.Point(450, 18);
            this.rbKilo.Name = "rbKilo";
            this.rbKilo.Size = new System.Drawing.Size(80, 17);
            this.rbKilo.TabIndex = 28;
            this.rbKilo.Text = "Kilo";
            this.rbKilo.CheckedChanged += new System.EventHandler(this.rbFuel_CheckedChanged);
            // rbLbs
            this.rbLbs.Location = new System.Drawing.Point(450, 36);
            this.rbLbs.Name = "rbLbs";
            this.rbLbs.Size = new System.Drawing.Size(80, 17);
            this.rbLbs.TabIndex = 29;
            this.rbLbs.Text = "Lbs";
            this.rbLbs.Checked = true;
            this.rbLbs.CheckedChanged += new System.EventHandler(this.rbFuel_CheckedChanged);
            // lblPrecipTaxiOut
            this.lblPrecipTaxiOut.Location = new System.Drawing.Point(140, 226);
            this.lblPrecipTaxiOut.Name = "lblPrecipTaxiOut";
            this.lblPrecipTaxiOut.Size = new System.Drawing.Size(300, 15);
            this.lblPrecipTaxiOut.TabIndex = 33;
            this.lblPrecipTaxiOut.Text = "";
            // lblWind
            this.lblWind.Location = new System.Drawing.Point(5, 1311);
            this.lblWind.Name = "lblWind";
            this.lblWind.Size = new System.Drawing.Size(151, 15);
            this.lblWind.TabIndex = 68;
            this.lblWind.Text = "Wind at RW";
            // lblWeather
            this.lblWeather.Location = new System.Drawing.Point(6, 226);
            this.lblWeather.Name = "lblWeather";
            this.lblWeather.Size = new System.Drawing.Size(130, 15);
            this.lblWeather.TabIndex = 34;
            this.lblWeather.Text = "Weather TakeOff :";
            // pbSnow13
            this.pbSnow13.Location = new System.Drawing.Point(0, 0);
            this.pbSnow13.Name = "pbSnow13";
            this.pbSnow13.Size = new System.Drawing.Size(40, 40);
            this.pbSnow13.TabIndex = 37;
            this.pbSnow13.Image = new System.Drawing.Bitmap(40, 40);
            this.pbSnow13.Visible = false;
            // pbRain9
            this.pbRain9.Location = new System.Drawing.Point(0, 0);
            this.pbRain9.Name = "pbRain9";
            this.pbRain9.Size = new System.Drawing.Size(40, 40);
            this.pbRain9.TabIndex = 38;
            this.pbRain9.Image = new System.Drawing.Bitmap(40, 40);
            this.pbRain9.Visible = false;
            // pbSnow6
            this.pbSnow6.Location = new System.Drawing.Point(0, 0);
            this.pbSnow6.Name = "pbSnow6";
            this.pbSnow6.Size = new System.Drawing.Size(40, 40);
            this.pbSnow6.TabIndex = 39;
            this.pbSnow6.Image = new System.Drawing.Bitmap(40, 40);
            this.pbSnow6.Visible = false;
            // pbSnow2
            this.pbSnow2.Location = new System.Drawing.Point(0, 0);
            this.pbSnow2.Name = "pbSnow2";
            this.pbSnow2.Size = new System.Drawing.Size(40, 40);
            this.pbSnow2.TabIndex = 40;
            this.pbSnow2.Image = new System.Drawing.Bitmap(40, 40);
            this.pbSnow2.Visible = false;
            // pbSnow1
            this.pbSnow1.Location = new System.Drawing.Point(0, 0);
            this.pbSnow1.Name = "pbSnow1";
            this.pbSnow1.Size = new System.Drawing.Size(40, 40);
            this.pbSnow1.TabIndex = 41;
            this.pbSnow1.Image = new System.Drawing.Bitmap(40, 40);
            this.pbSnow1.Visible = false;
            // pbSnow3
            this.pbSnow3.Location = new System.Drawing.Point(0, 0);
            this.pbSnow3.Name = "pbSnow3";
            this.pbSnow3.Size = new System.Drawing.Size(40, 40);
            this.pbSnow3.TabIndex = 42;
            this.pbSnow3.Image = new System.Drawing.Bitmap(40, 40);
            this.pbSnow3.Visible = false;
            // pbRain6
            this.pbRain6.Location = new System.Drawing.Point(0, 0);
            this.pbRain6.Name = "pbRain6";
            this.pbRain6.Size = new System.Drawing.Size(40, 40);
            this.pbRain6.TabIndex = 43;
            this.pbRain6.Image = new System.Drawing.Bitmap(40, 40);
            this.pbRain6.Visible = false;
            // pbRain2
            this.pbRain2.Location = new System.Drawing.Point(0, 0);
            this.pbRain2.Name = "pbRain2";
            this.pbRain2.Size = new System.Drawing.Size(40, 40);
            this.pbRain2.TabIndex = 44;
            this.pbRain2.Image = new System.Drawing.Bitmap(40, 40);
            this.pbRain2.Visible = false;
            // pbRain1
            this.pbRain1.Location = new System.Drawing.Point(0, 0);
            this.pbRain1.Name = "pbRain1";
            this.pbRain1.Size = new System.Drawing.Size(40, 40);
            this.pbRain1.TabIndex = 45;
            this.pbRain1.Image = new System.Drawing.Bitmap(40, 40);
            this.pbRain1.Visible = false;
            // pbRain3
            this.pbRain3.Location = new System.Drawing.Point(0, 0);
            this.pbRain3.Name = "pbRain3";
            this.pbRain3.Size = new System.Drawing.Size(40, 40);
            this.pbRain3.TabIndex = 46;
            this.pbRain3.Image = new System.Drawing.Bitmap(40, 40);
            this.pbRain3.Visible = false;
            // pbEmpty
            this.pbEmpty.Location = new System.Drawing.Point(0, 0);
            this.pbEmpty.Name = "pbEmpty";
            this.pbEmpty.Size = new System.Drawing.Size(40, 40);
            this.pbEmpty.TabIndex = 47;
            this.pbEmpty.Image = new System.Drawing.Bitmap(40, 40);
            this.pbEmpty.Visible = false;
            // richMetarTakeOff
            this.richMetarTakeOff.Location = new System.Drawing.Point(460, 1531);
            this.richMetarTakeOff.Name = "richMetarTakeOff";
            this.richMetarTakeOff.Size = new System.Drawing.Size(400, 60);
            this.richMetarTakeOff.TabIndex = 98;
            this.richMetarTakeOff.Text = "";
            // richMetarLanding
            this.richMetarLanding.Location = new System.Drawing.Point(460, 1601);
            this.richMetarLanding.Name = "richMetarLanding";
            this.richMetarLanding.Size = new System.Drawing.Size(400, 60);
            this.richMetarLanding.TabIndex = 99;
            this.richMetarLanding.Text = "";
            // pbAirport
            this.pbAirport.Location = new System.Drawing.Point(0, 0);
            this.pbAirport.Name = "pbAirport";
            this.pbAirport.Size = new System.Drawing.Size(10, 10);
            this.pbAirport.TabIndex = 48;
            this.pbAirport.Visible = false;
            // btnGoogleEarth
            this.btnGoogleEarth.Location = new System.Drawing.Point(829, 1379);
            this.btnGoogleEarth.Name = "btnGoogleEarth";
            this.btnGoogleEarth.Size = new System.Drawing.Size(145, 23);
            this.btnGoogleEarth.TabIndex = 82;
            this.btnGoogleEarth.Text = "Google Earth";
            this.btnGoogleEarth.Click += new System.EventHandler(this.btnGoogleEarth_Click);
            // ckbAutoRefreshGE
            this.ckbAutoRefreshGE.Location = new System.Drawing.Point(1129, 1329);
            this.ckbAutoRefreshGE.Name = "ckbAutoRefreshGE";
            this.ckbAutoRefreshGE.Size = new System.Drawing.Size(150, 17);
            this.ckbAutoRefreshGE.TabIndex = 77;
            this.ckbAutoRefreshGE.Text = "Auto Refresh GE";
            this.ckbAutoRefreshGE.CheckedChanged += new System.EventHandler(this.ckbAutoRefreshGE_CheckedChanged);
            // timerGE
            this.timerGE.Interval = 2000;
            this.timerGE.Tick += new System.EventHandler(this.timerGE_Tick);
            // timerTouchDown
            this.timerTouchDown.Interval = 50;
            this.timerTouchDown.Tick += new System.EventHandler(this.timerTouchDown_Tick);
            // timerTakeOff
            this.timerTakeOff.Tick += new System.EventHandler(this.timerTakeOff_Tick);
            // pBoxAircraft
            this.pBoxAircraft.Location = new System.Drawing.Point(684, 1329);
            this.pBoxAircraft.Name = "pBoxAircraft";
            this.pBoxAircraft.Size = new System.Drawing.Size(140, 60);
            this.pBoxAircraft.TabIndex = 74;
            this.pBoxAircraft.Image = new System.Drawing.Bitmap(140, 60);
            this.pBoxAircraft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // rbInfoDebrief
            this.rbInfoDebrief.Location = new System.Drawing.Point(5, 1531);
            this.rbInfoDebrief.Name = "rbInfoDebrief";
            this.rbInfoDebrief.Size = new System.Drawing.Size(450, 130);
            this.rbInfoDebrief.TabIndex = 97;
            this.rbInfoDebrief.Text = "";
            this.rbInfoDebrief.Visible = false;
            this.rbInfoDebrief.TextChanged += new System.EventHandler(this.rbInfoDebrief_TextChanged);
            // btnDebrief
            this.btnDebrief.Location = new System.Drawing.Point(829, 1429);
            this.btnDebrief.Name = "btnDebrief";
            this.btnDebrief.Size = new System.Drawing.Size(145, 23);
            this.btnDebrief.TabIndex = 90;
            this.btnDebrief.Text = "Info DeBrief";
            this.btnDebrief.Click += new System.EventHandler(this.btnDebrief_Click);
            // lblInfoDebrief
            this.lblInfoDebrief.Location = new System.Drawing.Point(5, 1511);
            this.lblInfoDebrief.Name = "lblInfoDebrief";
            this.lblInfoDebrief.Size = new System.Drawing.Size(427, 20);
            this.lblInfoDebrief.TabIndex = 96;
            this.lblInfoDebrief.Text = "";
            this.lblInfoDebrief.Visible = false;
            // btnTakeoffLanding
            this.btnTakeoffLanding.Location = new System.Drawing.Point(829, 1454);
            this.btnTakeoffLanding.Name = "btnTakeoffLanding";
            this.btnTakeoffLanding.Size = new System.Drawing.Size(145, 23);
            this.btnTakeoffLanding.TabIndex = 93;
            this.btnTakeoffLanding.Text = "Info TakeOff and Landing";
            this.btnTakeoffLanding.Click += new System.EventHandler(this.btnTakeoffLanding_Click);
            // cbRaas
            this.cbRaas.Location = new System.Drawing.Point(1129, 1349);
            this.cbRaas.Name = "cbRaas";
            this.cbRaas.Size = new System.Drawing.Size(150, 17);
            this.cbRaas.TabIndex = 78;
            this.cbRaas.Text = "RAAS Runway";
            this.cbRaas.CheckedChanged += new System.EventHandler(this.cbRaas_CheckedChanged);
            // cbTaxi
            this.cbTaxi.Location = new System.Drawing.Point(1129, 1369);
            this.cbTaxi.Name = "cbTaxi";
            this.cbTaxi.Size = new System.Drawing.Size(150, 17);
            this.cbTaxi.TabIndex = 81;
            this.cbTaxi.Text = "RAAS Taxiway";
            this.cbTaxi.CheckedChanged += new System.EventHandler(this.cbTaxi_CheckedChanged);
            // rbGal
            this.rbGal.Location = new System.Drawing.Point(450, 54);
            this.rbGal.Name = "rbGal";
            this.rbGal.Size = new System.Drawing.Size(80, 17);
            this.rbGal.TabIndex = 30;
            this.rbGal.Text = "Gal.";
            this.rbGal.CheckedChanged += new System.EventHandler(this.rbFuel_CheckedChanged);
            // timerSound
            this.timerSound.Interval = 1000;
            this.timerSound.Tick += new System.EventHandler(this.timerSound_Tick);
            // bgwSound
            this.bgwSound.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwSound_DoWork);
            // cbGate
            this.cbGate.Location = new System.Drawing.Point(1129, 1389);
            this.cbGate.Name = "cbGate";
            this.cbGate.Size = new System.Drawing.Size(150, 17);
            this.cbGate.TabIndex = 85;
            this.cbGate.Text = "RAAS Gate";
            this.cbGate.CheckedChanged += new System.EventHandler(this.cbGate_CheckedChanged);
            // cbTaxiApp
            this.cbTaxiApp.Location = new System.Drawing.Point(1129, 1409);
            this.cbTaxiApp.Name = "cbTaxiApp";
            this.cbTaxiApp.Size = new System.Drawing.Size(150, 17);
            this.cbTaxiApp.TabIndex = 88;
            this.cbTaxiApp.Text = "RAAS Taxiway Approach";
            this.cbTaxiApp.CheckedChanged += new System.EventHandler(this.cbTaxiApp_CheckedChanged);
            // bgwTaxi
            this.bgwTaxi.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwTaxi_DoWork);
            // Form4
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1305, 860);
            this.Controls.Add(this.PB1);
            this.Controls.Add(this.PB2);
            this.Controls.Add(this.PB3);
            this.Controls.Add(this.PBdot);
            this.Controls.Add(this.PBlb);
            this.Controls.Add(this.PBgreen);
            this.Controls.Add(this.PBborder);
            this.Controls.Add(this.PBdotspeed);
            this.Controls.Add(this.PBdotGspeed);
            this.Controls.Add(this.PBdotlong);
            this.Controls.Add(this.PBdotterrain);
            this.Controls.Add(this.PBdotgreen);
            this.Controls.Add(this.PBplaneC);
            this.Controls.Add(this.PBplane);
            this.Controls.Add(this.PBdotvs);
            this.Controls.Add(this.PBdotblack);
            this.Controls.Add(this.PBarrowchart);
            this.Controls.Add(this.PBpitch);
            this.Controls.Add(this.PBplaneL);
            this.Controls.Add(this.PBglideslope);
            this.Controls.Add(this.PBSpeedSlow);
            this.Controls.Add(this.PBSpeedHigh);
            this.Controls.Add(this.PBbackgroundFC);
            this.Controls.Add(this.PBarrow);
            this.Controls.Add(this.PBarrowHdg);
            this.Controls.Add(this.PBarrowCrs);
            this.Controls.Add(this.pbFeet);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pbRightPath);
            this.Controls.Add(this.pbRunwayEnd);
            this.Controls.Add(this.pbGreen2);
            this.Controls.Add(this.pbNorth);
            this.Controls.Add(this.pbRunwayBrown);
            this.Controls.Add(this.pbRunwayGreen);
            this.Controls.Add(this.pbRunwayWater);
            this.Controls.Add(this.pbRunwayGray);
            this.Controls.Add(this.pbRunwaySand);
            this.Controls.Add(this.pbSnow13);
            this.Controls.Add(this.pbRain9);
            this.Controls.Add(this.pbSnow6);
            this.Controls.Add(this.pbSnow2);
            this.Controls.Add(this.pbSnow1);
            this.Controls.Add(this.pbSnow3);
            this.Controls.Add(this.pbRain6);
            this.Controls.Add(this.pbRain2);
            this.Controls.Add(this.pbRain1);
            this.Controls.Add(this.pbRain3);
            this.Controls.Add(this.pbEmpty);
            this.Controls.Add(this.pbAirport);
            this.Controls.Add(this.txtIcaoDepDes);
            this.Controls.Add(this.txtWaypoint);
            this.Controls.Add(this.txtFrameRates);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label90);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.lblWind);
            this.Controls.Add(this.PBrw);
            this.Controls.Add(this.PBcrs);
            this.Controls.Add(this.PBland);
            this.Controls.Add(this.PBlandingplane);
            this.Controls.Add(this.pb50);
            this.Controls.Add(this.pBoxAircraft);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.hide);
            this.Controls.Add(this.ckbAutoRefreshGE);
            this.Controls.Add(this.cbRaas);
            this.Controls.Add(this.btnScreenShot);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cbTaxi);
            this.Controls.Add(this.btnGoogleEarth);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.pbChartTakeOffLeft);
            this.Controls.Add(this.cbGate);
            this.Controls.Add(this.btnMain);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.cbTaxiApp);
            this.Controls.Add(this.pbChartTakeOffRight);
            this.Controls.Add(this.btnDebrief);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.lblMissingFiles);
            this.Controls.Add(this.btnTakeoffLanding);
            this.Controls.Add(this.btnMissingFiles);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.lblInfoDebrief);
            this.Controls.Add(this.rbInfoDebrief);
            this.Controls.Add(this.richMetarTakeOff);
            this.Controls.Add(this.richMetarLanding);
            this.Name = "Form4";
            this.Text = "Flight Analysis";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.button1_Click);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.PBchart.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.pbHorizontalPath.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public static double CalCourse(double lat1, double long1, double lat2, double long2)
        {


            double dlat1 = lat1 * (Math.PI / 180);
            double dlong1 = long1 * (Math.PI / 180);
            double dlat2 = lat2 * (Math.PI / 180);
            double dlong2 = long2 * (Math.PI / 180);


            if (((Math.Cos(dlat2) * (Math.Sin(dlong2 - dlong1)))) == 0)
                if (dlat2 > dlat1)
                    return 0;
                else
                    return 180;


            // Compute bearing.
            double bearingrad = Math.Atan2(Math.Cos(dlat2) * Math.Sin(dlong2 - dlong1),
            Math.Sin(dlat2) * Math.Cos(dlat1) - Math.Sin(dlat1) * Math.Cos(dlat2) * Math.Cos(dlong2 - dlong1));
            return ((bearingrad * (180 / Math.PI) + 360) % 360);
        }


        public void ATC()
        {

            pathfsfl = ((FsQC.MainForm)f).pathfsfl;
            string file = pathfsfl + "\\" + fileATC;
            string start = "";
            int ssstart = 0;
            string lineo = "";
            int lt = 0;
            int lmax = 0;

         
            System.IO.Directory.CreateDirectory(@"Flight Reports\Atc");
            string[,] NoOfArray = new string[1, 50];
            if (System.IO.File.Exists(file))
            {
                NoOfArray = new string[1, System.IO.File.ReadAllLines(file).Length];

                using (System.IO.StreamReader sr = new
                   System.IO.StreamReader(file))
                {
                    while (sr.EndOfStream == false)
                    {
                        lineo = sr.ReadLine();
                        if (lineo.Contains("=\""))
                        {
                            lineo = lineo.Remove(lineo.Length - 1);
                            while (start != "\"")
                            {
                                start = lineo.Substring(ssstart, 1);
                                ssstart++;
                            }
                            lineo = lineo.Remove(0, ssstart);
                            lineo = "     MESSAGE " + (lt + 1).ToString() + ":\r\n" + lineo;
                            NoOfArray[0, lt] = lineo + "\r\n";
                            lt++;
                            ssstart = 0;
                            start = "";
                        }

                    }
                }
                lmax = lt;
                lt = 0;
                using (System.IO.StreamWriter file2 = new System.IO.StreamWriter(@"Flight Reports\Atc\" + atcrapport + ".txt"))
                {
                    while (lt < lmax)
                    {
                        file2.WriteLine(NoOfArray[0, lt]);
                        lt++;
                    }

                }
            }
            lt = 0;
            lmax = 0;
            start = "";
            file = pathfsfl + "\\" + @"FsQC Atcdep.FLT";
            if (System.IO.File.Exists(file))
            {
                NoOfArray = new string[1, System.IO.File.ReadAllLines(file).Length];
                using (System.IO.StreamReader sr = new
                                      System.IO.StreamReader(file))
                {
                    while (sr.EndOfStream == false)
                    {
                        lineo = sr.ReadLine();
                        if (lineo.Contains("=\""))
                        {
                            lineo = lineo.Remove(lineo.Length - 1);
                            while (start != "\"")
                            {
                                start = lineo.Substring(ssstart, 1);
                                ssstart++;
                            }
                            lineo = lineo.Remove(0, ssstart);
                            lineo = "     MESSAGE " + (lt + 1).ToString() + ":\r\n" + lineo;
                            NoOfArray[0, lt] = lineo + "\r\n";
                            lt++;
                            ssstart = 0;
                            start = "";
                        }

                    }
                }               
                lmax = lt;
                lt = 0;
                using (System.IO.StreamWriter file2 = new System.IO.StreamWriter(@"Flight Reports\Atc\" + atcrapport + "_dep.txt"))
                {
                    while (lt < lmax)
                    {
                        file2.WriteLine(NoOfArray[0, lt]);
                        lt++;
                    }

                }
            }
            lt = 0;
            lmax = 0;
            start = "";
            file = pathfsfl + "\\" + @"FsQC Atcenr.FLT";
            if (System.IO.File.Exists(file))
            {
                NoOfArray = new string[1, System.IO.File.ReadAllLines(file).Length];
                using (System.IO.StreamReader sr = new
                                       System.IO.StreamReader(file))
                {
                    while (sr.EndOfStream == false)
                    {
                        lineo = sr.ReadLine();
                        if (lineo.Contains("=\""))
                        {
                            lineo = lineo.Remove(lineo.Length - 1);
                            while (start != "\"")
                            {
                                start = lineo.Substring(ssstart, 1);
                                ssstart++;
                            }
                            lineo = lineo.Remove(0, ssstart);
                            lineo = "     MESSAGE " + (lt + 1).ToString() + ":\r\n" + lineo;
                            NoOfArray[0, lt] = lineo + "\r\n";
                            lt++;
                            ssstart = 0;
                            start = "";
                        }

                    }
                }                
                lmax = lt;
                lt = 0;
                using (System.IO.StreamWriter file2 = new System.IO.StreamWriter(@"Flight Reports\Atc\" + atcrapport + "_enr.txt"))
                {
                    while (lt < lmax)
                    {
                        file2.WriteLine(NoOfArray[0, lt]);
                        lt++;
                    }

                }
                
            }
            lt = 0;
            lmax = 0;
            start = "";
            file = pathfsfl + "\\" + @"FsQC Atcapp.FLT";
            if (System.IO.File.Exists(file))
            {
                NoOfArray = new string[1, System.IO.File.ReadAllLines(file).Length];
                using (System.IO.StreamReader sr = new
                                       System.IO.StreamReader(file))
                {
                    while (sr.EndOfStream == false)
                    {
                        lineo = sr.ReadLine();
                        if (lineo.Contains("=\""))
                        {
                            lineo = lineo.Remove(lineo.Length - 1);
                            while (start != "\"")
                            {
                                start = lineo.Substring(ssstart, 1);
                                ssstart++;
                            }
                            lineo = lineo.Remove(0, ssstart);
                            lineo = "     MESSAGE " + (lt + 1).ToString() + ":\r\n" + lineo;
                            NoOfArray[0, lt] = lineo + "\r\n";
                            lt++;
                            ssstart = 0;
                            start = "";
                        }

                    }
                }               
                lmax = lt;
                lt = 0;
                using (System.IO.StreamWriter file2 = new System.IO.StreamWriter(@"Flight Reports\Atc\" + atcrapport + "_app.txt"))
                {
                    while (lt < lmax)
                    {
                        file2.WriteLine(NoOfArray[0, lt]);
                        lt++;
                    }

                }
            }
            else
            {
                string time = DateTime.Now.ToString("HH:mm:ss");
                System.IO.File.AppendAllText(@"temp\Log.txt", time + "ATC " + fileATC + " -error " + Environment.NewLine);
            }
            filename = "FsQC Atc*.*";
            string[] getFiles = System.IO.Directory.GetFiles(pathfsfl, "FsQC Atc*.*");
            foreach (string path in getFiles)
            {
                File.Delete(path);
            }
        }

    }
       
}
