// Stand-in for the device clock (SysTime): never changes this machine's clock; it writes the date or time it was asked to set as a line on standard output.
using System;

namespace SysTime {
	public class SysTime {
		public void SetDate(int month, int day, int year) {
			Console.WriteLine("SysTime: date set to {0:D4}-{1:D2}-{2:D2}", year, month, day);
		}
		public void SetTime(int hour, int minute, int second) {
			Console.WriteLine("SysTime: time set to {0:D2}:{1:D2}:{2:D2}", hour, minute, second);
		}
	}
}
