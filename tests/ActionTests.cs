/*
 * Tests that drive the program through its own subs, menu items and tray click by name, with GPS
 * sentences supplied by Nmea and the App harness running the program. Each test checks an effect
 * outside the forms where one exists: the browser's log, the clipboard, standard output, the
 * registry, or a control's text and pixels. Tests that touch the working directory or the registry
 * undo those changes in finally blocks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Microsoft.Win32;
using Xunit;

public class ActionTests {
	/// <summary>
	/// Opens the GPS, then runs the timer sub twice, so that readings from the sentences the caller
	/// already gave are in place before the test acts.
	/// </summary>
	static App Connected(Nmea gps) {
		App app=new App();
		app.Sub("__main_buttopengps_click");
		app.Sub("__main_timer1_tick");
		app.Sub("__main_timer1_tick");
		return app;
	}

	/// <summary>
	/// Both sentences carry the same time, so GPSDriver.GetGpsData reads them as one fix: 3540.8853
	/// N gives 35 + 40.8853/60 = 35.6814216666667, and 13946.0405 E gives 139 + 46.0405/60 =
	/// 139.767341666667.
	/// </summary>
	static Nmea Fix() {
		return new Nmea("GPGGA,031500.00,3540.8853,N,13946.0405,E,1,08,0.9,40.2,M,39.4,M,,", "GPRMC,031500.00,A,3540.8853,N,13946.0405,E,0.0,0.0,141226,,,A");
	}

	[Fact]
	public void MapsAndHelpStartTheBrowser() {
		// Other.Shell turns backslashes into slashes and starts the program without the shell, so
		// a Windows browser path is looked up relative to the working directory; the copy placed
		// there stands for the browser, and each start is expected to add a line to browser.log.
		string folder=Path.Combine(Environment.CurrentDirectory, "c:/program files/internet explorer"), log=Path.Combine(Environment.CurrentDirectory, "browser.log");
		Directory.CreateDirectory(folder);
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iexplore.sh"), Path.Combine(folder, "iexplore.exe"), true);
		Process.Start("chmod", "+x \""+Path.Combine(folder, "iexplore.exe")+"\"").WaitForExit();
		try {
			using (Nmea gps=Fix())
			using (App app=Connected(gps)) {
				app.Sub("__main_mnuopenge_click");
				app.Sub("__main_mnuhelp_click");
				app.Answer("OK", "__main_imgsat_click");
				app.Sub("__main_buttgoomanage_click");
				app.Sub("__main_buttviewgoo_click");
				// The check returns null until the log holds three lines, one for each browser
				// start, and then returns those lines.
				string[] lines=App.Wait(() => File.Exists(log) && File.ReadAllLines(log).Length==3 ? File.ReadAllLines(log) : null);
				Assert.Contains("http://maps.google.com/maps?f=q&output=html&zoom=3&q=35.6814216666667%2C139.767341666667", lines);
				Assert.Contains(app.Dir+"/shashin.htm", lines);
				Assert.Contains("http://maps.google.com/?q=35.6814216666667%2C139.767341666667&iwloc=addr&ie=UTF8&om=&z=15&ll=35.6814216666667%2C139.767341666667", lines);
			}
		} finally {
			// Removes the whole "c:" tree that was made under the working directory.
			Directory.Delete(Path.Combine(Environment.CurrentDirectory, "c:"), true);
			File.Delete(log);
		}
	}

	[Fact]
	public void CopyCoordsPutsLatitudeAndLongitudeOnTheClipboard() {
		using (Nmea gps=Fix())
		using (App app=Connected(gps)) {
			// PerformClick raises the item's Click event, which CEnhancedObject joins to the sub
			// named after the item plus "_click".
			app.Do(() => app.Control<CEnhancedMenu>("__main_mnuclipboard").PerformClick());
			Assert.Equal("35.6814216666667,139.767341666667", app.Do(() => Clipboard.GetText()));
		}
	}

	[Fact]
	public void SetSystemTimeNeedsAFixThenAsksAndSetsItThroughSysTime() {
		TextWriter stdout=Console.Out;
		StringWriter written=new StringWriter();
		using (Nmea gps=new Nmea())
		using (App app=new App()) {
			// Before the GPS is opened there is no fix, so the menu gives only a message.
			Assert.Equal("GPS Time not available.", app.Answer("OK", "__main_mnusetsystemdatetime_click"));
			gps.Add("GPRMC,031500.00,A,3540.8853,N,13946.0405,E,0.0,0.0,141226,,,A");
			app.Sub("__main_buttopengps_click");
			app.Sub("__main_timer1_tick");
			// The expected local time is the fix's UTC time from the RMC sentence, moved by the
			// hour offset the program keeps in var__main_zt.
			DateTime local=new DateTime(2026, 12, 14, 3, 15, 0).AddHours(double.Parse(app.Field<string>("var__main_zt")));
			// SysTime writes the date and time it was asked to set to standard output. That output
			// is captured here and restored in finally, even if an assertion fails.
			Console.SetOut(written);
			try {
				Assert.StartsWith("GPS date and time converted to local is", app.Answer("Yes", "__main_mnusetsystemdatetime_click"));
				Assert.Equal("GPS Date and Time set.", app.Reply("OK"));
			} finally {
				Console.SetOut(stdout);
			}
			Assert.Contains("SysTime: date set to "+local.ToString("yyyy-MM-dd"), written.ToString());
			Assert.Contains("SysTime: time set to "+local.ToString("HH:mm:ss"), written.ToString());
		}
	}

	[Fact]
	public void SunCompassShowsAzimuthAndAltitudeAndItsTimerStopsOnClose() {
		using (Nmea gps=Fix())
		using (App app=Connected(gps)) {
			app.Do(() => app.Control<CEnhancedMenu>("__main_mnucompass").PerformClick());
			CEnhancedForm compass=app.Control<CEnhancedForm>("__main_frmcompass");
			CEnhancedTimer timer=app.Control<CEnhancedTimer>("__main_timercomp");
			Assert.True((bool)app.Do(() => compass.Visible && timer.Enabled));
			// The button texts have the form "Azimuth N°" and "Altitude N°"; the altitude may be
			// negative.
			int azimuth=int.Parse(System.Text.RegularExpressions.Regex.Match(app.Control<CEnhancedImageButton>("__main_imgbuttaz").Text, @"^Azimuth (\d+)°$").Groups[1].Value);
			int altitude=int.Parse(System.Text.RegularExpressions.Regex.Match(app.Control<CEnhancedImageButton>("__main_imgbuttalt").Text, @"^Altitude (-?\d+)°$").Groups[1].Value);
			double[] sun=Sun(DateTime.UtcNow, 35.6814216666667, 139.767341666667);
			// Maps the difference into -180..180 before taking its size, so a value near north
			// still passes. Example: azimuth 1 against 359.5 gives -358.5, then 181.5, then 1.5.
			Assert.InRange(Math.Abs(((azimuth-sun[0])%360+540)%360-180), 0, 2);
			Assert.InRange(altitude, sun[1]-2, sun[1]+2);
			// The sun mark should sit 75 pixels from (120,120) along the azimuth, with north up.
			// Example: at 90 it is at (195,120).
			Assert.Equal(System.Drawing.Color.Yellow.ToArgb(), app.Do(() => ((System.Drawing.Bitmap)compass.BackgroundImage).GetPixel((int)(120+Math.Sin(azimuth*Math.PI/180)*75), (int)(120-Math.Cos(azimuth*Math.PI/180)*75)).ToArgb()));
			app.Do(() => compass.Close());
			Assert.False((bool)app.Do(() => compass.Visible || timer.Enabled));
		}
	}

	/// <summary>The sun's azimuth (from north, clockwise) and altitude in degrees, from the low-precision almanac formulas.</summary>
	static double[] Sun(DateTime utc, double lat, double lon) {
		// d counts days from noon of the 2000 epoch; g is the mean anomaly, q the mean longitude,
		// l the ecliptic longitude and e the obliquity.
		double r=Math.PI/180, d=(utc-new DateTime(2000, 1, 1, 12, 0, 0)).TotalDays;
		double g=(357.529+0.98560028*d)*r, q=280.459+0.98564736*d;
		double l=(q+1.915*Math.Sin(g)+0.020*Math.Sin(2*g))*r, e=(23.439-0.00000036*d)*r;
		double ra=Math.Atan2(Math.Cos(e)*Math.Sin(l), Math.Cos(l)), dec=Math.Asin(Math.Sin(e)*Math.Sin(l));
		// The local hour angle is the sidereal angle plus east longitude, minus the right
		// ascension.
		double h=((280.46061837+360.98564736629*d+lon)*r-ra), phi=lat*r;
		double alt=Math.Asin(Math.Sin(phi)*Math.Sin(dec)+Math.Cos(phi)*Math.Cos(dec)*Math.Cos(h));
		double az=Math.Atan2(-Math.Sin(h), Math.Tan(dec)*Math.Cos(phi)-Math.Sin(phi)*Math.Cos(h));
		return new[] { (az/r+360)%360, alt/r };
	}

	[Fact]
	public void ScanComPortsListsActiveComDriversThenBluetoothPorts() {
		RegistryKey hklm=Microsoft.Win32.Registry.LocalMachine;
		try {
			hklm.CreateSubKey("Ident").SetValue("Name", "Pocket1");
			RegistryKey active=hklm.CreateSubKey(@"Drivers\Active");
			RegistryKey one=active.CreateSubKey("01");
			one.SetValue("Name", "COM1:");
			one.SetValue("Key", @"Drivers\Serial");
			active.CreateSubKey("02").SetValue("Name", "USB1:");
			RegistryKey four=active.CreateSubKey("03");
			four.SetValue("Name", "COM4:");
			four.SetValue("FriendlyName", "Serial Cable");
			four.SetValue("PnpId", "GPS_01");
			RegistryKey bt=hklm.CreateSubKey(@"Software\Widcomm\Connections\0001");
			bt.SetValue("BDName", "MyGps");
			bt.SetValue("ComPortNumber", "8");
			using (App app=new App()) {
				app.Do(() => app.Control<CEnhancedMenu>("__main_mnuscancom").PerformClick());
				Assert.True((bool)app.Do(() => app.Control<CEnhancedForm>("__main_frmscancomports").Visible));
				// Only COM drivers are listed, each followed by its Key value or else its PnpId;
				// USB1 is left out. The Widcomm entries follow a blank line and a heading, as
				// "COM" plus the port number and the device name.
				Assert.Equal(new[] { "Pocket1", @"COM1: Drivers\Serial", "COM4: GPS_01", "", "Bluetooth Serial Connections:", "COM8: MyGps" },
					(string[])app.Do(() => app.Control<CEnhancedListBox>("__main_lbcom").Items.Cast<string>().ToArray()));
			}
		} finally {
			// With false, a key that is already missing does not throw.
			hklm.DeleteSubKeyTree("Ident", false);
			hklm.DeleteSubKeyTree("Drivers", false);
			hklm.DeleteSubKeyTree(@"Software\Widcomm", false);
		}
	}

	[Fact]
	public void AboutShowsItsTextAndTheRuntimeVersion() {
		using (App app=new App()) {
			app.Do(() => app.Control<CEnhancedMenu>("__main_mnuabout").PerformClick());
			Assert.True((bool)app.Do(() => app.Control<CEnhancedForm>("__main_frmabout").Visible));
			string text=app.Control<CEnhancedLabel>("__main_lababout").Text;
			Assert.StartsWith("Shashin for Windows\r\nVer 1.00", text);
			Assert.Contains(".NET Ver "+Environment.Version+"\r\n", text);
		}
	}

	[Fact]
	public void TheTrayIconClickShowsTheMainWindow() {
		using (App app=new App()) {
			app.Do(() => app.Main.Hide());
			NotifyIconNS.NotifyIcon tray=new NotifyIconNS.NotifyIcon();
			// Registering the tray object under "__main_ni" makes MetapelEruim run
			// "__main_ni_click".
			app.Program.CEnhancedObject.htShemotAzamim.Add(tray, "__main_ni");
			app.Do(() => app.Program.CEnhancedObject.MetapelEruim(tray, EventArgs.Empty));
			Assert.True((bool)app.Do(() => app.Main.Visible));
			tray.Dispose();
		}
	}

	[Fact]
	public void HandheldBacklightAndOwnerName() {
		try {
			// The owner is stored as UTF-16 bytes; the expected name is only the text before the
			// NUL.
			Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"ControlPanel\Owner").SetValue("Owner", System.Text.Encoding.Unicode.GetBytes("Kim Ito\0rest"), RegistryValueKind.Binary);
			using (App app=new App()) {
				// cPPC is a private field, so it is set to "true" through reflection before the
				// subs run.
				typeof(Dbasic.b4p).GetField("cPPC", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).SetValue(app.Program, "true");
				Assert.Equal("Kim Ito", app.Sub("__main_getownername"));
				app.Sub("__main_mnubacklight_click");
				// Each click on the backlight item flips both the item's check mark and
				// Hardware.BackLightIsOn together.
				Assert.True(app.Control<CEnhancedMenu>("__main_mnubacklight").Checked && app.Field<System.Hardware>("__main_hard").BackLightIsOn);
				app.Sub("__main_mnubacklight_click");
				Assert.False(app.Control<CEnhancedMenu>("__main_mnubacklight").Checked || app.Field<System.Hardware>("__main_hard").BackLightIsOn);
			}
		} finally {
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("ControlPanel", false);
		}
	}
}
