using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// The program started through its own constructor on an STA thread, as Main starts it; the test
/// acts on it from its own thread and answers its message boxes. Dispose closes it and removes
/// the files the program made in its folder.
/// </summary>
sealed class App : IDisposable {
	public b4p Program;
	public CEnhancedForm Main;
	private Thread thread;

	public App() {
		thread=new Thread(() => new b4p(new string[0]));
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		Main=(CEnhancedForm)Wait(() => Array.Find(OpenForms(), f => f is CEnhancedForm && f.Visible));
		Program=Main.app;
	}

	public string Dir {
		get { return Program.b4pdir; }
	}

	public T Control<T>(string name) {
		return (T)Program.htControls[name];
	}

	public T Field<T>(string name) {
		return (T)typeof(b4p).GetField(name, BindingFlags.NonPublic|BindingFlags.Instance).GetValue(Program);
	}

	public object Do(Func<object> f) {
		return Main.Invoke(f);
	}

	public void Do(Action a) {
		Main.Invoke(a);
	}

	/// <summary>Types the keys at the end of the box's text as the keyboard does, a WM_CHAR each ("\r" for Enter).</summary>
	public void Type(TextBox box, string keys) {
		MethodInfo wndProc=typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic|BindingFlags.Instance);
		Do(() => { box.Select(box.TextLength, 0); foreach (char key in keys) wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) }); });
	}

	/// <summary>Runs a sub from htSubs on the program's thread, as an event would, and returns what it returns.</summary>
	public string Sub(string name, params object[] args) {
		return (string)Do(() => ((Delegate)Program.htSubs[name]).DynamicInvoke(args));
	}

	/// <summary>Starts the sub without waiting, then answers the message box it shows with the button; returns the box's text.</summary>
	public string Answer(string button, string sub, params object[] args) {
		return Answer(button, () => ((Delegate)Program.htSubs[sub]).DynamicInvoke(args));
	}

	public string Answer(string button, Action act) {
		Main.BeginInvoke(act);
		return Reply(button);
	}

	/// <summary>Answers the message box now open with the button ("Yes", "No", "OK") and returns its text.</summary>
	public string Reply(string button) {
		Form box=Wait(() => Array.Find(OpenForms(), f => f.GetType().Name=="MessageBoxForm" && f.Visible));
		string text=(string)Do(() => {
			foreach (Control c in box.Controls)
				if (c is Button && c.Text.Replace("&", "")==button) ((Button)c).PerformClick();
			return box.GetType().GetField("msgbox_text", BindingFlags.NonPublic|BindingFlags.Instance).GetValue(box);
		});
		// The sub goes on once the box's loop has ended, unless the answer closed the program.
		try {
			Wait(() => (bool)Do(() => box.Visible) ? null : box);
			Thread.Sleep(100);
			Do(() => null);
		} catch (InvalidOperationException) {
		}
		return text;
	}

	/// <summary>True when the program's thread has ended.</summary>
	public bool Ended(int ms) {
		return thread.Join(ms);
	}

	public static Form[] OpenForms() {
		try {
			return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<Form>(Application.OpenForms));
		} catch (Exception) {
			return new Form[0];
		}
	}

	public static T Wait<T>(Func<T> found) where T : class {
		for (int i=0; i<200; i++) {
			T t=found();
			if (t!=null) return t;
			Thread.Sleep(50);
		}
		throw new TimeoutException("Nothing came in 10 s.");
	}

	public void Dispose() {
		if (thread.IsAlive) {
			Program.quitFlag=true;
			Main.BeginInvoke(new Action(() => Main.Close()));
			thread.Join(10000);
		}
		foreach (string made in new[] { "documents", "combined" })
			if (Directory.Exists(Path.Combine(Dir, made))) Directory.Delete(Path.Combine(Dir, made), true);
		File.Delete(Path.Combine(Dir, "shashin.ini"));
	}
}
