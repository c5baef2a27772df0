// Replaces the handheld's hardware library (System.Hardware); the backlight and the home screen are stand-ins.
namespace System {
	public class Hardware {
		/// <summary>Stands for the device backlight: its state, with no device behind it.</summary>
		public bool BackLightIsOn { get; private set; }
		public string NetVersion {
			get { return Environment.Version.ToString(); }
		}
		public void GCCollect() {
			GC.Collect();
		}
		public void SetClipboardData(string text) {
			Windows.Forms.Clipboard.SetText(text);
		}
		/// <summary>Stands for showing the handheld's home screen: the program's windows are minimized.</summary>
		public void ShowTodayScreen() {
			foreach (Windows.Forms.Form form in Windows.Forms.Application.OpenForms)
				form.WindowState=Windows.Forms.FormWindowState.Minimized;
		}
		public void BackLightOn() {
			BackLightIsOn=true;
		}
		public void BackLightNormal() {
			BackLightIsOn=false;
		}
	}
}
