/*
 * Picks the runway the aircraft is approaching at the airport in alternateIcao and fills the
 * form's runway fields from it. findrw reads that airport's block from an airport XML file line by
 * line and stores each runway's fields as one row of a table. findRunwayWidth runs first and fills
 * the parallel Rw arrays from r5.csv, using the same row numbers. A first pass accepts a runway
 * that lies inside a heading window and whose ILS frequency equals the NAV1 frequency; only if
 * none matches, a second pass scores the runways by distDeviation. Either way the reciprocal
 * runway is then read again for the far-end coordinates, and Extended and ExtendedRw project
 * points beyond the chosen runway's ends.
 */
namespace FsQC {
	using System;
	using System.Linq;
	using System.IO;
	using System.Windows.Forms;
	using System.Data.SQLite;
	using static System.Math;
	using static System.Convert;
	using static FsQC.MainForm;
	using static System.Globalization.CultureInfo;
	using Microsoft.FlightSimulator.SimConnect;
	using static System.Environment;
	using static FsQC.FlightChart;

	public partial class Form4: Form {

		/// <summary>
		/// Results go to shared fields rather than a return value: runwayname, lenrw, hdg/rwhdg,
		/// ilsfreq, latRw/lonRw, endLat/endLon, runwaylength, lengthRw, the extended points, and
		/// rwhdgfind, which is true once a runway is chosen.
		/// </summary>
		public void findrw() {
			var systemTime = DateTime.Now.ToString("HH:mm:ss");
			// Multiplying by 57.2957795 (180/π) turns the radian course into whole degrees, so
			// 1.5708 becomes 90.
			courseplane = Convert.ToInt16(Math.Round(MainForm.Course.Value * 57.2957795));
			var lineOne = false;
			var offset = 0.0;
			var compass = 0.0;
			bool runwFind = false;
			bool varF = false;
			bool writef = false;
			double delta;
			double delta2;
			double latd = 0;
			double lond = 0;
			double heading1;
			double heading2;

			runwaylength = 0.0;
			string navPlane = "";
			string wks = "";
			string rwReader = "";
			string lastLine = "";
			string ilsFreqText = "";
			string ilsSlopeText = "";
			string ilsFreqText2 = "";
			String hdg = "";
			String lat = "";
			String lon = "";
			bool start1 = false;

			// The NAV1 value is rewritten in hexadecimal and those digits are read as a decimal
			// number: 4240 gives "1090", then 1090/100 + 100 = 110.9. This makes ilsfreqPlane
			// comparable with the ILSFreq text read from the XML.
			navPlane = Convert.ToString(MainForm.NavIls.Value);
            string navPlane2 = int.Parse(navPlane).ToString("X");
            double ReadFreq = Convert.ToDouble(navPlane2) / 100 + 100;
            ilsfreqPlane = ReadFreq;

			// Row numbers start at 1 because counter is incremented before each store, so row 0
			// stays empty. Columns 1 to 9 hold the runway id, Len, Def, Hdg, ILSFreq, ILSid,
			// ILSslope, FSStartLat and FSStartLon.
			string[,] Srw = new string[20, 20];
			double[] deviation = new double[20];
			double[] deviationMin = new double[20];
			int[] lineUp = new int[20];
			int counter = 0;
            // Sentinels: deviationMin 1000 and lineUp 360 make empty slots, including slot 0, fail
            // the lined-up test at the end of the second pass.
            while(counter < 20) {
				deviationMin[counter] = 1000;
                lineUp[counter] = 360;
				deviation[counter] = 20;
                counter++;
			  }
			counter = 0;
			
			 
			// Search runway ident
			string dirp = "temp\\airport.xml";
			if(File.Exists(dirp)) {
			dirp = "temp\\airport.xml";
			}
			else if(File.Exists("runways.xml")) {
				dirp = "runways.xml";
			}
			else {
				dirp = MainForm.Pathexe.Value + "runways.xml";
			}



			// With no destination, no nav search and no landing chart, the nearest airport becomes
			// the target for the whole search.
			if(!findnav & icaoDes == "" & !landingchart) {
				alternateIcao = MainForm.icaoNearest;
			}
            
			 
			// An empty destination forces runways.xml even when temp\airport.xml exists. The check
			// at the next step falls back to the Pathexe copy if the working-folder file is
			// missing.
			if (icaoDes == "") {
				
				dirp = "runways.xml";
					File.AppendAllText(@"temp\Log.txt", systemTime + " No Destination found1, try to find RW at Nearest- or Localiser- ICAO: " + alternateIcao + Environment.NewLine);
				}
							
			
			if (!File.Exists(dirp)) {	
			dirp = MainForm.Pathexe.Value + "runways.xml";
			File.AppendAllText(@"temp\Log.txt", systemTime + " No Destination found2, try to find RW at Nearest- or Localiser- ICAO: " + alternateIcao + Environment.NewLine);
			}			
			File.AppendAllText(@"temp\Log.txt", systemTime + " Search in file: " + dirp + Environment.NewLine);
			
			
			
			if (File.Exists(dirp)) {
				using (StreamReader sr = new StreamReader(dirp)) {
					// Loads the Rw arrays before parsing. Later steps index RwWidth, RwElev, RwLat
					// and RwLon with the same row number as Srw, so the two sources must list the
					// runways in the same order.
					findRunwayWidth(alternateIcao);
					// writef ends the scan at the first closing ICAO tag after the airport was
					// found, so later airports in the file are never read.
					while (!sr.EndOfStream && !writef) {
						rwReader = sr.ReadLine();
						// The leading quote matches the ICAO only where it starts an attribute
						// value. varF stays true once set.
						if (rwReader.Contains("\"" + alternateIcao))
							if(!varF) {
								varF = true;
							}
						
						// Each value is cut out by fixed lengths: Trim, then remove the opening
						// tag (10 chars) and the closing tag (11 chars). Every tag must therefore
						// sit whole on its own line. lineOne gates runway parsing until the
						// airport's altitude has been read.
						if (rwReader.Contains("<Altitude>") && varF) {
							rwReader = rwReader.Trim();
							rwReader = rwReader.Remove(0,10);
							rwReader = rwReader.Remove(rwReader.Length - 11,11);
							offset = Convert.ToDouble(rwReader, CreateSpecificCulture("en-GB"));
							lastLine = rwReader;
							alternateElev = Math.Round(offset);
							
							
	                    	lineOne = true;
						}
						
						
						// This test does not check varF, so every MagVar line before the stop
						// overwrites compass. The value kept is the last one read before the
						// airport's block closes.
						if (rwReader.Contains("<MagVar>")) { 
                        	rwReader = rwReader.Trim();
							rwReader = rwReader.Remove(0,8);
							rwReader = rwReader.Remove(rwReader.Length - 9,9);
							compass = Convert.ToDouble(rwReader, CreateSpecificCulture("en-GB"));
                        }
						
						
						
					  if(varF && lineOne) {	
							if(varF && !runwFind) {
								// Removing 12 leading chars strips the opening Runway tag up to
								// its id quote, and removing 2 trailing chars drops the closing
								// quote and bracket. What remains is the runway id, for example
								// 09L.
								if(rwReader.Contains("<Runway")) {
									runwFind = true;
									rwReader = rwReader.Trim();
									rwReader = rwReader.Remove(0,12);
									runwayname = rwReader.Remove(rwReader.Length - 2,2);
                                    counter = counter + 1;
                                    Srw[counter, 1] = runwayname;
                                }
							}
							
						    // Lines between a Runway tag and its FSStartLon line fill that
						    // runway's row. FSStartLon must come last, because it clears runwFind
						    // so the next Runway tag opens a new row.
						    if (runwFind) {
								
								if (rwReader.Contains("<Len>")) { 
									rwReader = rwReader.Trim();
									rwReader = rwReader.Remove(0,5);
									rwReader = rwReader.Remove(rwReader.Length - 6,6);
									lenrw = rwReader;
                                    Srw[counter, 2] = rwReader;
                                }
								
								if (rwReader.Contains("<Def>")) { 
									rwReader = rwReader.Trim();
									rwReader = rwReader.Remove(0,5);
									rwReader = rwReader.Remove(rwReader.Length - 6,6);
									wks = rwReader;
                                    Srw[counter, 3] = rwReader;
                                }
								
								if (rwReader.Contains("<Hdg>")) { 
									rwReader = rwReader.Trim();
									rwReader = rwReader.Remove(0,5);
									rwReader = rwReader.Remove(rwReader.Length - 10,10);
									if(rwReader == "") {
										rwReader = "0";
									}
									hdg = rwReader;
                                    Srw[counter, 4] = hdg;
                                }
								
								if (rwReader.Contains("<ILSFreq>")) { 
									rwReader = rwReader.Trim();
									rwReader = rwReader.Remove(0,9);
									rwReader = rwReader.Remove(rwReader.Length - 10,10);
									if(rwReader == "") {
										rwReader = "0";
									}
									ilsFreqText = rwReader;
                                    Srw[counter, 5] = ilsFreqText;
                                }
								
								if (rwReader.Contains("<ILSid>")) { 
									rwReader = rwReader.Trim();
									rwReader = rwReader.Remove(0,7);
									rwReader = rwReader.Remove(rwReader.Length - 8,8);
									ilsid = rwReader;
                                    Srw[counter, 6] = rwReader;
                                }
								
								if (rwReader.Contains("<ILSslope>")) { 
									rwReader = rwReader.Trim();
									rwReader = rwReader.Remove(0,10);
									rwReader = rwReader.Remove(rwReader.Length - 11,11);
									ilsSlopeText = rwReader;
                                    Srw[counter, 7] = rwReader;
                                }
								
								if (rwReader.Contains("<FSStartLat>")) { 
									rwReader = rwReader.Trim();
									rwReader = rwReader.Remove(0,12);
									rwReader = rwReader.Remove(rwReader.Length - 13,13);
                                    Srw[counter, 8] = rwReader;
                                }
								
								if (rwReader.Contains("<FSStartLon>")) { 
									rwReader = rwReader.Trim();
									rwReader = rwReader.Remove(0,12);
									rwReader = rwReader.Remove(rwReader.Length - 13,13);
                                    Srw[counter, 9] = rwReader;
                                    runwFind = false;
                                }
							}
						
								// Closes the scan once the current airport's block ends. The break
								// leaves the read loop, and writef also stops the while test.
								if (rwReader.Contains("</ICAO>") && varF) {
                                
                                writef = true;
									break;
								
							}
						}
					}
				}
			}
			else {
				File.AppendAllText(@"temp\Log.txt", systemTime + " File not exists: " + dirp + Environment.NewLine);
			}
			
			systemTime = DateTime.Now.ToString("HH:mm:ss");
			File.AppendAllText(@"temp\Log.txt", systemTime + " Found: " + counter.ToString() + " runways at: " + alternateIcao + Environment.NewLine);
            // Mheading is a 16-bit angle; multiplying by 360/65536 gives degrees, so 16384 becomes
            // 90.
            File.AppendAllText(@"temp\Log.txt", systemTime + " Magnetic Var runways.xml file: " + compass.ToString() + "  FSUIPC Offset: " + (MainForm.Mheading.Value*360/65536).ToString() + Environment.NewLine);
            writef = false;
			int i = 0;
			int j = 0;
			int runwayCount = counter;
			counter = 0;
			// The heading window is ±10 degrees. It widens to ±45 when fewer than 3 runways were
			// found or when findnav is set.
			int scope = 10;
			int scope2 = -10;
			if(runwayCount < 3) {
				scope = 45;
				scope2 = -45;
			}
			if(findnav) {
				scope = 45;
				scope2 = -45;
			}
			// First pass, for ILS runways: it stops at the first runway that passes both heading
			// tests and whose ILS frequency matches NAV1.
			while (counter < runwayCount && !writef) {
				counter++;
				hdg = Srw[counter, 4];
				heading1 = Convert.ToDouble(hdg, CreateSpecificCulture("en-GB"));
				// Runway heading minus aircraft course; only runways inside the window go on.
				heading2 = heading1 - courseplane;
				if (heading2 <= scope && heading2 >= scope2) {
					j = 1;
					lat = Srw[counter, 8];
					lon = Srw[counter, 9];
					latd = Convert.ToDouble(lat, CreateSpecificCulture("en-GB"));
					lond = Convert.ToDouble(lon, CreateSpecificCulture("en-GB"));
					this.lattrs = latd;
					this.lontrs = lond;
					// Bearing from the aircraft to the runway start, reduced by Mheading and
					// brought into 0 to 360.
					var nhgCrs = CalCourse(Form4.lat, Form4.lon, latd, lond);
                    mheading = MainForm.Mheading.Value*360/65536;
					nhgCrs = Math.Round(nhgCrs - mheading);
					if (nhgCrs < 0) { nhgCrs = nhgCrs + 360; }
                    if (nhgCrs > 360) { nhgCrs = nhgCrs - 360; }
                    // The same shift is applied to both values, so their difference is kept while
                    // heading1 moves away from the 0/360 seam.
                    if (heading1 > 270) {
                        heading1 = heading1 - 90;
                        nhgCrs = nhgCrs - 90;
                    }
                    if (heading1 < 90) {
                        heading1 = heading1 + 90;
                        nhgCrs = nhgCrs + 90;
                    }
					systemTime = DateTime.Now.ToString("HH:mm:ss");
					File.AppendAllText(@"temp\Log.txt", systemTime + " Check RW Ils: (" + counter.ToString() + ")  RW: " + Srw[counter, 1] + "  HDG RW: " + Srw[counter, 4] + "  ILS RW: " + Srw[counter, 5] + "  ILS Plane: " + this.ilsfreqPlane.ToString() + "  CRS: " + nhgCrs.ToString() + "  HDG: "  + heading1.ToString() +  "  Rw Width: " +  RwWidth[counter].ToString() + "  Rw Elev: " + RwElev[counter].ToString() + Environment.NewLine);


					
					// The second test requires the bearing to the threshold to be close to the
					// runway heading, so the aircraft must be roughly on the runway's line.
					heading2 = heading1 - nhgCrs;

					if (heading2 <= scope && heading2 >= scope2) {
						ilsFreqText2 = Srw[counter, 5];
						ilsSlopeText = Srw[counter, 7];
						this.ilsfreq = Convert.ToDouble(ilsFreqText2, CreateSpecificCulture("en-GB"));
						// The glide slope is taken from the XML only for FSX, FS9 or when there is
						// no SimConnect connection.
						if(MainForm.simversion == "FSX" || MainForm.simversion == "FS9" || my_simconnect == null ) {
							this.slopedegrees = Convert.ToDouble(ilsSlopeText, CreateSpecificCulture("en-GB"));
							File.AppendAllText(@"temp\Log.txt", systemTime + " SlopeDegrees: "  + this.slopedegrees.ToString()  + Environment.NewLine);
						}
						// Needs an exact match between the ILS value from the XML and the decoded
						// NAV1 frequency, and also needs navlat1set.
						if (this.ilsfreq == this.ilsfreqPlane  && navlat1set) {
							runWayWidth = Convert.ToInt16(RwWidth[counter]);
							rwW = Convert.ToString(runWayWidth);
							alterElevLandTake = RwElev[counter];
							j = j + 1;
							runwayname = Srw[counter, 1];
							lenrw = Srw[counter, 2];
							wks = Srw[counter, 3];
							hdg = Srw[counter, 4];
							ilsFreqText2 = Srw[counter, 5];
							ilsid = Srw[counter, 6];
							ilsSlopeText = Srw[counter, 7];
							this.runwayslope = ilsSlopeText;
							lat = Srw[counter, 8];
							lon = Srw[counter, 9];
							this.latRw = Convert.ToDouble(lat, CreateSpecificCulture("en-GB"));
							this.lonRw = Convert.ToDouble(lon, CreateSpecificCulture("en-GB"));
							runwaylength = Convert.ToDouble(lenrw, CreateSpecificCulture("en-GB"));
							surfaceRw = wks;
							systemTime = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText(@"temp\Log.txt", systemTime + " Found RW Ils: " + runwayname + "  Freq: " + this.ilsfreq.ToString() + "  GS: " + this.slopedegrees.ToString() + Environment.NewLine);
							rwhdgfind = true;
							writef = true;
							if(!varF) {
								break;
							}
							
							// Builds the id of the opposite end: add 18 and wrap above 36, swap L
							// and R, and keep C. For example 09L gives 27R and 27 gives 09.
							if(varF) {
								var rwNum = "";
								string runwayN = "";
								int runwayNN = 0;
								bool startR = false;
								if(runwayname.Contains("L")) {
									rwNum = "R";
									runwayN = runwayname.Remove(runwayname.Length - 1,1);
									runwayNN = Convert.ToInt16(runwayN);
									runwayNN = runwayNN + 18;
									if(runwayNN > 36) {
										runwayNN = runwayNN - 36;
									}
									rwNum = String.Format("{0:00}", runwayNN) + rwNum;
								}
								else if(runwayname.Contains("R")) {
									rwNum = "L";
									runwayN = runwayname.Remove(runwayname.Length - 1,1);
									runwayNN = Convert.ToInt16(runwayN);
									runwayNN = runwayNN + 18;
									if(runwayNN > 36) {
										runwayNN = runwayNN - 36;
									}
									rwNum = String.Format("{0:00}", runwayNN) + rwNum;
								}
								else if(runwayname.Contains("C")) {
									rwNum = "C";
									runwayN = runwayname.Remove(runwayname.Length - 1,1);
									runwayNN = Convert.ToInt16(runwayN);
									runwayNN = runwayNN + 18;
									if(runwayNN > 36) {
										runwayNN = runwayNN - 36;
									}
									rwNum = String.Format("{0:00}", runwayNN) + rwNum;
								}
								else {
									runwayNN = Convert.ToInt16(runwayname);
									runwayNN = runwayNN + 18;
									if(runwayNN > 36) {
										runwayNN = runwayNN - 36;
									}
									rwNum = String.Format("{0:00}", runwayNN) + rwNum;
								}
								start1 = false;
								// Re-reads the file from the first line that contains the ICAO.
								// After the reciprocal's Runway tag, the first Lat and Lon give
								// endLat/endLon, and the Lon line ends the search.
								using (StreamReader sr = new StreamReader(dirp)) {
									while (!sr.EndOfStream) {
										rwReader = sr.ReadLine();
										if(rwReader.Contains(alternateIcao))
										start1= true;
										if(start1) {
                                    

											if (rwReader.Contains("<Runway id=\"" + rwNum)) { 
												startR = true;
											}
											
											if (rwReader.Contains("<Lat>") && startR) { 
												rwReader = rwReader.Trim();
												rwReader = rwReader.Remove(0,5);
												rwReader = rwReader.Remove(rwReader.Length - 6,6);
												lat = rwReader;
												this.endLat = Convert.ToDouble(lat, CreateSpecificCulture("en-GB"));
											}

									
											if (rwReader.Contains("<Lon>") && startR) { 
												rwReader = rwReader.Trim();
												rwReader = rwReader.Remove(0,5);
												rwReader = rwReader.Remove(rwReader.Length - 6,6);
												lon = rwReader;
												this.endLon = Convert.ToDouble(lon, CreateSpecificCulture("en-GB"));
												systemTime = DateTime.Now.ToString("HH:mm:ss");
												File.AppendAllText(@"temp\Log.txt", systemTime + " 2  rwlat: " + this.latRw.ToString() + "  rwlon: " + this.lonRw.ToString() + "  endlat: " + this.endLat.ToString() + "  endlon: " + this.endLon.ToString() + " rw " + rwNum + Environment.NewLine);
												rwLatWidth = latRw;
                                                rwLonWidth = lonRw;
												// The runway length comes from the
												// threshold-to-far-end distance. The log reports it
												// in nautical miles.
												lengthRw = Distance(latRw, lonRw, endLat, endLon);
												File.AppendAllText(@"temp\Log.txt", systemTime + " Determine RW Length : " + lengthRw.ToString() + " Nm.  " + Environment.NewLine);
												lengthRW = Convert.ToInt16(lenrw);
												writef = true;
												break;
											}
						
                                    	}
                                	}
                            	}
                        	}
						}
					else {

							// Stores the lined-up error for runways that passed the course window
							// but had no ILS match, when ilss is false.
							if(!ilss) {
								i = i + 1;
								deviation[counter] = Math.Abs(heading1 - nhgCrs);
							}
					}
					
					
					}
				}
				else {
					// A runway outside the course window gets 19.
					deviation[counter] = 19;
				}
				
				
			}
			
			
			counter = 0;
            delta = 0.0;
            delta2 = 0.0;

			

			// Second pass, for runways without an ILS match: it runs only if the first pass chose
			// nothing, and scores every runway. Here the bearing is reduced by compass, the XML
			// magnetic variation, and not by Mheading.
			while (counter < runwayCount && !writef) {
				counter++;
				delta = deviation.Min();
				lat = Srw[counter, 8];
				lon = Srw[counter, 9];
				wks = Srw[counter, 3];
				surfaceRw = wks;
				latd = Convert.ToDouble(lat, CreateSpecificCulture("en-GB"));
				lond = Convert.ToDouble(lon, CreateSpecificCulture("en-GB"));
				this.lattrs = latd;
				this.lontrs = lond;
				var nhgCrs = CalCourse(Form4.lat, Form4.lon, latd, lond);
                mheading = compass;
				nhgCrs = Math.Round(nhgCrs - mheading);
                if (nhgCrs < 0) { nhgCrs = nhgCrs + 360; }
                if (nhgCrs > 360) { nhgCrs = nhgCrs - 360; }
                 heading1 = Convert.ToDouble(Srw[counter, 4], CreateSpecificCulture("en-GB"));

				if (heading1 > 270) {
                 heading1 = heading1 - 90;
                 nhgCrs = nhgCrs - 90;
				}
                 if (heading1 < 90) {
				 heading1 = heading1 + 90;
                 nhgCrs = nhgCrs + 90;
				 }
				// Here the shifted bearing is wrapped again, which removes the seam. For example,
				// heading 5 and bearing 358 become 95 and 448→88, giving a difference of 7.
				if (nhgCrs > 360) { nhgCrs = nhgCrs - 360; }
                 if (nhgCrs < 0) { nhgCrs = nhgCrs + 360; }
				
				var extLattz = 0.0;
				// The runway ends come from the r5.csv arrays, so the row number must match the
				// XML order.
				this.latRw = RwLat[counter];
				this.lonRw = RwLon[counter];

                // Projects a point 3000 m past the far end along the runway, then a point 6000 m
                // before the threshold along the reverse bearing. Both are stored before
                // distDeviation is called with only the aircraft position.
                extLattz = DegreeBearing(latRw, lonRw, RwLatEnd[counter], RwLonEnd[counter]);
				Extended(RwLatEnd[counter], RwLonEnd[counter], 3000,extLattz);
				extLattz = DegreeBearing(RwLatEnd[counter], RwLonEnd[counter],latRw ,lonRw );
				ExtendedRw(latRw, lonRw, 6000,extLattz);
                 deviation[counter] = Math.Round(distDeviation(Form4.lat, Form4.lon), 2);
                deviationMin[counter] = Math.Round((deviation[counter]),2);
				systemTime = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText(@"temp\Log.txt", systemTime + " Check RW NoIls: (" + counter.ToString() + ")  RW: " + Srw[counter, 1] + "  HDG RW: " + Srw[counter, 4] + "  CRS: " + nhgCrs.ToString() + "  HDG: "  + heading1.ToString() + "  Deviation in meters " + Math.Round(deviationMin[counter],2));
					// A runway whose heading differs from the bearing by more than 10 degrees (45
					// with fewer than 3 runways) gets 10000 and so cannot be the minimum.
					int scope3 = 10;
					if(runwayCount < 3) {
						scope3 = 45;
					}
				delta2 = heading1 - nhgCrs;
                 if (delta2 < 0) delta2 = delta2 * -1;
  					if (delta2 > scope3) {
 				 deviationMin[counter] = 10000;
 				 File.AppendAllText(@"temp\Log.txt", "  Dismissed" + Environment.NewLine);
				  } else {
					File.AppendAllText(@"temp\Log.txt", Environment.NewLine);
				}
                lineUp[counter] = Convert.ToInt16(delta2);
				

				}

				int scope4 = 10;
				if(runwayCount < 3) {
						scope4 = 45;
					}
				int lineupNum = 0;
				j = counter;
				
				// lineupNum is only logged. i is the first slot holding the smallest deviation.
				lineupNum = lineUp.Min();
                delta = deviationMin.Min();
                i = Array.IndexOf(deviationMin, delta);
		       File.AppendAllText(@"temp\Log.txt", systemTime + " Minimum Deviation: " + delta.ToString() + " Index Rw: " + i.ToString() + Environment.NewLine);
				// If every runway was dismissed, the minimum is slot 0's 1000 with lineUp 360, so
				// nothing is chosen and runwayname later becomes "unknown".
				if(lineUp[i] < scope4 && deviationMin[i] == delta) {
					
					runWayWidth = Convert.ToInt16(RwWidth[i]);
					rwW = Convert.ToString(runWayWidth);
					alterElevLandTake = RwElev[i];
					runwayname = Srw[i, 1];
					lenrw = Srw[i, 2];
					wks = Srw[i, 3];
					hdg = Srw[i, 4];
					ilsFreqText2 = Srw[i, 5];
					ilsid = Srw[i, 6];
					ilsSlopeText = Srw[i, 7];
					this.runwayslope = ilsSlopeText;
					lat = Srw[i, 8];
					lon = Srw[i, 9];
					latd = Convert.ToDouble(lat, CreateSpecificCulture("en-GB"));
					lond = Convert.ToDouble(lon, CreateSpecificCulture("en-GB"));
					this.lattrs = latd;
					this.lontrs = lond;
					this.latRw = Convert.ToDouble(lat, CreateSpecificCulture("en-GB"));
                	this.lonRw = Convert.ToDouble(lon, CreateSpecificCulture("en-GB"));
                	runwaylength = Convert.ToDouble(lenrw, CreateSpecificCulture("en-GB"));
                	surfaceRw = wks;
					File.AppendAllText(@"temp\Log.txt", systemTime + " Found RW NoIls: (" + i.ToString() + ")  " + runwayname + "  Line Up Degrees: " + lineupNum.ToString() +  "  Elev Rw: " + RwElev[i].ToString() + "  Rw Width: " + rwW + Environment.NewLine);
					rwhdgfind = true;
					writef = true;
					// Clearing findnav also returns the next call to the ±10-degree window, unless
					// fewer than 3 runways are found.
					findnav = false;
						
					if (varF) {	
								var rwNum = "";
								string runwayN = "";
								int runwayNN = 0;
								bool startR = false;
								if(runwayname.Contains("L")) {
									rwNum = "R";
									runwayN = runwayname.Remove(runwayname.Length - 1,1);
									runwayNN = Convert.ToInt16(runwayN);
									runwayNN = runwayNN + 18;
									if(runwayNN > 36) {
										runwayNN = runwayNN - 36;
									}
									rwNum = String.Format("{0:00}", runwayNN) + rwNum;
								}
								else if(runwayname.Contains("R")) {
									rwNum = "L";
									runwayN = runwayname.Remove(runwayname.Length - 1,1);
									runwayNN = Convert.ToInt16(runwayN);
									runwayNN = runwayNN + 18;
									if(runwayNN > 36) {
										runwayNN = runwayNN - 36;
									}
									rwNum = String.Format("{0:00}", runwayNN) + rwNum;
								}
								else if(runwayname.Contains("C")) {
									rwNum = "C";
									runwayN = runwayname.Remove(runwayname.Length - 1,1);
									runwayNN = Convert.ToInt16(runwayN);
									runwayNN = runwayNN + 18;
									if(runwayNN > 36) {
										runwayNN = runwayNN - 36;
									}
									rwNum = String.Format("{0:00}", runwayNN) + rwNum;
								}
								else {
									runwayNN = Convert.ToInt16(runwayname);
									runwayNN = runwayNN + 18;
									if(runwayNN > 36) {
										runwayNN = runwayNN - 36;
									}
									rwNum = String.Format("{0:00}", runwayNN) + rwNum;
								}
								start1 = false;
								// Here the reciprocal's FSStartLat/FSStartLon, not Lat/Lon, give
								// the far end.
								using (StreamReader sr = new StreamReader(dirp)) {
									while (!sr.EndOfStream) {
										rwReader = sr.ReadLine();
										if(rwReader.Contains(alternateIcao))
										start1= true;
										if(start1) {
                                    

											if (rwReader.Contains("<Runway id=\"" + rwNum)) { 
												startR = true;
											}
											
									  		if (rwReader.Contains("<FSStartLat>") && startR) { 
												rwReader = rwReader.Trim();
												rwReader = rwReader.Remove(0,12);
												rwReader = rwReader.Remove(rwReader.Length - 13,13);
												lat = rwReader;
												this.endLat = Convert.ToDouble(lat, CreateSpecificCulture("en-GB"));
											}

									
											if (rwReader.Contains("<FSStartLon>") && startR) { 
												rwReader = rwReader.Trim();
												rwReader = rwReader.Remove(0,12);
												rwReader = rwReader.Remove(rwReader.Length - 13,13);
												lon = rwReader;
												this.endLon = Convert.ToDouble(lon, CreateSpecificCulture("en-GB"));
												writef = true;
												break;
											}
						
                                    	}
                                	}
								}
							File.AppendAllText(@"temp\Log.txt", systemTime + " 3  rwlat: " + this.latRw.ToString() + "  rwlon: " + this.lonRw.ToString() + "  endlat: " + this.endLat.ToString() + "  endlon: " + this.endLon.ToString() + " rw " + rwNum + Environment.NewLine);
							lengthRw = Distance(latRw, lonRw, endLat, endLon);
							rwLatWidth = latRw;
                            rwLonWidth = lonRw;
							// Feet come from nautical miles × 1852 × 3.2808399, so 1.5 NM gives
							// 2778 m, which is 9114 ft.
							File.AppendAllText(@"temp\Log.txt", systemTime + " Determine RW Length : " + lengthRw.ToString() + " Nm.  " + (Math.Round((lengthRw * 1852 * 3.2808399))).ToString() + " Ft." + Environment.NewLine);
							lengthRW = Convert.ToInt16(lenrw);
							
								
					}

				}
			
			// If no runway was chosen, hdg still holds the heading last read by the loops.
			rwhdg = hdg;
			if(!writef) {
				runwayname = "unknown";
			}
			systemTime = DateTime.Now.ToString("HH:mm:ss");
            // Recomputes the extended points from the final threshold and far end, overwriting the
            // per-runway values left by the second pass.
            if (rwhdgfind) {
                 heading1 = 0;
                 heading1 = DegreeBearing(latRw, lonRw, endLat, endLon);
				 Extended(endLat, endLon, 3000,heading1);
				 heading1 = DegreeBearing(endLat, endLon ,latRw ,lonRw );
				 ExtendedRw(latRw, lonRw, 6000,heading1);
				 // AGL is the chart altitude converted from metres to feet, minus the airport
				 // elevation read from the XML.
				 File.AppendAllText(@"temp\Log.txt", systemTime + " Searching for RW at: " + alternateIcao + " - Runway found: " + runwayname + " - Heading aircraft: " + Convert.ToInt16(heading).ToString() + " - ILS: " + this.ilsfreq.ToString() + " - ILS Aircraft NAV1: " + this.ilsfreqPlane.ToString() + " - Distance Airport: " + Math.Round(dist, 2).ToString() + " - " + (Math.Round(MainForm.AltChart.Value * 3.2808399) - alternateElev) +" Ft. (AGL) "+ Environment.NewLine);
			}
			else 
			{
				File.AppendAllText(@"temp\Log.txt", systemTime + " Searching for RW at: " + alternateIcao + " - Runway NOT found  - Heading aircraft: " + Convert.ToInt16(heading).ToString() + " - ILS: " + this.ilsfreq.ToString() + " - ILS Aircraft NAV1: " + this.ilsfreqPlane.ToString() + " - Distance Airport: " + Math.Round(dist, 2).ToString() + " - " + (Math.Round(MainForm.AltChart.Value * 3.2808399) - alternateElev) +" Ft. (AGL) "+ Environment.NewLine);
			
            lblApproaches.Text = "Phase : Searching for Runway";
			}
		}

