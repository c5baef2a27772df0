// Stand-in for the handheld's GPS service (GPS.GPSDriver): reads NMEA 0183 sentences from the file or serial device named by GPS_NMEA; GPSConverter does the real datum shift.
using System;
using System.Globalization;
using System.IO;

namespace GPS {
	public class GPSDriver {
		private StreamReader reader;
		/// <summary>The next fix's first position sentence, read ahead by GetGpsData.</summary>
		private string next;
		private DateTime date;
		private TimeSpan? timeOfDay;
		/// <summary>Given for fields with no fix: no latitude, longitude, height or count takes it.</summary>
		public double InvalidData {
			get { return -9999; }
		}
		public double Latitude=-9999, Longitude=-9999, SeaLevelAltitude=-9999, PositionDilutionOfPrecision=-9999;
		public int SatelliteUsedCount=-9999, SatellitesInViewCount=-9999;
		/// <summary>UTC ticks of the last date and time read; 0 until both were read.</summary>
		public long Time;
		public bool Opened {
			get { return reader!=null; }
		}
		public void Open() {
			string path=Environment.GetEnvironmentVariable("GPS_NMEA");
			if (string.IsNullOrEmpty(path)) throw new IOException("No GPS: GPS_NMEA names no NMEA file or device.");
			reader=new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
		}
		public void Close() {
			if (reader!=null) reader.Close();
			reader=null;
			next=null;
		}
		/// <summary>
		/// Reads one fix: its position sentences (GGA, RMC) and the GSA and GSV among them, up to the
		/// next fix's first position sentence (a new time, or a kind already read), which is kept for
		/// the next call. Returns true once a fix is read; at the end of a plain file it returns what
		/// it read, false at once where nothing was new, and lines added later are read on the next
		/// call. A device is read as it sends, so the wait is the device's own.
		/// </summary>
		public bool GetGpsData(int ms) {
			string line, fixTime=null, kinds="";
			while ((line=next ?? reader.ReadLine())!=null) {
				next=null;
				string[] f=Fields(line);
				if (f==null) continue;
				string kind=f[0].Substring(2);
				if (kind=="GGA" || kind=="RMC") {
					if (f.Length<10) continue;
					if (fixTime!=null && (f[1]!=fixTime || kinds.Contains(kind))) {
						next=line;
						return true;
					}
					fixTime=f[1];
					kinds+=kind;
				}
				switch (kind) {
					case "GGA":
						SetTime(f[1]);
						bool fix=f[6]!="" && f[6]!="0";
						SetPosition(fix, f, 2);
						SeaLevelAltitude=fix ? Number(f[9]) : InvalidData;
						SatelliteUsedCount=f[7]=="" ? (int)InvalidData : int.Parse(f[7], CultureInfo.InvariantCulture);
						break;
					case "RMC":
						if (f[9].Length==6) date=new DateTime(2000+int.Parse(f[9].Substring(4, 2)), int.Parse(f[9].Substring(2, 2)), int.Parse(f[9].Substring(0, 2)));
						SetTime(f[1]);
						SetPosition(f[2]=="A", f, 3);
						break;
					case "GSA":
						if (f.Length>15) PositionDilutionOfPrecision=f[2]=="1" || f[15]=="" ? InvalidData : Number(f[15]);
						break;
					case "GSV":
						if (f.Length>3 && f[3]!="") SatellitesInViewCount=int.Parse(f[3], CultureInfo.InvariantCulture);
						break;
				}
			}
			return fixTime!=null;
		}
		/// <summary>The fields of a sentence, or null when it is not one or its checksum is wrong.</summary>
		private static string[] Fields(string line) {
			line=line.Trim();
			if (line.Length<7 || line[0]!='$') return null;
			int star=line.IndexOf('*');
			if (star>0) {
				int sum=0;
				for (int i=1; i<star; i++) sum^=line[i];
				int given;
				if (!int.TryParse(line.Substring(star+1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out given) || given!=sum) return null;
				line=line.Substring(0, star);
			}
			string[] f=line.Substring(1).Split(',');
			return f[0].Length==5 ? f : null;
		}
		/// <summary>From field at on: ddmm.mmmm, N or S, dddmm.mmmm, E or W.</summary>
		private void SetPosition(bool fix, string[] f, int at) {
			Latitude=fix ? Degrees(f[at], f[at+1]=="S") : InvalidData;
			Longitude=fix ? Degrees(f[at+2], f[at+3]=="W") : InvalidData;
		}
		private void SetTime(string hhmmss) {
			if (hhmmss.Length>=6) timeOfDay=new TimeSpan(0, int.Parse(hhmmss.Substring(0, 2)), int.Parse(hhmmss.Substring(2, 2)), int.Parse(hhmmss.Substring(4, 2)), hhmmss.Length>7 ? (int)(Number("0"+hhmmss.Substring(6))*1000) : 0);
			if (date.Year>1 && timeOfDay.HasValue) Time=date.Add(timeOfDay.Value).Ticks;
		}
		private static double Degrees(string value, bool negative) {
			double v=Number(value);
			double degrees=Math.Floor(v/100)+(v-Math.Floor(v/100)*100)/60;
			return negative ? -degrees : degrees;
		}
		private static double Number(string s) {
			return double.Parse(s, CultureInfo.InvariantCulture);
		}
	}

	public class GPSConverter {
		/// <summary>
		/// Shifts a latitude and longitude (degrees) from the first ellipsoid (semi-major axis a1,
		/// flattening f1) to the second through earth-centred coordinates moved by dx, dy, dz
		/// metres; returns { latitude, longitude, height on the second ellipsoid }.
		/// </summary>
		public double[] ChangeDatum(double lat, double lon, double a1, double f1, double a2, double f2, double dx, double dy, double dz) {
			double rad=Math.PI/180, e1=f1*(2-f1), e2=f2*(2-f2);
			double phi=lat*rad, lambda=lon*rad;
			double n=a1/Math.Sqrt(1-e1*Math.Sin(phi)*Math.Sin(phi));
			double x=n*Math.Cos(phi)*Math.Cos(lambda)+dx;
			double y=n*Math.Cos(phi)*Math.Sin(lambda)+dy;
			double z=n*(1-e1)*Math.Sin(phi)+dz;
			double p=Math.Sqrt(x*x+y*y), h=0;
			phi=Math.Atan2(z, p*(1-e2));
			for (int i=0; i<10; i++) {
				n=a2/Math.Sqrt(1-e2*Math.Sin(phi)*Math.Sin(phi));
				h=p/Math.Cos(phi)-n;
				phi=Math.Atan2(z, p*(1-e2*n/(n+h)));
			}
			return new double[] { phi/rad, Math.Atan2(y, x)/rad, h };
		}
	}
}
