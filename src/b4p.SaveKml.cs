/*
 * Event handlers and helpers for the main form of a partial class. They save one-placemark KML
 * files built from the form fields and the current coordinates, number and save quick marks in a
 * quicksave folder, list and prune document folders, toggle the backlight, and set the device
 * clock from GPS time. __main_createkml is the common writer: the save button and the quick-mark
 * image both call it. Shared state includes the photo counter var__main_imgcnt, the dateFormat and
 * timeFormat fields, and the htStreams and htControls tables. Each method returns a string; most
 * send exceptions to ShowError and return "".
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;   
using System.Resources;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Dbasic
{	public partial class b4p
	{
		private string __main_buttgoosave_click()
		{
			string var__main_fn = "";
			try
			{
			__main_txtgooname.Focus();
			// A name that starts with a space is rejected like an empty one. Other.SubString takes
			// only its first character.
			if( __main_txtgooname.Text == "" || Other.SubString(__main_txtgooname.Text, 0, 1) == " " )
			{
				MessageBox.Show("No filename specified.", " Shashin", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
			else
			{
				// The document folder is created before the file is written. CreateDirectory does
				// nothing if the folder already exists.
				Directory.CreateDirectory( Path.Combine( b4pdir , b4pdir + "\\documents\\" + __main_txtdocument.Text));
				var__main_fn  = b4pdir + "\\documents\\" + __main_txtdocument.Text + "\\" + __main_txtgooname.Text + ".kml";
				if( File.Exists( Path.Combine( b4pdir , var__main_fn)) )
				{
					// Answering No leaves the existing file and the photo counter as they are.
					if( MessageBox.Show("File exists. Overwrite?", " Save KML", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No )
					{
					return "";
					}
				}
				// The server, title, description and photo name all come from the form. The KML
				// name doubles as the photo name, so "trip1" produces an img src ending in "trip1"
				// lowercased.
				__main_createkml(var__main_fn, __main_txtserver.Text, __main_txttitle.Text, __main_txtdescription.Text, __main_txtgooname.Text);
				// An empty counter counts as 0, so it becomes "1". A value of "7" becomes "8".
				var__main_imgcnt  = ((var__main_imgcnt == "" ? 0d : double.Parse(var__main_imgcnt, cul)) + 1d).ToString(cul);
				__main_setfilename();
			}
			}
			catch (Exception e)
			{ShowError(e, "__main_buttgoosave_click");}
			finally
			{}
			return "";
		}
		
		/// <summary>
		/// Stores the executable's path in the registry. It selects a root with the given constant,
		/// makes sure the subkey named by var__main_regkey exists, and writes the "Path" string
		/// value under that subkey.
		/// </summary>
		private string __main_registerpath()
		{
			try
			{
			__main_reg.RootKey(2147483649u);
			__main_reg.CreateSubKey("", var__main_regkey);
			__main_reg.SetStringValue(var__main_regkey, "Path", b4pdir + "\\shashin.exe");
			return "";
			}
			catch (Exception e)
			{ShowError(e, "__main_registerpath");}
			finally
			{}
			return "";
		}
		
		/// <summary>
		/// Fills lstfiles with the files under b4pdir\&lt;p&gt;\ whose extension is also p. For
		/// example, p = "kml" searches b4pdir\kml\ for *.kml.
		/// </summary>
		private String	__main_getplacefiles(string var__main_p)
		{
			string var__main_i  = "";
			ArrayList ALvar__main_allFiles ;
			string var__main_x  = "";
			double last, counter;
			try
			{
			// A fresh list replaces any earlier one in htControls, so names from a previous search
			// do not stay in the listing.
			ALvar__main_allFiles  = new ArrayList();
			var__main_x  = "_" + Other.FixRuntimeControlName("allFiles", "main").ToLower(cul);
			htControls.Remove(var__main_x);
			htControls.Add(var__main_x, ALvar__main_allFiles);
			Other.FileSearch("__main_allfiles", b4pdir + "\\" + var__main_p + "\\", "*." + var__main_p).ToString(cul);
			__main_lstfiles.Items.Clear();
			// With no matches, a single "no files" entry is shown instead of an empty list.
			if(((System.Collections.ArrayList)htControls["__main_allfiles"]).Count.ToString(cul) == "0")
			{
				__main_lstfiles.Items.Add("no files");
			}
			else
			{
				var__main_i  = "0";
				last = ((System.Collections.ArrayList)htControls["__main_allfiles"]).Count - 1d;
			counter  = double.Parse(var__main_i, cul);
			// counter and var__main_i advance together. The string form is what indexes the list,
			// so with three files the indexes are "0", "1" and "2", and only file names, without
			// folders, are added.
			while( counter <= last)
			{
				__main_lstfiles.Items.Add(Path.GetFileName(((System.Collections.ArrayList)htControls["__main_allfiles"])[(int)(var__main_i == "" ? 0d : double.Parse(var__main_i, cul))].ToString()));
				counter = counter + 1d;
				var__main_i  = counter.ToString(cul);
			}
			}
			}
			catch (Exception e)
			{ShowError(e, "__main_getplacefiles");}
			finally
			{}
			return "";
		}
		
		private string __main_mnubacklight_click()
		{
			try
			{
			// Flips the stored flag as text. Any value other than "true", including "", becomes
			// "true", and "true" becomes "false".
			var__main_backlight  = (!(var__main_backlight.ToLower(cul) == "true")).ToString(cul).ToLower(cul);
			if( var__main_backlight.ToLower(cul) == "true" )
			{
				__main_hard.BackLightOn();
			}
			else
			{
				__main_hard.BackLightNormal();
			}
			// The menu check mark is set from the same flag after the hardware call, so the check
			// mark and the backlight state stay in step.
			__main_mnubacklight.Checked = bool.Parse(var__main_backlight.ToLower(cul));
			return "";
			}
			catch (Exception e)
			{ShowError(e, "__main_mnubacklight_click");}
			finally
			{}
			return "";
		}
		
		private string __main_imgbuttupdate_click()
		{
			try
			{
			// The button only redraws the compass through __main_drawcompass.
			__main_drawcompass();
			return "";
			}
			catch (Exception e)
			{ShowError(e, "__main_imgbuttupdate_click");}
			finally
			{}
			return "";
		}
		
		/// <summary>
		/// Checks whether the registry value "Owner" equals var__main_honyaku. If it does, the
		/// register menu is disabled. Otherwise timerreg is started, and its tick handler shows the
		/// reminder box.
		/// </summary>
		private string __main_registration()
		{
			try
			{
			if( RCompareEqual(Other.GetStringFromObject(__main_reg.GetValue(var__main_regkey, "Owner")), var__main_honyaku) )
			{
				__main_mnuregister.Enabled = bool.Parse("false".ToLower(cul));
			}
			else
			{
				__main_timerreg.Enabled = bool.Parse("true".ToLower(cul));
			}
			return "";
			}
			catch (Exception e)
			{ShowError(e, "__main_registration");}
			finally
			{}
			return "";
		}
		
		private string __main_buttdescclear_click()
		{
			try
			{
			__main_txtdescription.Text = "";
			return "";
			}
			catch (Exception e)
			{ShowError(e, "__main_buttdescclear_click");}
			finally
			{}
			return "";
		}
		
		/// <summary>
		/// Opens the GPS form.
		/// </summary>
		private string __main_ni_click()
		{
			try
			{
			__main_frmgps.show();
			return "";
			}
			catch (Exception e)
			{ShowError(e, "__main_ni_click");}
			finally
			{}
			return "";
		}
		
		/// <summary>
		/// Runs when the directory list selection changes. It reloads the KML file list for the
		/// chosen folder and, if that folder shows no files, offers to delete it.
		/// </summary>
		private string __main_lstdirs_selectionchanged(string var__main_index, string var__main_value)
		{
			try
			{
			__main_getkmlfiles(var__main_index);
			if( __main_lstfiles.Items.Count <= 0d )
			{
				// The quicksave folder is never offered for deletion, even when it is empty.
				if( LCompareEqual(var__main_value, "quicksave") )
				{
					return "";
				}
				if( MessageBox.Show("Delete empty document?", " File Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No )
				{
					return "";
				}
				// Deletion is not recursive. A folder that still holds other files raises an
				// exception, which goes to ShowError. After a deletion, the folder list is
				// reloaded.
				Directory.Delete( Path.Combine( b4pdir , b4pdir + "\\documents\\" + var__main_value), false);
				__main_loadkmlfiles();
			}
			return "";
			}
			catch (Exception e)
			{ShowError(e, "__main_lstdirs_selectionchanged");}
			finally
			{}
			return "";
		}
		
		/// <summary>
		/// Saves a quick mark as documents\quicksave\&lt;n&gt;.kml at the current position, with n
		/// one more than the highest existing number.
		/// </summary>
		private string __main_imgsat_click()
		{
			string var__main_f  = "";
			string var__main_n  = "";
			string var__main_i  = "";
			double last, counter;
			try
			{
			__main_alquick.Clear();
			// Every file in quicksave is collected, whatever its extension, and the list is sorted
			// with Other.GetComparar(1) before the last entry is used.
			Other.FileSearch("__main_alquick", b4pdir + "\\documents\\quicksave", "*").ToString(cul);
			__main_alquick.Sort(Other.GetComparar(1));
			var__main_i  = "0";
			last = __main_alquick.Count - 1d;
			counter  = double.Parse(var__main_i, cul);
			while( counter <= last)
			{
				// Each entry is reduced to its bare name. A path ending in "\4.kml" becomes "4",
				// leaving only the number to parse below.
				__main_alquick[(int)(var__main_i == "" ? 0d : double.Parse(var__main_i, cul))] = Path.GetFileName(__main_alquick[(int)(var__main_i == "" ? 0d : double.Parse(var__main_i, cul))].ToString().Replace(".kml", ""));
				counter = counter + 1d;
				var__main_i  = counter.ToString(cul);
			}
			if( __main_alquick.Count.ToString(cul) == "0" )
			{
				__main_alquick.Add("0");
			}
			// The next quick mark number is the last sorted name plus one; with files 1, 2 and 5
			// the new one is 6.kml, and with no files the placeholder "0" gives 1. A file name
			// that is not a number makes Parse throw, and no mark is saved.
			var__main_n  = (double.Parse(__main_alquick[(int)(__main_alquick.Count - 1d)].ToString(), cul) + 1d).ToString(cul);
			var__main_f  = b4pdir + "\\documents\\quicksave\\" + var__main_n + ".kml";
			// The box is ticked before __main_createkml runs, so a quick mark always carries the
			// author and date lines. The box also stays ticked afterwards.
			__main_chkaddnamedate.Checked = true;
			// The title is "Quick Mark 6.kml" and the photo is 6.jpg when n is 6. The description
			// text is fixed.
			__main_createkml(var__main_f, __main_txtserver.Text, "Quick Mark " + var__main_n + ".kml", "IMAGE FILE DESCRIPTION COMES HERE.", var__main_n + ".jpg");
			return "";
			}
			catch (Exception e)
			{ShowError(e, "__main_imgsat_click");}
			finally
			{}
			return "";
		}
		
		/// <summary>
		/// Shows the GPS time shifted to local time and, if the user agrees, sets the device date
		/// and time from it.
		/// </summary>
		private string __main_mnusetsystemdatetime_click()
		{
			string var__main_msg  = "";
			string var__main_t  = "";
			int errorStage = 0;
			try
			{
			// Runs only when the method re-enters itself from its own catch block. It restores the
			// two locals saved in localVars and, for stage 1, reports the failure and clears the
			// flag.
			if( err__main_mnusetsystemdatetime_click>0 ) {
			var__main_t  = localVars[1];
			var__main_msg  = localVars[0];
			if(err__main_mnusetsystemdatetime_click==1) {
				err__main_mnusetsystemdatetime_click=0;
				MessageBox.Show("Error setting Date and Time.", " GPS Date and Time", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return "";
			}
			}
			// A GPS time of 0 is taken to mean there is no time available yet.
			if( __main_gps.Time.ToString(cul) == "0" )
			{
				MessageBox.Show("GPS Time not available.", " GPS Date and Time", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return "";
			}
			// The GPS time and var__main_dtz are added and then used as DateTime ticks, so the
			// offset must also be in ticks. One hour is 36,000,000,000 ticks.
			var__main_t  = (__main_gps.Time + (var__main_dtz == "" ? 0d : double.Parse(var__main_dtz, cul))).ToString(cul);
			// The message uses whatever dateFormat and timeFormat the last __main_createkml call
			// with the name/date box ticked left behind.
			var__main_msg  = "GPS date and time converted to local is " + "\r\n" + new DateTime((long)(var__main_t == "" ? 0d : double.Parse(var__main_t, cul))).ToString(dateFormat, cul) + " " + new DateTime((long)(var__main_t == "" ? 0d : double.Parse(var__main_t, cul))).ToString(timeFormat, cul) + "\r\n" + "Set device time?";
			// Answering No leaves the clock alone; any other answer goes on to set it.
			if( MessageBox.Show(var__main_msg, " Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No )
			{
				return "";
			}
			// errorStage is set to 1 just before the clock is changed, so only a failure while
			// setting date or time re-enters this method with the error flag; a failure earlier
			// falls through to ShowError instead.
			errorStage=1;__main_systime.SetDate(new DateTime((long)(var__main_t == "" ? 0d : double.Parse(var__main_t, cul))).Month, new DateTime((long)(var__main_t == "" ? 0d : double.Parse(var__main_t, cul))).Day, new DateTime((long)(var__main_t == "" ? 0d : double.Parse(var__main_t, cul))).Year);
			// Date and time are set in two calls from the same tick value. A failure in either
			// call leads to the stage-1 retry path.
			__main_systime.SetTime(new DateTime((long)(var__main_t == "" ? 0d : double.Parse(var__main_t, cul))).Hour, new DateTime((long)(var__main_t == "" ? 0d : double.Parse(var__main_t, cul))).Minute, new DateTime((long)(var__main_t == "" ? 0d : double.Parse(var__main_t, cul))).Second);
			MessageBox.Show("GPS Date and Time set.", " GPS Date and Time", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			return "";
			} catch (Exception ex) {
			if(errorStage>0) {
			lastError=ex;
			err__main_mnusetsystemdatetime_click=errorStage;
			localVars=new string[] {var__main_msg, var__main_t};
			// The method calls itself to report the error after saving its state. On that second
			// entry err__main_mnusetsystemdatetime_click is 1, so the method shows its message and
			// returns before reaching the clock code again.
			return __main_mnusetsystemdatetime_click();
			}
			
			ShowError(ex, "__main_mnusetsystemdatetime_click");
			} finally {}
			return "";
		}
		
		/// <summary>
		/// The timer is turned off while the modal reminder is open, so further ticks cannot stack
		/// more boxes. It is turned back on after the box is dismissed, so the reminder repeats.
		/// </summary>
		private string __main_timerreg_tick()
		{
			try
			{
			__main_timerreg.Enabled = bool.Parse("false".ToLower(cul));
			((int)MessageBox.Show("Please register Shashin.\r\nhttp://www.shashin-soft.example/pocket/shashin.html", " Unregistered Software", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1)).ToString(cul);
			__main_timerreg.Enabled = bool.Parse("true".ToLower(cul));
			return "";
			}
			catch (Exception e)
			{ShowError(e, "__main_timerreg_tick");}
			finally
			{}
			return "";
		}
		
		/// <summary>
		/// Formats a decimal degree value as degrees, minutes and a fraction part. For -12.515625
		/// the parts are 12, then 30.9375, then 56.25, then 25, and the result is -12°30'56.25".
		/// </summary>
		private string __main_gps2degrees(string var__main_x)
		{
			string var__main_r  = "";
			string var__main_degrees  = "";
			string var__main_minutes  = "";
			string var__main_seconds  = "";
			string var__main_decsec  = "";
			string var__main_mc  = "";
			string var__main_sc  = "";
			string var__main_dc  = "";
			string var__main_hc  = "";
			try
			{
			// Degrees come from the absolute value, so the splitting below works on a non-negative
			// number. The sign is put back on the degrees at the end.
			var__main_degrees  = Math.Floor(Math.Abs(var__main_x == "" ? 0d : double.Parse(var__main_x, cul))).ToString(cul);
			var__main_decsec  = ((Math.Abs(var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) - (var__main_degrees == "" ? 0d : double.Parse(var__main_degrees, cul))) * 60d).ToString(cul);
			var__main_minutes  = (((var__main_decsec == "" ? 0d : double.Parse(var__main_decsec, cul)) - Math.Floor(var__main_decsec == "" ? 0d : double.Parse(var__main_decsec, cul))) * 60d).ToString(cul);
			// var__main_minutes holds the seconds with their fraction, 56.25 in the example. This
			// line keeps that fraction times 100, which is 25.
			var__main_seconds  = (((var__main_minutes == "" ? 0d : double.Parse(var__main_minutes, cul)) - Math.Floor(var__main_minutes == "" ? 0d : double.Parse(var__main_minutes, cul))) * 100d).ToString(cul);
			if( (var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) < 0d )
			{
				var__main_degrees  = (0d - (var__main_degrees == "" ? 0d : double.Parse(var__main_degrees, cul))).ToString(cul);
			}
			// Each format string starts with 'd', so each part takes the int branch and is
			// zero-padded to two digits. For example, 5 prints as "05".
			var__main_mc  = "D2".ToLower(cul);
			var__main_dc  = "D2".ToLower(cul);
			var__main_sc  = "D2".ToLower(cul);
			var__main_hc  = "D2".ToLower(cul);
			var__main_r  = (var__main_mc[0] != 'd' ? (var__main_degrees == "" ? 0d : double.Parse(var__main_degrees, cul)).ToString(var__main_mc, cul) : ((int)(var__main_degrees == "" ? 0d : double.Parse(var__main_degrees, cul))).ToString(var__main_mc, cul))
 + '°'.ToString(cul)
 + (var__main_dc[0] != 'd' ? Math.Floor(var__main_decsec == "" ? 0d : double.Parse(var__main_decsec, cul)).ToString(var__main_dc, cul) : ((int)Math.Floor(var__main_decsec == "" ? 0d : double.Parse(var__main_decsec, cul))).ToString(var__main_dc, cul))
 + "'"
 + (var__main_sc[0] != 'd' ? Math.Floor(var__main_minutes == "" ? 0d : double.Parse(var__main_minutes, cul)).ToString(var__main_sc, cul) : ((int)Math.Floor(var__main_minutes == "" ? 0d : double.Parse(var__main_minutes, cul))).ToString(var__main_sc, cul))
 + "."
 + (var__main_hc[0] != 'd' ? Math.Floor(var__main_seconds == "" ? 0d : double.Parse(var__main_seconds, cul)).ToString(var__main_hc, cul) : ((int)Math.Floor(var__main_seconds == "" ? 0d : double.Parse(var__main_seconds, cul))).ToString(var__main_hc, cul))
 + '"'.ToString(cul);
			return var__main_r;
			}
			catch (Exception e)
			{ShowError(e, "__main_gps2degrees");}
			finally
			{}
			return "";
		}
		
		/// <summary>
		/// Builds a KML document with one placemark and writes it to f. The parameters are: s, the
		/// photo server or folder; tx, the placemark name; k, the description text; and ph, the
		/// photo file name.
		/// </summary>
		private string __main_createkml(string var__main_f, string var__main_s, string var__main_tx, string var__main_k, string var__main_ph)
		{
			string var__main_data  = "";
			try
			{
			// A non-empty server gets a trailing slash, so "photos" and "photos/" both yield
			// "photos/img1.jpg" for the photo "IMG1.JPG".
			if( !LCompareEqual(var__main_s, "") )
			{
				if( var__main_s[(int)(var__main_s.Length - 1d)].ToString(cul) != "/" )
				{
					var__main_s += "/";
				}
			}
			// Line breaks in the description become HTML breaks, because the description is shown
			// as HTML inside CDATA.
			var__main_k  = var__main_k.Replace("\r\n", "<br />");
			// Runs before var__main_ggl, var__main_ggb and var__main_ggh are written into the
			// LookAt and Point elements below.
			__main_pickcoordinates();
			var__main_data  = var__main_data + "<?xml version=" + '"'.ToString(cul) + "1.0" + '"'.ToString(cul) + " encoding=" + '"'.ToString(cul) + "UTF-8" + '"'.ToString(cul) + "?>\r\n";
			var__main_data  = var__main_data + "<kml xmlns=" + '"'.ToString(cul) + "http://earth.google.com/kml/2.2" + '"'.ToString(cul) + ">\r\n";
			var__main_data  = var__main_data + "<Document>\r\n";
			// The document name and caption are escaped, so an "&" or "<" in them keeps the file valid XML.
			var__main_data  = var__main_data + "\t" + "<name>" + System.Security.SecurityElement.Escape(__main_txtdocument.Text) + "</name>\r\n";
			var__main_data  = var__main_data + "\t" + "<Style id=" + '"'.ToString(cul) + "sn_camera_copy1" + '"'.ToString(cul) + ">\r\n";
			var__main_data  = var__main_data + "\t\t" + "<IconStyle>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<color>ffffaa55</color>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<Icon>\r\n";
			var__main_data  = var__main_data + "\t\t\t\t" + "<href>http://maps.google.com/mapfiles/kml/shapes/camera.png</href>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "</Icon>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<hotSpot x=" + '"'.ToString(cul) + "0.5" + '"'.ToString(cul) + " y=" + '"'.ToString(cul) + "0" + '"'.ToString(cul) + " xunits=" + '"'.ToString(cul) + "fraction" + '"'.ToString(cul) + " yunits=" + '"'.ToString(cul) + "fraction" + '"'.ToString(cul) + "/>\r\n";
			var__main_data  = var__main_data + "\t\t" + "</IconStyle>\r\n";
			var__main_data  = var__main_data + "\t\t" + "<LabelStyle>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<color>ff00ffff</color>\r\n";
			var__main_data  = var__main_data + "\t\t" + "</LabelStyle>\r\n";
			var__main_data  = var__main_data + "\t\t" + "<ListStyle>\r\n";
			var__main_data  = var__main_data + "\t\t" + "</ListStyle>\r\n";
			var__main_data  = var__main_data + "\t" + "</Style>\r\n";
			// The placemark points at this style map. The map sends "normal" to sn_camera_copy1
			// and "highlight" to sh_camera_copy1, so renaming any of these ids means changing the
			// matching styleUrl as well.
			var__main_data  = var__main_data + "\t" + "<StyleMap id=" + '"'.ToString(cul) + "msn_camera_copy1" + '"'.ToString(cul) + ">\r\n";
			var__main_data  = var__main_data + "\t\t" + "<Pair>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<key>normal</key>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<styleUrl>#sn_camera_copy1</styleUrl>\r\n";
			var__main_data  = var__main_data + "\t\t" + "</Pair>\r\n";
			var__main_data  = var__main_data + "\t\t" + "<Pair>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<key>highlight</key>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<styleUrl>#sh_camera_copy1</styleUrl>\r\n";
			var__main_data  = var__main_data + "\t\t" + "</Pair>\r\n";
			var__main_data  = var__main_data + "\t" + "</StyleMap>\r\n";
			var__main_data  = var__main_data + "\t" + "<Style id=" + '"'.ToString(cul) + "sh_camera_copy1" + '"'.ToString(cul) + ">\r\n";
			var__main_data  = var__main_data + "\t\t" + "<IconStyle>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<color>ffffaa55</color>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<scale>1.0</scale>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<Icon>\r\n";
			var__main_data  = var__main_data + "\t\t\t\t" + "<href>http://maps.google.com/mapfiles/kml/shapes/camera.png</href>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "</Icon>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<hotSpot x=" + '"'.ToString(cul) + "0.5" + '"'.ToString(cul) + " y=" + '"'.ToString(cul) + "0" + '"'.ToString(cul) + " xunits=" + '"'.ToString(cul) + "fraction" + '"'.ToString(cul) + " yunits=" + '"'.ToString(cul) + "fraction" + '"'.ToString(cul) + "/>\r\n";
			var__main_data  = var__main_data + "\t\t" + "</IconStyle>\r\n";
			var__main_data  = var__main_data + "\t\t" + "<LabelStyle>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<color>ff00ffff</color>\r\n";
			var__main_data  = var__main_data + "\t\t" + "</LabelStyle>\r\n";
			var__main_data  = var__main_data + "\t\t" + "<ListStyle>\r\n";
			var__main_data  = var__main_data + "\t\t" + "</ListStyle>\r\n";
			var__main_data  = var__main_data + "\t" + "</Style>\r\n";
			var__main_data  = var__main_data + "\t" + "<Placemark>\r\n";
			var__main_data  = var__main_data + "\t\t" + "<name>" + System.Security.SecurityElement.Escape(var__main_tx) + "</name>\r\n";
			var__main_data  = var__main_data + "\t\t" + "<description><![CDATA[\r\n";
			var__main_data  = var__main_data + "\t\t" + "<!--THIS IS THE LOCATION OF YOUR PHOTO FILE-->\r\n";
			// Only the photo name is lowercased. The server part keeps its case.
			var__main_data  = var__main_data + "\t\t" + "<img src=" + '"'.ToString(cul) + var__main_s + var__main_ph.ToLower(cul) + '"'.ToString(cul) + " />\r\n";
			var__main_data  = var__main_data + "   <br /><br />" + var__main_k + "\r\n";
			if(__main_chkaddnamedate.Checked)
			{
			var__main_data  = var__main_data + "<br /><br />Author: " + __main_txtauthor.Text + "<br>\r\n";
			if(__main_chkampm.Checked)
			{
			// These lines give "MM/dd/yyyy" with the 12-hour "hh:mm:ss tt" when the box is ticked,
			// or "dd/MM/yyyy" with "HH:mm:ss" when it is not. The results are stored in the shared
			// fields that the clock confirmation also reads.
			dateFormat  = "mm/dd/yyyy".ToLower(cul).Replace("m", "M");
			timeFormat  = "hh:mm:ss tt".Replace("M", "m").Replace("S", "s").Replace("T", "t");
			}
			else
			{
			dateFormat  = "dd/mm/yyyy".ToLower(cul).Replace("m", "M");
			timeFormat  = "HH:mm:ss".Replace("M", "m").Replace("S", "s").Replace("T", "t");
			}
			// The local time of writing is followed by the result of __main_gettimezone and
			// var__main_sv.
			var__main_data  = var__main_data + "Date: " + new DateTime(DateTime.Now.Ticks).ToString(dateFormat, cul) + " " + new DateTime(DateTime.Now.Ticks).ToString(timeFormat, cul) + " GMT " + __main_gettimezone() + "H DST=" + var__main_sv + "\r\n";
			}
			var__main_data  = var__main_data + "<br /><br /><font size=" + '"'.ToString(cul) + "-1" + '"'.ToString(cul) + ">generated with torvetro shashin</font><br />\r\n";
			var__main_data  = var__main_data + "]]></description>\r\n";
			var__main_data  = var__main_data + "\t\t" + "<LookAt id=" + '"'.ToString(cul) + "khLookAt532" + '"'.ToString(cul) + ">\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<longitude>" + var__main_ggl + "</longitude>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<latitude>" + var__main_ggb + "</latitude>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<altitude>" + var__main_ggh + "</altitude>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<range>3000</range>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<tilt>0</tilt>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<heading>0</heading>\r\n";
			var__main_data  = var__main_data + "\t\t\t" + "<altitudeMode>relativeToGround</altitudeMode>\r\n";
			var__main_data  = var__main_data + "\t\t" + "</LookAt>\r\n";
			var__main_data  = var__main_data + "\t\t" + "<styleUrl>#msn_camera_copy1</styleUrl>\r\n";
			var__main_data  = var__main_data + "\t\t" + "<Point id=" + '"'.ToString(cul) + "khPoint687" + '"'.ToString(cul) + ">\r\n";
			// KML lists longitude first, then latitude, with a fixed altitude of 0. The LookAt
			// above uses the same two values.
			var__main_data  = var__main_data + "\t\t\t" + "<coordinates>" + var__main_ggl + "," + var__main_ggb + ",0" + "</coordinates>\r\n";
			var__main_data  = var__main_data + "\t\t" + "</Point>\r\n";
			var__main_data  = var__main_data + "\t" + "</Placemark>\r\n";
			var__main_data  = var__main_data + "</Document>\r\n";
			var__main_data  = var__main_data + "</kml>\r\n";
			// The writer overwrites any existing file. Hashtable.Add throws if "_main_c1" is still
			// present, which is why the catch block below removes that key.
			htStreams.Add("_main_c1", new CStreamWriter(Path.Combine( b4pdir , var__main_f), false, System.Text.Encoding.UTF8)  );
			((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(var__main_data);
			// Closing the writer and removing its key lets the next save add the key again.
			if(htStreams.Contains("_main_c1"))
			{
				((IStream)htStreams["_main_c1"]).Close();
				htStreams.Remove("_main_c1");
				System.GC.Collect();
			}
			// The confirmation is shown only after the file has been written and closed.
			MessageBox.Show("KML for Google Earth saved.", " Photo Place File", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			return "";
			}
			catch (Exception e)
			{
			// A write that failed leaves its writer under the key: it is taken out, so the next save
			// can add it, and closed, which may fail again once the first error is being shown.
			if(htStreams.Contains("_main_c1"))
			{
				IStream failed  = (IStream)htStreams["_main_c1"];
				htStreams.Remove("_main_c1");
				try { failed.Close(); } catch (IOException) {}
			}
			ShowError(e, "__main_createkml");}
			finally
			{}
			return "";
		}
		
		/// <summary>
		/// Moves the photo counter up by one and refreshes the file name from it, the same step a
		/// successful save path takes.
		/// </summary>
		private string __main_buttphotoup_click()
		{
			try
			{
			var__main_imgcnt  = ((var__main_imgcnt == "" ? 0d : double.Parse(var__main_imgcnt, cul)) + 1d).ToString(cul);
			__main_setfilename();
			return "";
			}
			catch (Exception e)
			{ShowError(e, "__main_buttphotoup_click");}
			finally
			{}
			return "";
		}
	}
}//main