        /// <summary>
        /// Loads the runway ends of icao into the Rw arrays from index 1, in file order, which must
        /// be the order runways.xml lists them (findrw and findrwDepart index both alike). indexrw
        /// is their count; the arrays keep at least 3 slots, which Raas reads.
        /// r5.csv rows: ICAO,Runway (number 3 digits + 0 none/1 L/2 R/3 C),Latitude,Longitude,
        /// Latitude far end,Longitude far end,Heading (magnetic),Length ft,Width ft,Elevation ft
        /// </summary>
        public void findRunwayWidth(string icao) {
            // Rows are matched by the prefix "ICAO,", so a code that merely starts with the same
            // letters does not match.
            string time = DateTime.Now.ToString("HH:mm:ss");
            string path = File.Exists("r5.csv") ? "r5.csv" : MainForm.pathfsexe + "\\r5.csv";
            var gb = CreateSpecificCulture("en-GB");
            var rows = new System.Collections.Generic.List<string[]>();
            try {
                foreach (string line in File.ReadLines(path)) {
                    if (line.StartsWith(icao + ",")) {
                        rows.Add(line.Split(','));
                    }
                }
            }
            catch (Exception ex) {
                File.AppendAllText(@"temp\Log.txt", time + " Finds Runway Data " + ex.Message + Environment.NewLine);
                runWayWidth = 201;
                rwW = "NA";
            }
            indexrw = rows.Count;
            // Slot 0 stays unused and at least 3 slots exist: 0 rows give 3 slots and 4 rows give
            // 5.
            int n = Math.Max(indexrw + 1, 3);
            RwName = new string[n];
            RwLat = new double[n];
            RwLon = new double[n];
            RwLatEnd = new double[n];
            RwLonEnd = new double[n];
            RwHdg = new double[n];
            RwLength = new double[n];
            RwWidth = new double[n];
            RwElev = new double[n];
            RwDistance = new double[n];
            RwDeviation = new double[n];
            // The number parsing here is outside the try, so a malformed field throws to the
            // caller.
            for (int i = 1; i <= indexrw; i++) {
                string[] v = rows[i - 1];
                RwName[i] = v[1];
                RwLat[i] = Convert.ToDouble(v[2], gb);
                RwLon[i] = Convert.ToDouble(v[3], gb);
                RwLatEnd[i] = Convert.ToDouble(v[4], gb);
                RwLonEnd[i] = Convert.ToDouble(v[5], gb);
                RwHdg[i] = Convert.ToDouble(v[6], gb);
                RwLength[i] = Convert.ToDouble(v[7], gb);
                RwWidth[i] = Convert.ToDouble(v[8], gb);
                RwElev[i] = Convert.ToDouble(v[9], gb);
            }
            File.AppendAllText(@"temp\Log.txt", time + " Runway ends in r5.csv at " + icao + ": " + indexrw + Environment.NewLine);
        }

