/*
 * Checks the GPS side of the program against NMEA sentences that Nmea writes to the file named by
 * GPS_NMEA, so each Nmea must exist before the program connects. Each test clicks connect through
 * its sub, calls the timer's tick sub by hand to read the next fix, and checks the parsed values
 * in the program's private fields and in the GPS driver.
 */
using System.Drawing;
using Dbasic.EnhancedControls;
using System.Linq;
using Xunit;

public class GpsTests {
	/// <summary>
	/// The coordinates are in NMEA ddmm.mmmm form: 3540.8853 is 35 + 40.8853/60 = 35.681421666
	/// degrees, and 13946.0405 is 139 + 46.0405/60 = 139.767341666.
	/// </summary>
	const string Rmc="GPRMC,031500.00,A,3540.8853,N,13946.0405,E,0.0,0.0,141226,,,A";
	const string Gga="GPGGA,031500.00,3540.8853,N,13946.0405,E,1,08,0.9,40.2,M,39.4,M,,";

	[Fact]
	public void ConnectShowsTheFixThenDisconnects() {
		string gsa="GPGSA,A,3,04,05,09,12,,,,,,,,,2.5,1.3,2.1", gsv="GPGSV,3,1,11,03,03,111,00,04,15,270,00,06,01,010,00,13,06,292,00";
		using (Nmea gps=new Nmea(Gga, gsa, gsv, Rmc, Gga.Replace("031500.00,3540", "031501.00,3541"), gsa, gsv, Rmc.Replace("031500.00,A,3540", "031501.00,A,3541")))
		using (App app=new App()) {
			CEnhancedImageButton connect=app.Control<CEnhancedImageButton>("__main_buttopengps");
			app.Sub("__main_buttopengps_click");
			Assert.Equal("GPS ON", connect.Text);
			Assert.True((bool)app.Do(() => app.Control<CEnhancedTimer>("__main_timer1").Enabled));
			app.Sub("__main_timer1_tick");
			Assert.Equal(35.681421666, double.Parse(app.Field<string>("var__main_geo_lat")), 6);
			Assert.Equal(139.767341666, double.Parse(app.Field<string>("var__main_geo_lon")), 6);
			Assert.Equal("40.2", app.Field<string>("var__main_geo_alt"));
			// 0.681421666 degrees is 40.885 minutes, and 0.885 minutes is 53.118 seconds, shown as
			// 53.11, so the seconds are cut rather than rounded.
			Assert.Equal("35°40'53.11\"", ((Dbasic.del1)app.Program.htSubs["__main_gps2degrees"])("35.681421666"));
			GPS.GPSDriver driver=app.Field<GPS.GPSDriver>("__main_gps");
			// These come from the GGA's 08 satellites used, the GSV's 11 in view and the GSA's
			// dilution of 2.5.
			Assert.Equal(new double[] { 8, 11, 2.5 }, new double[] { driver.SatelliteUsedCount, driver.SatellitesInViewCount, driver.PositionDilutionOfPrecision });
			Assert.Equal(new System.DateTime(2026, 12, 14, 3, 15, 0).Ticks, driver.Time);
			Bitmap screen=(Bitmap)app.Main.BackgroundImage;
			Assert.True((bool)app.Do(() => Enumerable.Range(15, 200).Any(x => screen.GetPixel(x, 60).ToArgb()==Color.Black.ToArgb())));
			app.Sub("__main_timer1_tick");
			Assert.Equal(35.698088333, double.Parse(app.Field<string>("var__main_geo_lat")), 6);
			Assert.Equal(new System.DateTime(2026, 12, 14, 3, 15, 1).Ticks, driver.Time);

			// A sentence with fix quality 0 and no coordinates must leave the last latitude in
			// place.
			gps.Add("GPGGA,031502.00,,,,,0,00,,,M,,M,,");
			app.Sub("__main_timer1_tick");
			Assert.Equal(35.698088333, double.Parse(app.Field<string>("var__main_geo_lat")), 6);

			app.Sub("__main_buttopengps_click");
			Assert.Equal("Connect", connect.Text);
			Assert.False(driver.Opened);
			Assert.False((bool)app.Do(() => app.Control<CEnhancedTimer>("__main_timer1").Enabled));
		}
	}

	[Fact]
	public void SouthernAndWesternFixesAreNegativeAndBadChecksumsAreSkipped() {
		using (Nmea gps=new Nmea("GPGGA,120000,3351.6000,S,07039.0000,W,1,05,1.0,500.0,M,,M,,"))
		using (App app=new App()) {
			// This line is written straight to the file with checksum 00 rather than through Add;
			// the asserts expect the southern fix to stay, so the program must skip it.
			System.IO.File.AppendAllText(gps.Path, "$GPGGA,120001,1000.0000,N,01000.0000,E,1,05,1.0,1.0,M,,M,,*00\r\n");
			app.Sub("__main_buttopengps_click");
			app.Sub("__main_timer1_tick");
			// 3351.6000,S gives -(33 + 51.6/60) = -33.86, and 07039.0000,W gives -(70 + 39/60) =
			// -70.65.
			Assert.Equal(-33.86, double.Parse(app.Field<string>("var__main_geo_lat")), 6);
			Assert.Equal(-70.65, double.Parse(app.Field<string>("var__main_geo_lon")), 6);
			Assert.Equal(0, app.Field<GPS.GPSDriver>("__main_gps").Time);
		}
	}

	[Fact]
	public void ConnectWithNoGpsReportsTheError() {
		using (App app=new App()) {
			// The variable is set after start but before connect, so connect opens a path that
			// does not exist and reports the failure in a message box.
			System.Environment.SetEnvironmentVariable("GPS_NMEA", "/nonexistent/gps");
			Assert.Contains("__main_buttopengps_click", app.Answer("Yes", "__main_buttopengps_click"));
			Assert.Equal("Connect", app.Control<CEnhancedImageButton>("__main_buttopengps").Text);
		}
	}
}
