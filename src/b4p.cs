/*
 * Runs a converted Basic4ppc GPS program as a single class, whose fields hold every form, control,
 * library object and program variable. The constructor builds the helper objects, finds the
 * program folder, runs initialize, _globals and __main_app_start in that order, then runs the
 * message loop on shownForm if one was set. Program variables are kept as strings and are parsed
 * with the shared culture cul wherever they are used, and an empty string counts as 0. Each event
 * handler catches its own exceptions and passes them to ShowError. The GPS handler redraws a
 * status panel, and the compass draws the sun's azimuth from the stored latitude and longitude.
 * CloseProgram closes streams and disposes the registered controls.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Dbasic;

namespace Dbasic {
	public partial class b4p {
		/// <summary>
		/// Used with foreBrush below as the shared colour Violet until other code changes them.
		/// </summary>
		public System.Drawing.Color transColor=Color.Violet;
		public Dbasic.EnhancedControls.CEnhancedForm mainForm;
		public Dbasic.EnhancedControls.CEnhancedForm shownForm;
		public System.Drawing.SolidBrush foreBrush=new SolidBrush(Color.Violet);
		public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
		/// <summary>
		/// htControls maps control names to the control objects. AddRuntimeEvent, ShowError and
		/// CloseProgram all look up or walk this table.
		/// </summary>
		public Hashtable htSubs=new Hashtable();
		public Hashtable htControls=new Hashtable();
		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		public System.Text.ASCIIEncoding ae=new System.Text.ASCIIEncoding();
		public bool quitFlag;
		public string sender="";
		/// <summary>
		/// Holds open IStream objects by key. CloseProgram closes each one and then empties the
		/// table.
		/// </summary>
		public Hashtable htStreams=new Hashtable();
		private Random rnd=new Random();
		private Other Other;
		private string[] localVars;
		public string dateFormat;
		public string timeFormat;
		public string b4pdir;
		/// <summary>
		/// Kept as the text "true" or "false" rather than a bool, and compared with
		/// CompareTo("true") in the handlers.
		/// </summary>
		private string cPPC;
		public System.Threading.Thread tdRunning;
		public Exception lastError;
		private string[] var__main_args;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmscancomports;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton115;
		private System.Collections.ArrayList __main_al1;
		private Dbasic.EnhancedControls.CEnhancedListBox __main_lbcom;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmcompass;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton110;
		private Dbasic.EnhancedControls.CEnhancedTimer __main_timercomp;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgbuttaz;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgbuttalt;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgbuttupdate;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmfiles;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label169;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label168;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton118;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_labfile;
		private System.Collections.ArrayList __main_aldirs;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttcombine;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttviewgoo;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttfiledelete;
		private System.Windows.Forms.SaveFileDialog __main_saved;
		private System.Collections.ArrayList __main_alfiles;
		private Dbasic.EnhancedControls.CEnhancedListBox __main_lstfiles;
		private Dbasic.EnhancedControls.CEnhancedListBox __main_lstdirs;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmhelp;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton116;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_txthelp;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmabout;
		private Dbasic.EnhancedControls.CEnhancedImage __main_image1;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_lababout;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmsavegoogle;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton117;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label159;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttphotodn;
		private Dbasic.EnhancedControls.CEnhancedCheckBox __main_chkaddnamedate;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttantenna;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttcaptionclear;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttdescclear;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttphotoup;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgoomanage;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttgoosave;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_cmbgoocom;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_txtgooname;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_txttitle;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_txtdescription;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_cmbextention;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label162;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label91;
		private Dbasic.EnhancedControls.CEnhancedCheckBox __main_chkset;
		private Dbasic.EnhancedControls.CEnhancedForm __main_frmgps;
		/// <summary>
		/// Holds image entries passed to GetBitmapFromString. Index 2 is the GPS panel background
		/// and index 1 is the compass face.
		/// </summary>
		private System.Collections.ArrayList __main_imglist;
		private System.Collections.ArrayList __main_alquick;
		private Dbasic.EnhancedControls.CEnhancedPanel __main_pansetting;
		private Dbasic.EnhancedControls.CEnhancedCheckBox __main_chkdecimal;
		private Dbasic.EnhancedControls.CEnhancedCheckBox __main_chkdst;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imagebutton119;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_labtz;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_cmbpfile;
		private Dbasic.EnhancedControls.CEnhancedTimer __main_timerreg;
		private Dbasic.EnhancedControls.CEnhancedButton __main_butthelp;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttsetting;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_imgsat;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttsavekml;
		private Dbasic.EnhancedControls.CEnhancedImageButton __main_buttopengps;
		private Dbasic.EnhancedControls.CEnhancedTimer __main_timer1;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label157;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label155;
		private Dbasic.EnhancedControls.CEnhancedCheckBox __main_chktokyo;
		private Dbasic.EnhancedControls.CEnhancedCheckBox __main_chkampm;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_txtauthor;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_txtdocument;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_txtserver;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label124;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label158;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnufile;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuabout;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuhelp;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuregister;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusep1;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnugpssetting;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuscancom;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusep3;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnubacklight;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusep4;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuminimize;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuexit;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuactions;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnugoogle;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuclipboard;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusep5;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnusetsystemdatetime;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuopenge;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mnucompass;
		private Registry.Registry __main_reg;
		private Hardware __main_hard;
		private ControlsExDevice.InputBox __main_input;
		private GPS.GPSConverter __main_converter;
		private SysTime.SysTime __main_systime;
		private GPS.GPSDriver __main_gps;
		private Regex.Regex __main_regex1;
		private Regex.Match __main_match1;
		private NotifyIconNS.NotifyIcon __main_ni;
		private string var__main_imgcnt="";
		private string var__main_geo_alt="";
		private string var__main_rad="";
		private string var__main_raz="";
		/// <summary>
		/// Toggle state of the GPS connection as "true" or "false", flipped by
		/// __main_buttopengps_click.
		/// </summary>
		private string var__main_switch="";
		private string var__main_dtz="";
		private string var__main_regkey="";
		private string var__main_pi="";
		private string var__main_gpscnt="";
		private string var__main_status="";
		private string var__main_sl="";
		private string var__main_gb="";
		private string var__main_ggh="";
		private string var__main_sv="";
		private string var__main_dez="";
		private string var__main_zt="";
		private string var__main_ho="";
		private string var__main_ggl="";
		private string var__main_ggb="";
		private string var__main_pnpid="";
		private object var__main_subkeys;
		private string var__main_honyaku="";
		private string var__main_az="";
		private string var__main_geo_lat="";
		private string var__main_gl="";
		private string var__main_pfile="";
		private string var__main_geo_lon="";
		private string var__main_n="";
		private string var__main_t="";
		private string var__main_curfile="";
		private object var__main_values;
		private object var__main_words;
		private string var__main_jd="";
		private object var__main_utm;
		private object var__main_zti;
		private object var__main_controls;
		private string var__main_browser="";
		private string var__main_dummy="";
		private string var__main_pi2="";
		private string var__main_ep="";
		private string var__main_samples="";
		private string var__main_gpson="";
		private string var__main_backlight="";
		private int err__main_buttcombine_click;
		private int err__main_setfilename;
		private int err__main_mnusetsystemdatetime_click;
		private int err__main_mnuscancom_click;
		/// <summary>
		/// Culture used by every Parse and ToString in the handlers, so numbers round-trip with the
		/// same decimal separator.
		/// </summary>
		public static System.Globalization.CultureInfo cul;
		private static void Main(string[] args) {
			new b4p(args);
		}// Main
		/// <summary>
		/// The order of steps matters. CEnhancedObject and Other must exist before initialize runs,
		/// args is stored before the program starts, and _globals sets the default variable values
		/// before __main_app_start reads them. If no form was shown, the constructor returns
		/// without a message loop.
		/// </summary>
		public b4p(string[] args) {
			try {
				CEnhancedObject=new Dbasic.EnhancedControls.CEnhancedObject(this);
				Other=new Other(this);
				dateFormat="MM/dd/yyyy";
				timeFormat="HH:mm";
				tdRunning=System.Threading.Thread.CurrentThread;
				b4pdir=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
				cPPC="true";
				// CodeBase's folder begins with "file:\" on Windows and "file:/" under Mono on Linux.
				// "file:\", or "file:" before a "/", is removed to leave a plain absolute folder path.
				if (b4pdir.StartsWith(@"file:\") || b4pdir.StartsWith("file:/")) {
					// Worked example: "file:\C:\App" has '\' at index 5, so 6 characters are
					// removed, leaving "C:\App". "file:/home/app" has '/' at index 5, so 5 are
					// removed, leaving "/home/app".
					b4pdir=b4pdir.Remove(0,b4pdir[5]=='/' ? 5 : 6);
					// cPPC becomes "false" only when the path had a file prefix and the platform
					// is not Windows CE. Otherwise it stays "true".
					if (System.Environment.OSVersion.Platform!=System.PlatformID.WinCE)cPPC="false";
				}
				var__main_args=args;
				initialize();
				_globals();
				__main_app_start();
				// Application.Run blocks until shownForm closes. Any exception during start-up
				// ends in the message box below instead of the loop.
				if (shownForm!=null)Application.Run(shownForm);
			} catch (Exception ex) {
				MessageBox.Show("Error loading program.\n"+ex.Message,"Basic4ppc",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return ;
			}
		}//b4p
		private void AddRuntimeEvent(string name,string eventName,string subName) {
			// Controls that implement IEnhancedControl register the event themselves. Any other
			// object is handed, with its name, to CEnhancedObject to wire up.
			if (htControls[name] is IEnhancedControl)((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName,subName);else CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName);
		}
		/// <summary>
		/// Treats "" and "0" as equal in either order, matching the rule that an empty variable
		/// reads as 0. For example, CompareEqual("", "0") is true, but CompareEqual("", "00") is
		/// false.
		/// </summary>
		public bool CompareEqual(string lSide, string rSide) {
			if (lSide=="" && rSide == "0" || lSide=="0" && rSide == "")return true;
			return lSide==rSide;
		}
		/// <summary>
		/// Only the left-empty, right-"0" case is widened here. RCompareEqual below covers the
		/// reverse order.
		/// </summary>
		public bool LCompareEqual(string lSide, string rSide) {
			if (lSide=="" && rSide == "0")return true;
			return lSide==rSide;
		}
		public bool RCompareEqual(string lSide, string rSide) {
			if (lSide=="0" && rSide == "")return true;
			return lSide==rSide;
		}
		/// <summary>
		/// Returns true when the program is quitting, either because quitFlag was already set or
		/// because the user answers No. Returns false when execution should continue.
		/// </summary>
		public bool ShowError(Exception ex,string subName) {
			Cursor.Current=Cursors.Default;
			if (quitFlag)return true;
			ArrayList list = new ArrayList();
			object obj;
			// Enabled timers are paused while the message box is open so they cannot raise further
			// events or errors behind it. Only the timers that were running are remembered, so
			// they can be restarted.
			foreach (DictionaryEntry de in htControls) {
				obj=de.Value;
				if (obj is Timer) {
					if (((Timer)obj).Enabled) {
						((Timer)obj).Enabled=false;
						list.Add(obj);
					}
				}
			}
			if (MessageBox.Show("An error occurred on sub "+subName+".\r\n\r\n"+ex.Message+"\r\nContinue?","Basic4ppc",MessageBoxButtons.YesNo,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1)==DialogResult.No) {
				quitFlag=true;
				if (mainForm!=null)mainForm.Close();
				return true;
			} else {
				// On Yes, only the timers paused above are re-enabled. Timers that were already
				// off stay off.
				foreach (Timer timer in list)
					timer.Enabled=true;
				return false;
			}
		}
		/// <summary>
		/// Setting quitFlag first makes any ShowError call raised during shutdown return at once
		/// without a dialog.
		/// </summary>
		public void CloseProgram() {
			quitFlag=true;
			shownForm=null;
			if (CEnhancedObject.htShemotAzamim!=null)CEnhancedObject.htShemotAzamim.Clear();
			foreach (DictionaryEntry de in htStreams) {
				((IStream)de.Value).Close();
			}
			htStreams.Clear();
			object ob;
			foreach (DictionaryEntry de in htControls) {
				ob=de.Value;
				// Forms other than mainForm are closed and timers are stopped. Every disposable
				// entry is then disposed, and a failing Dispose is ignored so the loop reaches the
				// rest.
				if (ob is Dbasic.EnhancedControls.CEnhancedForm && ob!=mainForm)((Dbasic.EnhancedControls.CEnhancedForm)ob).Close();
				else if (ob is Timer)((Timer)ob).Enabled=false;
				try{
					if (ob!=null && ob is IDisposable)((IDisposable)ob).Dispose();
				} catch {
				}
			}
			htControls.Clear();
			GC.Collect();
			Cursor.Current=Cursors.Default;
		}//b4p.CloseProgram
		private string __main_chkset_click() {
			try {
				// Index 0 and "no selection" (-1) both cancel the check, so the title is only
				// copied from a real entry at index 1 or above.
				if (__main_cmbgoocom.SelectedIndex<1) {
					__main_chkset.Checked=false;
					return "";
				}
				if (__main_chkset.Checked) {
					__main_txttitle.Text=__main_cmbgoocom.Items[__main_cmbgoocom.SelectedIndex].ToString();
				}else {
					__main_txttitle.Text="";
				}
				return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_chkset_click");return "";
			}
		}
		private string __main_buttgoomanage_click() {
			try {
				__main_loadkmlfiles();
				// On the device build, the View button is widened to 105 pixels and relabelled
				// before the file form is shown.
				if (cPPC.CompareTo("true")==0) {
					__main_buttviewgoo.Width=105;
					__main_buttviewgoo.Text="View in GM";
				}
				__main_frmfiles.show();
				__main_frmfiles.Refresh();
				// Lets the newly shown form paint before the handler returns.
				System.Windows.Forms.Application.DoEvents();
				return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_buttgoomanage_click");return "";
			}
		}
		private string __main_mnuclipboard_click() {
			try {
				// The text is "lat,lon" in the form the GPS handler last stored it. It is empty
				// until a valid fix has been decoded.
				__main_hard.SetClipboardData(var__main_geo_lat+","+var__main_geo_lon);
				return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_mnuclipboard_click");return "";
			}
		}
		private string __main_buttopengps_click() {
			try {
				// Flips the stored text. A value of "" or "false" becomes "true", and "true"
				// becomes "false". So the first press after _globals, which sets "false", opens
				// the GPS.
				var__main_switch=(!(var__main_switch.ToLower(cul)=="true")).ToString(cul).ToLower(cul);
				// The 240 by 136 panel background is redrawn first so the status text below is
				// written on a clean area.
				__main_frmgps.drawImage(__main_frmgps.graphics, this.Other.GetBitmapFromString(__main_imglist[2]), 0, 0, 240, 136);
				if (LCompareEqual(var__main_switch,"false")) {
					// Closing the GPS also stops timer1 and switches both antenna images to the
					// off picture.
					__main_gps.Close();
					__main_timer1.Enabled=false;
					__main_frmgps.drawString(__main_frmgps.graphics,"GPS OFF",10,20,15,400,400,Color.Black);
					__main_buttopengps.Text="Connect";
					__main_imgsat.MyBitmap=this.Other.GetBitmapFromString("ant-off.gif");
					__main_buttantenna.MyBitmap=this.Other.GetBitmapFromString("ant-off.gif");
					var__main_gpson="false";
				} else {
					__main_gps.Open();
					__main_buttopengps.Text="GPS ON";
					__main_frmgps.drawString(__main_frmgps.graphics,"Acquiring data...",10,20,15,400,400,Color.Black);
					__main_timer1.Enabled=true;
					var__main_gpson="true";
				}
				return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_buttopengps_click");return "";
			}
		}
		private string __main_gps_gpsdecoded() {
			string  var__main_output="";
			string  var__main_time="";
			try {
				// Position values are used only when latitude, longitude and altitude all differ
				// from the driver's InvalidData marker, compared by their text. Otherwise only the
				// antenna images are switched off and the panel keeps its last text.
				if ((__main_gps.Latitude.ToString(cul)!=__main_gps.InvalidData.ToString(cul)) 
					&& (__main_gps.Longitude.ToString(cul)!=__main_gps.InvalidData.ToString(cul)) 
					&& (__main_gps.SeaLevelAltitude.ToString(cul)!=__main_gps.InvalidData.ToString(cul))) {
					var__main_geo_lat=__main_gps.Latitude.ToString(cul);
					var__main_geo_lon=__main_gps.Longitude.ToString(cul);
					var__main_geo_alt=__main_gps.SeaLevelAltitude.ToString(cul);
					__main_imgsat.MyBitmap=this.Other.GetBitmapFromString("ant-on.gif");
					__main_buttantenna.MyBitmap=this.Other.GetBitmapFromString("ant-on.gif");
					var__main_time=(__main_gps.Time).ToString(cul);
					// The GPS time text is parsed as a count of ticks for a DateTime. The date and
					// time lines are then formatted with dateFormat and timeFormat and labelled
					// GMT.
					var__main_output="Date: "+new DateTime((long)(var__main_time=="" ? 0 : double.Parse(var__main_time,cul))).ToString(dateFormat,cul)+"\r\n";
					var__main_output+="Time: "+new DateTime((long)(var__main_time=="" ? 0 : double.Parse(var__main_time,cul))).ToString(timeFormat,cul)+" GMT\r\n";
					// With the decimal box unchecked, the coordinates go through
					// __main_gps2degrees. With it checked, the format "n6" prints six decimal
					// places followed by a degree sign.
					if (!__main_chkdecimal.Checked) {
						var__main_output+="Latitude: "+__main_gps2degrees(var__main_geo_lat)+"\r\n";
						var__main_output+="Longitude: "+__main_gps2degrees(var__main_geo_lon)+"\r\n";
					}else {
						var__main_output+="Latitude: "+(var__main_geo_lat=="" ? 0 : double.Parse(var__main_geo_lat,cul)).ToString("N6".ToLower(cul),cul)+'°'+"\r\n";
						var__main_output+="Longitude: "+(var__main_geo_lon=="" ? 0 : double.Parse(var__main_geo_lon,cul)).ToString("N6".ToLower(cul),cul)+'°'+"\r\n";
					}
					var__main_output+="Altitude: "+var__main_geo_alt+" m\r\n";
					// Each of the three values has its InvalidData text replaced by "-", so a
					// missing count shows as "-" instead of the marker.
					var__main_output+="Satellites: "+__main_gps.SatelliteUsedCount.ToString(cul).Replace(__main_gps.InvalidData.ToString(cul),"-")+"/"+__main_gps.SatellitesInViewCount.ToString(cul).Replace(__main_gps.InvalidData.ToString(cul),"-")+" PDOP: "+__main_gps.PositionDilutionOfPrecision.ToString(cul).Replace(__main_gps.InvalidData.ToString(cul),"-");
					__main_frmgps.drawImage(__main_frmgps.graphics, this.Other.GetBitmapFromString(__main_imglist[2]), 0, 0, 240, 136);
					__main_frmgps.drawString(__main_frmgps.graphics,var__main_output,11,15,15,400,400,Color.Black);
				} else {
						__main_imgsat.MyBitmap=this.Other.GetBitmapFromString("ant-off.gif");
						__main_buttantenna.MyBitmap=this.Other.GetBitmapFromString("ant-off.gif");
				}
				return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_gps_gpsdecoded");return "";
			}
		}
		private string __main_gettimezone() {
			try {
				// The "zzz" format gives the local UTC offset. For example, an offset of +09:00 is
				// stored as "+09.00" once ':' is replaced with '.'.
				timeFormat="zzz".Replace("M","m").Replace("S","s").Replace("T","t");
				var__main_zt=new DateTime(DateTime.Now.Ticks).ToString(timeFormat,cul).Replace(":",".");
				// timeFormat is left as "HH:mm:ss" afterwards, which the GPS date and time lines
				// then use.
				timeFormat="HH:mm:ss".Replace("M","m").Replace("S","s").Replace("T","t");
				return var__main_zt;
			} catch (Exception ex) {
				ShowError(ex,"__main_gettimezone");return "";
			}
		}
		private string __main_buttphotodn_click() {
			try {
				// An empty counter counts as 0, so the first press gives "-1". __main_setfilename
				// then runs with the new value.
				var__main_imgcnt=((var__main_imgcnt=="" ? 0 : double.Parse(var__main_imgcnt,cul))-1).ToString(cul);
				__main_setfilename();
				return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_buttphotodn_click");return "";
			}
		}
		private string __main_drawcompass() {
			string  var__main_xs="";
			string  var__main_ys="";
			try {
				// Dividing by rad, which holds the value of 180/π, turns the stored degrees into
				// radians. For example, a latitude of 45 becomes about 0.785.
				var__main_gl=((var__main_geo_lon=="" ? 0 : double.Parse(var__main_geo_lon,cul))/(var__main_rad=="" ? 0 : double.Parse(var__main_rad,cul))).ToString(cul);
				var__main_gb=((var__main_geo_lat=="" ? 0 : double.Parse(var__main_geo_lat,cul))/(var__main_rad=="" ? 0 : double.Parse(var__main_rad,cul))).ToString(cul);
				__main_frmcompass.drawImage(__main_frmcompass.graphics, this.Other.GetBitmapFromString(__main_imglist[1]),30,30,210,210);
				// juliandate runs before sunposition. The code below then treats az and ho as
				// angles in radians.
				__main_juliandate();
				__main_sunposition();
				// Places the sun marker on a circle of radius 75 around (120,120), with azimuth 0
				// at the top, growing clockwise because screen y points down. For example, az =
				// π/2 gives (195,120).
				var__main_xs=(120+System.Math.Sin(var__main_az=="" ? 0 : double.Parse(var__main_az,cul))*75).ToString(cul);
				var__main_ys=(120-System.Math.Cos(var__main_az=="" ? 0 : double.Parse(var__main_az,cul))*75).ToString(cul);
				__main_frmcompass.line(__main_frmcompass.graphics, 120,120,(int)(var__main_xs==""? 0 : double.Parse(var__main_xs,cul)),(int)(var__main_ys==""? 0 : double.Parse(var__main_ys,cul)),Color.White,false,false);
				__main_frmcompass.circle(__main_frmcompass.graphics,(int)(var__main_xs==""? 0 : double.Parse(var__main_xs,cul)),(int)(var__main_ys==""? 0 : double.Parse(var__main_ys,cul)),6,Color.Yellow,true);
				// Multiplying by rad turns the radian values back to whole degrees for the button
				// captions.
				__main_imgbuttaz.Text="Azimuth " + (Math.Round((var__main_az=="" ? 0 : double.Parse(var__main_az,cul))*(var__main_rad=="" ? 0 : double.Parse(var__main_rad,cul)),0)).ToString(cul)+'°';
				__main_imgbuttalt.Text="Altitude " + (Math.Round((var__main_ho=="" ? 0 : double.Parse(var__main_ho,cul))*(var__main_rad=="" ? 0 : double.Parse(var__main_rad,cul)),0)).ToString(cul)+'°';
				return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_drawcompass");return "";
			}
		}
		/// <summary>
		/// Rotates the ecliptic longitude elg and latitude ebg about the x axis by the obliquity
		/// ep, which is read from the field of that name. The results go into raz and dez rather
		/// than the return value, and each angle is in radians.
		/// </summary>
		private string __main_ecliptic2equator(string var__main_elg,string var__main_ebg) {
			string  var__main_dy="";
			string  var__main_dx="";
			string  var__main_rm="";
			try {
				// rm, dx and dy are the x, y and z components of the rotated unit vector: x = cos
				// b·cos l, y = cos b·sin l·cos e − sin b·sin e, and z = cos b·sin l·sin e + sin
				// b·cos e.
				var__main_rm=(System.Math.Cos(var__main_ebg=="" ? 0 : double.Parse(var__main_ebg,cul))*System.Math.Cos(var__main_elg=="" ? 0 : double.Parse(var__main_elg,cul))).ToString(cul);
				var__main_dx=(System.Math.Cos(var__main_ebg=="" ? 0 : double.Parse(var__main_ebg,cul))*System.Math.Sin(var__main_elg=="" ? 0 : double.Parse(var__main_elg,cul))*System.Math.Cos(var__main_ep=="" ? 0 : double.Parse(var__main_ep,cul))-System.Math.Sin(var__main_ebg=="" ? 0 : double.Parse(var__main_ebg,cul))*System.Math.Sin(var__main_ep=="" ? 0 : double.Parse(var__main_ep,cul))).ToString(cul);
				var__main_dy=(System.Math.Cos(var__main_ebg=="" ? 0 : double.Parse(var__main_ebg,cul))*System.Math.Sin(var__main_elg=="" ? 0 : double.Parse(var__main_elg,cul))*System.Math.Sin(var__main_ep=="" ? 0 : double.Parse(var__main_ep,cul))+System.Math.Sin(var__main_ebg=="" ? 0 : double.Parse(var__main_ebg,cul))*System.Math.Cos(var__main_ep=="" ? 0 : double.Parse(var__main_ep,cul))).ToString(cul);
				var__main_raz=__main_atnq(var__main_dx,var__main_rm);
				// Declination is atan(z / √(x² + y²)). For example, b = 0 and l = 0 give z = 0, so
				// dez is 0.
				var__main_dez=System.Math.Atan((var__main_dy=="" ? 0 : double.Parse(var__main_dy,cul))/System.Math.Sqrt((var__main_rm=="" ? 0 : double.Parse(var__main_rm,cul))*(var__main_rm=="" ? 0 : double.Parse(var__main_rm,cul))+(var__main_dx=="" ? 0 : double.Parse(var__main_dx,cul))*(var__main_dx=="" ? 0 : double.Parse(var__main_dx,cul)))).ToString(cul);
				return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_ecliptic2equator");return "";
			}
		}
		/// <summary>
		/// Sets the starting values of the program variables and runs once, after initialize.
		/// Numbers are kept as text so the handlers can parse them with cul.
		/// </summary>
		private string _globals() {
			var__main_backlight = "false";
			// pi and pi2 hold π and 2π. rad holds 180/π, the factor used to convert between
			// degrees and radians.
			var__main_pi = "3.14159265358979";
			var__main_pi2 = "6.28318530717958";
			var__main_rad = "57.2957795130824";
			var__main_sv = "0";
			var__main_switch = "false";
			// The array variables start as empty arrays rather than null, so code that reads their
			// length before filling them sees 0.
			var__main_subkeys = new string[0];
			var__main_values = new string[0];
			var__main_words = new string[0];
			var__main_utm = new double[0];
			var__main_zti = new byte[0];
			var__main_controls = new string[0];
			var__main_honyaku = "D5CF71B2";
			var__main_regkey = "Software\\ZalroVia\\Shashin";
			return "";
		}
	}
}