        /// <summary>
        /// Destination point on a sphere of radius 6378001 m, for a start point in degrees, a
        /// distance in metres and a bearing in degrees clockwise from north. For example, from 0,0
        /// going 3000 m at bearing 90, latitude stays 0 and longitude becomes 3000/6378001 rad ≈
        /// 0.02695°.
        /// </summary>
        public void Extended(double Lat, double Lon, double distance, double bearing) {
            var R = 6378001.0;
            var Lat1 = Lat * (Math.PI / 180);
            var Lon1 = Lon * (Math.PI / 180);
            var Bearing2 = bearing * (Math.PI / 180);
            // Latitude of the end point from the angular distance distance/R.
            var x = Math.Asin(Math.Sin(Lat1) * Math.Cos(distance / R) + Math.Cos(Lat1) * Math.Sin(distance / R) * Math.Cos(Bearing2));
            // Longitude offset via Atan2, which uses the new latitude x, so x must be computed
            // first.
            var y = Lon1 + Math.Atan2(Math.Sin(Bearing2) * Math.Sin(distance / R) * Math.Cos(Lat1), Math.Cos(distance / R) - Math.Sin(Lat1) * Math.Sin(x));
            extEndLat = x * (180 / Math.PI);
            extEndLon = y * (180 / Math.PI);
            
        }
		
    
        /// <summary>
        /// The same destination-point formula with a 6376500 m radius. It writes extRwLat/extRwLon,
        /// so it does not overwrite the point from Extended.
        /// </summary>
        public void ExtendedRw(double Lat, double Lon, double distance, double bearing) {
            var R = (double)(6376.5 * 1000);
            var Lat1 = Lat * (Math.PI / 180);
            var Lon1 = Lon * (Math.PI / 180);
            var Bearing2 = bearing * (Math.PI / 180);
            var x = Math.Asin(Math.Sin(Lat1) * Math.Cos(distance / R) + Math.Cos(Lat1) * Math.Sin(distance / R) * Math.Cos(Bearing2));
            var y = Lon1 + Math.Atan2(Math.Sin(Bearing2) * Math.Sin(distance / R) * Math.Cos(Lat1), Math.Cos(distance / R) - Math.Sin(Lat1) * Math.Sin(x));
            extRwLat = x * (180 / Math.PI);
            extRwLon = y * (180 / Math.PI);
            
        }

	}
}
