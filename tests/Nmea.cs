using System;
using System.IO;
using System.Linq;

/// <summary>An NMEA file for the GPS stand-in, named by GPS_NMEA while the test runs.</summary>
sealed class Nmea : IDisposable {
	public readonly string Path=System.IO.Path.GetTempFileName();

	public Nmea(params string[] sentences) {
		Environment.SetEnvironmentVariable("GPS_NMEA", Path);
		Add(sentences);
	}

	/// <summary>Appends sentences, each given without its "$" and checksum.</summary>
	public void Add(params string[] sentences) {
		File.AppendAllText(Path, string.Concat(sentences.Select(s => "$"+s+"*"+s.Aggregate(0, (sum, c) => sum^c).ToString("X2")+"\r\n")));
	}

	public void Dispose() {
		File.Delete(Path);
	}
}
