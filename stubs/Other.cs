// Replaces the forms runtime's helpers in Dbasic: Other, the interfaces, the two stream classes, the number comparer and the delegates.
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;

namespace Dbasic {
	public delegate string del0();
	public delegate string del1(string a);
	public delegate string del2(string a, string b);

	public interface IEnhancedControl {
		void AddRunTimeEvent(string eventName, string subName);
	}

	public interface IStream {
		void Close();
	}

	public class CStreamReader : StreamReader, IStream {
		public CStreamReader(string path, Encoding encoding) : base(path, encoding) {
		}
	}

	public class CStreamWriter : StreamWriter, IStream {
		public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding) {
		}
	}

	/// <summary>
	/// Orders text ignoring case, with each run of digits taken by its value, so that
	/// "quicksave\9.kml" comes before "quicksave\10.kml" and the highest number sorts last.
	/// </summary>
	public class CCompareNumbers : IComparer {
		public int Compare(object x, object y) {
			string a=x.ToString(), b=y.ToString();
			int i=0, j=0, c;
			while (i<a.Length && j<b.Length) {
				if (char.IsDigit(a[i]) && char.IsDigit(b[j])) {
					int si=i, sj=j;
					while (i<a.Length && char.IsDigit(a[i])) i++;
					while (j<b.Length && char.IsDigit(b[j])) j++;
					string na=a.Substring(si, i-si).TrimStart('0'), nb=b.Substring(sj, j-sj).TrimStart('0');
					c=na.Length!=nb.Length ? na.Length.CompareTo(nb.Length) : string.CompareOrdinal(na, nb);
				} else {
					c=char.ToUpperInvariant(a[i]).CompareTo(char.ToUpperInvariant(b[j]));
					i++;
					j++;
				}
				if (c!=0) return c;
			}
			return (a.Length-i).CompareTo(b.Length-j);
		}
	}

	public class Other {
		private b4p app;
		public Other(b4p app) {
			this.app=app;
		}
		public string SubString(string s, int start, int count) {
			return s.Substring(start, count);
		}
		/// <summary>Adds the full paths of the files found to the list registered as listName.</summary>
		public int FileSearch(string listName, string folder, string pattern) {
			return AddToList(listName, Directory.GetFiles(folder, pattern));
		}
		/// <summary>Adds the full paths of the folders found to the list registered as listName.</summary>
		public int DirSearch(string listName, string folder, string pattern) {
			return AddToList(listName, Directory.GetDirectories(folder, pattern));
		}
		private int AddToList(string listName, string[] found) {
			((ArrayList)app.htControls[listName]).AddRange(found);
			return found.Length;
		}
		/// <summary>The code asks only for comparer 1, which orders numbers by value.</summary>
		public IComparer GetComparar(int kind) {
			return new CCompareNumbers();
		}
		/// <summary>
		/// Starts the program without the shell. Windows paths go with backslashes as slashes: the
		/// program's is found against the working directory, and a path among the arguments reaches
		/// it whole.
		/// </summary>
		public void Shell(string file, string args) {
			Process.Start(new ProcessStartInfo(file.Replace('\\', '/'), args.Replace('\\', '/')) { UseShellExecute=false });
		}
		public string GetStringFromObject(object o) {
			return o==null ? "" : o.ToString();
		}
		public Bitmap GetBitmapFromResource(string name) {
			return new Bitmap(typeof(Other).Assembly.GetManifestResourceStream(name));
		}
		private Hashtable loaded=new Hashtable();
		/// <summary>An image passes through; a name loads that image from the program's folder, once.</summary>
		public Image GetBitmapFromString(object x) {
			if (x is Image) return (Image)x;
			if (!loaded.Contains(x)) loaded[x]=new Bitmap(Path.Combine(app.b4pdir, (string)x));
			return (Image)loaded[x];
		}
		public string FixRuntimeControlName(string name, string module) {
			return "_"+module+"_"+name;
		}
	}
}
