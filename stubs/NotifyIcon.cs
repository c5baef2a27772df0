// Replaces the handheld's tray icon library (NotifyIconNS), on the WinForms NotifyIcon.
using System;
using System.Drawing;

namespace NotifyIconNS {
	public class NotifyIcon : IDisposable {
		private System.Windows.Forms.NotifyIcon icon=new System.Windows.Forms.NotifyIcon { Icon=SystemIcons.Application, Text="Shashin" };
		/// <summary>Raised with this object as the sender when the tray icon is clicked.</summary>
		public event EventHandler Click;
		public NotifyIcon() {
			icon.Click+=delegate(object s, EventArgs e) { if (Click!=null) Click(this, e); };
		}
		/// <summary>Shows the icon in the tray.</summary>
		public void Add() {
			icon.Visible=true;
		}
		public void Dispose() {
			icon.Dispose();
		}
	}
}
