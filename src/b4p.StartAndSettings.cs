/*
 * Startup, settings storage, angle helpers and file-manager handlers for a GPS form application.
 * __main_app_start runs first: it creates helper objects and registers each by name, draws the
 * start images, and reads shashin.ini. __main_savegpsinifile writes that file back in the same
 * line order, so the two must change together. Numbers travel between methods as strings in shared
 * var__main_* fields, parsed with cul, and an empty string counts as 0. Files are opened under the
 * key "_main_c1" in htStreams, which each method closes and removes when done so that the next
 * open can add it again.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.WindowsCE.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Registry;
using NotifyIconNS;
namespace Dbasic {
  public partial class b4p {
    /// <summary>
    /// Errors anywhere go to the outer catch and ShowError, which leaves the rest of start-up
    /// undone and the wait cursor showing.
    /// </summary>
    private string __main_app_start()
  {
    // Each helper object is stored twice: by name in htControls, and by object in
    // CEnhancedObject.htShemotAzamim. Removing the name first lets Add succeed if this runs again.
    // The Contains check keeps a second Add off the object table.
    try {htControls.Remove("__main_reg"); __main_reg = new Registry.Registry();htControls.Add("__main_reg",__main_reg);if (!CEnhancedObject.htShemotAzamim.Contains(__main_reg))CEnhancedObject.htShemotAzamim.Add(__main_reg,"__main_reg");htControls.Remove("__main_input"); __main_input = new ControlsExDevice.InputBox();htControls.Add("__main_input",__main_input);if (!CEnhancedObject.htShemotAzamim.Contains(__main_input))CEnhancedObject.htShemotAzamim.Add(__main_input,"__main_input");
// The registry root is set before __main_registration is called.
__main_reg.RootKey(unchecked((uint)0x80000001));
this.__main_registration();
// The wait cursor stays until the Default reset near the end of a successful start.
System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
htControls.Remove("__main_hard"); __main_hard = new System.Hardware();htControls.Add("__main_hard",__main_hard);if (!CEnhancedObject.htShemotAzamim.Contains(__main_hard))CEnhancedObject.htShemotAzamim.Add(__main_hard,"__main_hard");
// cPPC is compared as the string "true", not as a bool. Its value picks the device branch or the
// desktop branch.
if (this.cPPC == "true")
 {
  __main_hard.GCCollect();
  htControls.Remove("__main_ni"); __main_ni = new NotifyIconNS.NotifyIcon();htControls.Add("__main_ni",__main_ni);if (!CEnhancedObject.htShemotAzamim.Contains(__main_ni))CEnhancedObject.htShemotAzamim.Add(__main_ni,"__main_ni");
  // Clicks on the notify icon go to the shared CEnhancedObject.MetapelEruim handler, like other
  // registered controls.
  __main_ni.Click += new System.EventHandler(CEnhancedObject.MetapelEruim);
  __main_ni.Add();
  // var__main_browser holds a full path, which differs between the two branches.
  var__main_browser = "\\windows\\iexplore.exe";
 }
else
 {
  // The desktop branch has no backlight, so its menu item is disabled.
  __main_mnubacklight.Enabled = false;
  var__main_browser = "c:\\program files\\internet explorer\\iexplore.exe";
 }
// The images are taken by index from __main_imglist and drawn onto the forms' graphics before
// __main_frmgps is refreshed and later shown.
__main_frmsavegoogle.drawImage(__main_frmsavegoogle.graphics, this.Other.GetBitmapFromString(this.__main_imglist[3]), -40, 130, 120, 250);
__main_frmgps.drawImage(__main_frmgps.graphics, this.Other.GetBitmapFromString(this.__main_imglist[0]), 0, 137, 240, 247);
__main_frmgps.drawImage(__main_frmgps.graphics, this.Other.GetBitmapFromString(this.__main_imglist[2]), 0, 0, 240, 136);
__main_frmgps.Refresh();
// The GPS driver and converter are created only now; __main_pickcoordinates needs the converter,
// so it can only run after start-up.
htControls.Remove("__main_gps"); __main_gps = new GPS.GPSDriver();htControls.Add("__main_gps",__main_gps);if (!CEnhancedObject.htShemotAzamim.Contains(__main_gps))CEnhancedObject.htShemotAzamim.Add(__main_gps,"__main_gps");
htControls.Remove("__main_converter"); __main_converter = new GPS.GPSConverter();htControls.Add("__main_converter",__main_converter);if (!CEnhancedObject.htShemotAzamim.Contains(__main_converter))CEnhancedObject.htShemotAzamim.Add(__main_converter,"__main_converter");
__main_imgsat.MyBitmap = this.Other.GetBitmapFromString("ant-off.gif");
if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, "shashin.ini")))
 {
  // The read order here must match the write order in __main_savegpsinifile: author, server, three
  // checkboxes, document, prefix index, counter, extension index, latitude, longitude, altitude,
  // and two checkboxes.
  htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine(b4pdir, "shashin.ini"), System.Text.Encoding.UTF8));
  // A missing line becomes "@eof@". That is harmless for text fields, but bool.Parse throws on it,
  // so a short or damaged file ends the reading below with ShowError.
  try {
  __main_txtauthor.Text = (((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@");
  __main_txtserver.Text = (((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@");
  __main_chkampm.Checked = bool.Parse((((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@").ToLower(cul));
  __main_chkaddnamedate.Checked = bool.Parse((((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@").ToLower(cul));
  __main_chktokyo.Checked = bool.Parse((((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@").ToLower(cul));
  __main_txtdocument.Text = (((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@");
  // A name shorter than three characters, including an empty line, becomes "MyCamera". A missing
  // line reads "@eof@", five characters, and is kept.
  if ((__main_txtdocument.Text.Length) < 3)
   __main_txtdocument.Text = "MyCamera";
  // The index is parsed as a double and truncated, so "2" gives 2. This line has no "@eof@"
  // fallback, so a missing line throws here and goes to the catch below.
  __main_cmbpfile.SelectedIndex = (int)(double.Parse(((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine(),cul));
  var__main_imgcnt = (((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@");
  __main_cmbextention.SelectedIndex = (int)(double.Parse(((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine(),cul));
  var__main_geo_lat = (((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@");
  var__main_geo_lon = (((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@");
  var__main_geo_alt = (((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@");
  __main_chkdst.Checked = bool.Parse((((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@").ToLower(cul));
  __main_chkdecimal.Checked = bool.Parse((((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@").ToLower(cul));
  } catch (Exception e) {
   // Answering No ends the program as before. Otherwise what was read stays, a prefix, counter or
   // extension not read takes the first start's default below, the file is closed and start-up
   // goes on.
   if (ShowError(e, "__main_app_start"))
    return "";
   if (__main_cmbpfile.SelectedIndex < 0)
    __main_cmbpfile.SelectedIndex = 2;
   if (var__main_imgcnt == "" || var__main_imgcnt == "@eof@")
    var__main_imgcnt = "1";
   if (__main_cmbextention.SelectedIndex < 0)
    __main_cmbextention.SelectedIndex = 0;
  }
  // Closing and removing the key frees "_main_c1" for the next file open.
  if (htStreams.Contains("_main_c1"))
   {
    ((IStream)htStreams["_main_c1"]).Close();
    htStreams.Remove("_main_c1");
    System.GC.Collect();
   }
 }
else
 {
  // First start, with no settings file: the same defaults the catch above uses.
  __main_cmbpfile.SelectedIndex = 2;
  __main_cmbextention.SelectedIndex = 0;
  var__main_imgcnt = "1";
 }
// An empty author is filled from __main_getownername.
if (__main_txtauthor.Text == "")
 __main_txtauthor.Text = this.__main_getownername();
var__main_zt = this.__main_gettimezone();
if (__main_chkdst.Checked)
 var__main_sv = "1";
else
 var__main_sv = "0";
__main_labtz.Text = ("Info: Your time zone is GMT " + var__main_zt + "H");
// The offset is stored in ticks. For example, zone "9" with daylight saving checked gives (9 + 1)
// × 36,000,000,000 = 360,000,000,000. The label above shows the zone alone, without the daylight
// hour.
var__main_dtz = (((var__main_zt == "" ? 0 : double.Parse(var__main_zt, cul)) + (var__main_sv == "" ? 0 : double.Parse(var__main_sv, cul))) * TimeSpan.TicksPerHour).ToString(cul);
// CreateDirectory does nothing for a folder that already exists, so these calls are repeated on
// every start.
System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir, "documents"));
System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir, (System.IO.Path.Combine("documents", "quicksave"))));
__main_imgsat.Text = ("\r\n\r\n\r\nQuick Mark");
__main_frmgps.show();
htControls.Remove("__main_systime"); __main_systime = new SysTime.SysTime();htControls.Add("__main_systime",__main_systime);if (!CEnhancedObject.htShemotAzamim.Contains(__main_systime))CEnhancedObject.htShemotAzamim.Add(__main_systime,"__main_systime");
// The settings panel is opened only when no settings file exists yet, so the user sets things up
// on first start.
if (!System.IO.File.Exists(System.IO.Path.Combine(b4pdir, "shashin.ini")))
 __main_pansetting.Visible = true;
__main_cmbgoocom.SelectedIndex = 0;
System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
  return "";
    } catch (Exception e) {
      ShowError(e, "__main_app_start");
    }
    return "";
  }
  
    /// <summary>
    /// Turns x/y into an angle and shifts it by the shared var__main_pi or var__main_pi2 so the
    /// result depends on the signs of both inputs. Example: x = 1, y = 1 gives atan(1) = 0.785398
    /// unchanged. x = -1, y = 1 gives -0.785398 + var__main_pi2.
    /// </summary>
    private string __main_atnq(string __main_x,string __main_y)
  {
  string __main_w = "";
    // When y is 0, the division yields an infinity and Atan returns ±π/2. For 0/0 it yields NaN,
    // and no shift below applies to y = 0.
    try {__main_w = Math.Atan((__main_x == "" ? 0 : double.Parse(__main_x, cul))/(__main_y == "" ? 0 : double.Parse(__main_y, cul))).ToString(cul);
// A negative y adds var__main_pi, whatever the sign of x.
if ((__main_y == "" ? 0 : double.Parse(__main_y, cul)) < 0)
 __main_w = ((__main_w == "" ? 0 : double.Parse(__main_w, cul)) + (var__main_pi == "" ? 0 : double.Parse(var__main_pi, cul))).ToString(cul);
if ((__main_y == "" ? 0 : double.Parse(__main_y, cul)) > 0)
 {
  if ((__main_x == "" ? 0 : double.Parse(__main_x, cul)) < 0)
   __main_w = ((__main_w == "" ? 0 : double.Parse(__main_w, cul)) + (var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul))).ToString(cul);
 }
    return __main_w;
    } catch (Exception e) {
      ShowError(e, "__main_atnq");
    }
    return "";
  }
  
    /// <summary>
    /// __main_hard is read below, so this handler needs __main_app_start to have run. The text is
    /// built by appending, and the platform lines come first.
    /// </summary>
    private string __main_mnuabout_click()
  {
    try {
if (this.cPPC == "true")
 {
  __main_lababout.Text = "Shashin for the Pocket PC\r\n";
  __main_lababout.Text = (__main_lababout.Text + "(Windows Mobile 5/6.x)\r\n");
 }
else
 __main_lababout.Text = "Shashin for Windows\r\n";
__main_lababout.Text = (__main_lababout.Text + "Ver 1.00 (provided as-is)\r\n");
__main_lababout.Text = (__main_lababout.Text + "DO NOT USE THIS SOFTWARE IN MOVING VEHICLES ON LAND ON SEA OR IN AIR. NO LIABILITY WHATSOEVER ASSUMED.\r\n\r\n");
__main_lababout.Text = (__main_lababout.Text + "Jordan Reed\r\n");
__main_lababout.Text = (__main_lababout.Text + "www.shashin-app.example/pocket/\r\n");
__main_lababout.Text = (__main_lababout.Text + "author@shashin-app.example\r\n\r\n");
__main_lababout.Text = (__main_lababout.Text + "Basic4PPC Ver 6.50\r\n");
__main_lababout.Text = (__main_lababout.Text + ".NET Ver " + __main_hard.NetVersion + "\r\n");
__main_lababout.Text = (__main_lababout.Text + "SysTime.dll by Casey Lane\r\n");
__main_frmabout.show();
return "";
    } catch (Exception e) {
      ShowError(e, "__main_mnuabout_click");
    }
    return "";
  }
  
    /// <summary>
    /// Builds the next picture name as prefix item + counter as four digits + extension item.
    /// Example: counter "7" with prefix P and extension E gives P0007E. A counter of "12.9" is
    /// truncated to 12, giving "0012".
    /// </summary>
    private string __main_setfilename()
  {
  // error_context and resume_skip let the method re-enter itself after a failure and skip its
  // body.
  int error_context = 0; bool resume_skip = false;
  string __vlocal12 = "";
    // err__main_setfilename is 1 only on that re-entry. It restores the saved local, is reset to
    // 0, and makes the body be skipped.
    try {if (err__main_setfilename > 0) {__vlocal12 = localVars[0];if (err__main_setfilename == 1) {err__main_setfilename = 0; resume_skip = true;}}
if (!resume_skip)
 {
error_context = 1;
// The format string lowers to "d4", which starts with 'd', so the integer branch is taken. A
// SelectedIndex of -1 makes Items throw and goes to the resume path.
__main_txtgooname.Text = (__main_cmbpfile.Items[__main_cmbpfile.SelectedIndex].ToString() + ((__vlocal12="D4".ToLower(cul))[0] != 'd' ? (var__main_imgcnt == "" ? 0 : double.Parse(var__main_imgcnt, cul)).ToString(__vlocal12, cul) : ((int)(var__main_imgcnt == "" ? 0 : double.Parse(var__main_imgcnt, cul))).ToString(__vlocal12, cul)) + __main_cmbextention.Items[__main_cmbextention.SelectedIndex].ToString());
__main_txtgooname.Focus();
__main_txttitle.Text = "";
// The caret goes after the text so typing continues at the end of the name.
__main_txtgooname.SelectionStart = __main_txtgooname.Text.Length;
 }
  return "";
    } catch (Exception e) {
      // A failure inside the body is not shown with ShowError. It is stored in lastError, and the
      // method calls itself once; that call skips the body and returns "".
      if (error_context > 0) {lastError = e;err__main_setfilename = error_context;localVars = new string[] {__vlocal12};return __main_setfilename();}
      ShowError(e, "__main_setfilename");
    }
    return "";
  }
  
    private string __main_mnugpssetting_click()
  {
    try {__main_buttsetting_click();
return "";
    } catch (Exception e) {
      ShowError(e, "__main_mnugpssetting_click");
    }
    return "";
  }
  
    /// <summary>
    /// Copies the saved position into var__main_ggb, ggl and ggh, the fields other code reads.
    /// </summary>
    private string __main_pickcoordinates()
  {
    try {var__main_ggb = var__main_geo_lat;
var__main_ggl = var__main_geo_lon;
var__main_ggh = var__main_geo_alt;
if (__main_chktokyo.Checked)
 {
  // ChangeDatum gets latitude, longitude and seven fixed numbers. Altitude is not passed, so ggh
  // keeps the saved value.
  var__main_utm = __main_converter.ChangeDatum((var__main_ggb == "" ? 0 : double.Parse(var__main_ggb, cul)), (var__main_ggl == "" ? 0 : double.Parse(var__main_ggl, cul)), 6377397.155, 0.003342773182174806, 6378137, 0.0033528106647474805, -147, 506, 687);
  // The result is cast to a double array: element 0 replaces latitude and element 1 replaces
  // longitude.
  var__main_ggb = ((double[])var__main_utm)[0].ToString(cul);
  var__main_ggl = ((double[])var__main_utm)[1].ToString(cul);
 }
return "";
    } catch (Exception e) {
      ShowError(e, "__main_pickcoordinates");
    }
    return "";
  }
  
    /// <summary>
    /// Works from __main_r, __main_d and the shared var__main_sl and var__main_gb, all used as
    /// radians by Math.Sin and Math.Cos. The results go to the shared var__main_az and
    /// var__main_ho, and the method returns "".
    /// </summary>
    private string __main_azimuth(string __main_r,string __main_d)
  {
  string __main_cs = ""; string __main_ss = ""; string __main_a = ""; 
    try {__main_cs = (-Math.Cos((__main_d == "" ? 0 : double.Parse(__main_d, cul))) * Math.Sin((var__main_sl == "" ? 0 : double.Parse(var__main_sl, cul)) - (__main_r == "" ? 0 : double.Parse(__main_r, cul)))).ToString(cul);
__main_ss = ((Math.Sin((__main_d == "" ? 0 : double.Parse(__main_d, cul))) * Math.Cos((var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))) - Math.Cos((__main_d == "" ? 0 : double.Parse(__main_d, cul))) * Math.Cos((var__main_sl == "" ? 0 : double.Parse(var__main_sl, cul)) - (__main_r == "" ? 0 : double.Parse(__main_r, cul))) * Math.Sin((var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))))).ToString(cul);
__main_a = ((Math.Sin((__main_d == "" ? 0 : double.Parse(__main_d, cul))) * Math.Sin((var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))) + Math.Cos((__main_d == "" ? 0 : double.Parse(__main_d, cul))) * Math.Cos((var__main_sl == "" ? 0 : double.Parse(var__main_sl, cul)) - (__main_r == "" ? 0 : double.Parse(__main_r, cul))) * Math.Cos((var__main_gb == "" ? 0 : double.Parse(var__main_gb, cul))))).ToString(cul);
// __main_atnq takes cs as x and ss as y, so the azimuth's shift follows their signs.
var__main_az = __main_atnq(__main_cs,__main_ss);
// The height angle is atan(a / √(cs² + ss²)).
var__main_ho = Math.Atan((__main_a == "" ? 0 : double.Parse(__main_a, cul))/Math.Sqrt((__main_cs == "" ? 0 : double.Parse(__main_cs, cul))*(__main_cs == "" ? 0 : double.Parse(__main_cs, cul))+(__main_ss == "" ? 0 : double.Parse(__main_ss, cul))*(__main_ss == "" ? 0 : double.Parse(__main_ss, cul)))).ToString(cul);
 return "";
    } catch (Exception e) {
      ShowError(e, "__main_azimuth");
    }
    return "";
  }
  
    /// <summary>
    /// Closing the compass form stops its timer.
    /// </summary>
    private string __main_frmcompass_close()
  {
    try {__main_timercomp.Enabled = false;
return "";
    } catch (Exception e) {
      ShowError(e, "__main_frmcompass_close");
    }
    return "";
  }
  
    private string __main_buttsavekml_click()
  {
    try {__main_frmsavegoogle.show();
// The name is set after the form is shown, so it is filled from the current counter and choices.
__main_setfilename();
return "";
    } catch (Exception e) {
      ShowError(e, "__main_buttsavekml_click");
    }
    return "";
  }
  
    private string __main_buttfiledelete_click()
  {
    // With nothing selected, the button does nothing.
    try {if (__main_lstfiles.SelectedIndex < 0)
 return "";//ignore
// Answering No cancels the delete.
if (System.Windows.Forms.MessageBox.Show("Delete " + System.IO.Path.GetFileName(var__main_curfile) + "?", " File Manager", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
 return "";//ignore
// var__main_curfile is a path relative to b4pdir.
System.IO.File.Delete(System.IO.Path.Combine(b4pdir, var__main_curfile));
// The file list is rebuilt for the folder still selected, passing its index as a string.
__main_getkmlfiles(__main_lstdirs.SelectedIndex.ToString(cul));
return "";
    } catch (Exception e) {
      ShowError(e, "__main_buttfiledelete_click");
    }
    return "";
  }
  
    private string __main_frmgps_close()
  {
    // An empty document name blocks closing.
    try {if (__main_txtdocument.Text == "")
 {
  System.Windows.Forms.MessageBox.Show("Please specify a document name.", " Confirmation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
  __main_frmgps.cancelClose = true;
  return "";
 }
// With the settings panel open, closing only hides the panel. Otherwise the program exits.
if (__main_pansetting.Visible)
 {
  __main_pansetting.Visible = false;
  __main_frmgps.cancelClose = true;
 }
else
 __main_exitprogram();
return "";
    } catch (Exception e) {
      ShowError(e, "__main_frmgps_close");
    }
    return "";
  }
  
    /// <summary>
    /// Wraps x into a range from 0 up to var__main_pi2 by subtracting whole multiples. Example with
    /// a divisor of 4: x = -1 gives -1 - floor(-0.25) × 4 = 3.
    /// </summary>
    private string __main_pai(string __main_x)
  {
    try {return ((__main_x == "" ? 0 : double.Parse(__main_x, cul)) - Math.Floor((__main_x == "" ? 0 : double.Parse(__main_x, cul)) / (var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul))) * (var__main_pi2 == "" ? 0 : double.Parse(var__main_pi2, cul))).ToString(cul);
    } catch (Exception e) {
      ShowError(e, "__main_pai");
    }
    return "";
  }
  
    private string __main_fileopenshow()
  {
  string __main_s = ""; string __main_r = ""; string __main_q = ""; string __main_t = "";
    try {htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine(b4pdir, var__main_curfile), System.Text.Encoding.UTF8));
__main_t = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadToEnd();
// Only the first <name> after the first <Placemark> is taken. Without a <Placemark>, -1 + 1 makes
// the search start at 0.
__main_s = __main_t.IndexOf("<Placemark>",0).ToString(cul);
__main_s = __main_t.IndexOf("<name>",(int)((__main_s == "" ? 0 : double.Parse(__main_s, cul))+1)).ToString(cul);
__main_q = __main_t.IndexOf("</name>",(int)((__main_s == "" ? 0 : double.Parse(__main_s, cul))+1)).ToString(cul);
// The offsets 6, 11 and 10 are the lengths of "<name>", "<longitude>" and
// "<latitude>"/"<altitude>". Example: "<name>Tree</name>" at 0 gives start 6 and length 10 - 0 - 6
// = 4, "Tree".
__main_r = this.Other.SubString(__main_t,(int)((__main_s == "" ? 0 : double.Parse(__main_s, cul)) + 6),(int)((__main_q == "" ? 0 : double.Parse(__main_q, cul)) - (__main_s == "" ? 0 : double.Parse(__main_s, cul)) - 6));
// The coordinate tags are searched from the start of the whole file, not within the placemark.
__main_s = __main_t.IndexOf("<longitude>",0).ToString(cul);
__main_q = __main_t.IndexOf("</longitude>",(int)((__main_s == "" ? 0 : double.Parse(__main_s, cul))+1)).ToString(cul);
var__main_ggl = this.Other.SubString(__main_t,(int)((__main_s == "" ? 0 : double.Parse(__main_s, cul)) + 11),(int)((__main_q == "" ? 0 : double.Parse(__main_q, cul)) - (__main_s == "" ? 0 : double.Parse(__main_s, cul)) - 11));
__main_s = __main_t.IndexOf("<latitude>",0).ToString(cul);
__main_q = __main_t.IndexOf("</latitude>",(int)((__main_s == "" ? 0 : double.Parse(__main_s, cul))+1)).ToString(cul);
var__main_ggb = this.Other.SubString(__main_t,(int)((__main_s == "" ? 0 : double.Parse(__main_s, cul)) + 10),(int)((__main_q == "" ? 0 : double.Parse(__main_q, cul)) - (__main_s == "" ? 0 : double.Parse(__main_s, cul)) - 10));
__main_s = __main_t.IndexOf("<altitude>",0).ToString(cul);
__main_q = __main_t.IndexOf("</altitude>",(int)((__main_s == "" ? 0 : double.Parse(__main_s, cul))+1)).ToString(cul);
var__main_ggh = this.Other.SubString(__main_t,(int)((__main_s == "" ? 0 : double.Parse(__main_s, cul)) + 10),(int)((__main_q == "" ? 0 : double.Parse(__main_q, cul)) - (__main_s == "" ? 0 : double.Parse(__main_s, cul)) - 10));
// The coordinates are rounded to 8 decimals for display only.
// The caption is shown as typed, with the characters escaped in the file turned back.
__main_t = (("Caption: " + System.Net.WebUtility.HtmlDecode(__main_r) + "\r\n") + "Latitude: " + Math.Round((var__main_ggb == "" ? 0 : double.Parse(var__main_ggb, cul)),8).ToString(cul) + '°' + "\r\n" + "Longitude: " + Math.Round((var__main_ggl == "" ? 0 : double.Parse(var__main_ggl, cul)),8).ToString(cul) + '°' + "\r\n");
// Altitude is shown as read, without rounding.
__main_t = (__main_t + "Altitude: " + var__main_ggh + " m");
__main_labfile.Text = __main_t;
if (htStreams.Contains("_main_c1"))
 {
  ((IStream)htStreams["_main_c1"]).Close();
  htStreams.Remove("_main_c1");
  System.GC.Collect();
 }
return "";
    } catch (Exception e) {
      // A file lacking a tag throws above: its reader is closed here, so the next open or save can add
      // the key again.
      if (htStreams.Contains("_main_c1"))
       {
        ((IStream)htStreams["_main_c1"]).Close();
        htStreams.Remove("_main_c1");
       }
      ShowError(e, "__main_fileopenshow");
    }
    return "";
  }
  
    /// <summary>
    /// Keeps var__main_sv in step with the checkbox, as __main_app_start does at start-up.
    /// </summary>
    private string __main_chkdst_click()
  {
    try {if (__main_chkdst.Checked)
 var__main_sv = "1";
else
 var__main_sv = "0";
return "";
    } catch (Exception e) {
      ShowError(e, "__main_chkdst_click");
    }
    return "";
  }
  
    /// <summary>
    /// Rewrites shashin.ini in the order __main_app_start reads it. Checkbox states are written as
    /// lower-case "true" or "false", so bool.Parse reads them back.
    /// </summary>
    private string __main_savegpsinifile()
  {
  double __main_kdx0; double __main_kdx1;
    try {htStreams.Add("_main_c1",new CStreamWriter(System.IO.Path.Combine(b4pdir, "shashin.ini"), false, System.Text.Encoding.UTF8));
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_txtauthor.Text);
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_txtserver.Text);
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_chkampm.Checked.ToString(cul).ToLower(cul));
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_chkaddnamedate.Checked.ToString(cul).ToLower(cul));
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_chktokyo.Checked.ToString(cul).ToLower(cul));
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_txtdocument.Text);
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_cmbpfile.SelectedIndex.ToString(cul));
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_imgcnt);
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_cmbextention.SelectedIndex.ToString(cul));
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_geo_lat);
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_geo_lon);
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_geo_alt);
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_chkdst.Checked.ToString(cul).ToLower(cul));
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_chkdecimal.Checked.ToString(cul).ToLower(cul));
__main_kdx0 = 20;
__main_kdx1 = 1;
// Writes 20 lines of "0" after the fourteen settings. The counter runs 1 to 20 and breaks once it
// becomes 21. The reader in __main_app_start stops after the fourteenth line.
for (  ; __main_kdx1 <= __main_kdx0; ) {
{
((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine("0");
 if (((__main_kdx1 += 1)>__main_kdx0 && 1 > 0) || (__main_kdx1 < __main_kdx0 && 1 < 0))
 break;
 }
}
if (htStreams.Contains("_main_c1"))
 {
  ((IStream)htStreams["_main_c1"]).Close();
  htStreams.Remove("_main_c1");
  System.GC.Collect();
 }
return "";
    } catch (Exception e) {
      ShowError(e, "__main_savegpsinifile");
    }
    return "";
  }
  
    /// <summary>
    /// Lists the folder names under b4pdir\documents in the sorted order of __main_aldirs.
    /// </summary>
    private string __main_loadkmlfiles()
  {
  double __main_kdx0; double __main_kdx1;
    try {__main_lstdirs.Items.Clear();
__main_aldirs.Clear();
// DirSearch is given the list's name as a string; the loop below then reads __main_aldirs.
this.Other.DirSearch("__main_aldirs",b4pdir + @"\" + "documents","*").ToString(cul);
__main_aldirs.Sort(this.Other.GetComparar(1));
// With no folders, the upper bound is -1, the loop condition 0 <= -1 fails, and nothing is added.
__main_kdx0 = __main_aldirs.Count - 1;
__main_kdx1 = 0;
for (  ; __main_kdx1 <= __main_kdx0; ) {
{
__main_lstdirs.Items.Add(System.IO.Path.GetFileName(__main_aldirs[(int)__main_kdx1].ToString()));
 if (((__main_kdx1 += 1)>__main_kdx0 && 1 > 0) || (__main_kdx1 < __main_kdx0 && 1 < 0))
 break;
 }
}
// The first folder is selected only when there is one.
if (__main_aldirs.Count > 0)
 __main_lstdirs.SelectedIndex = 0;
return "";
    } catch (Exception e) {
      ShowError(e, "__main_loadkmlfiles");
    }
    return "";
  }
  
    private string __main_buttcaptionclear_click()
  {
    try {__main_txttitle.Text = "";
return "";
    } catch (Exception e) {
      ShowError(e, "__main_buttcaptionclear_click");
    }
    return "";
  }
  
    /// <summary>
    /// Every key press on __main_txtinfo is marked as handled, whatever key is passed.
    /// </summary>
    private string __main_txtinfo_keypress(string __main_key)
  {
    try {((CEnhancedTextBox)htControls["__main_txtinfo"]).handled = true;
return "";
    } catch (Exception e) {
      ShowError(e, "__main_txtinfo_keypress");
    }
    return "";
  }
  
  }
}
