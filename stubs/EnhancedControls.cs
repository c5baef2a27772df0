// Replaces the forms runtime the code was written against (Dbasic.EnhancedControls), on Windows Forms.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls {
	/// <summary>
	/// Holds the name each outside object is registered under, and joins the events of every
	/// object to the subs in htSubs named after it.
	/// </summary>
	public class CEnhancedObject {
		public Hashtable htShemotAzamim=new Hashtable();
		private b4p app;
		/// <summary>
		/// The controls' own font, in place of the handheld's Tahoma: Liberation Sans (Arial's
		/// widths) where it is installed, so that the texts fit the handheld's layout.
		/// </summary>
		public static readonly Font HandheldFont=new Font("Liberation Sans", 8.25f);
		/// <summary>
		/// Made first of all; it sets the culture the code formats and parses with (b4p.cul),
		/// since ToLower(null) throws. The invariant culture keeps "." in the numbers of the KML.
		/// </summary>
		public CEnhancedObject(b4p app) {
			this.app=app;
			b4p.cul=System.Globalization.CultureInfo.InvariantCulture;
		}
		/// <summary>Runs the click sub of the object registered under the sender's name.</summary>
		public void MetapelEruim(object sender, EventArgs e) {
			Run(htShemotAzamim[sender]+"_click");
		}
		private void Run(string subName, params object[] args) {
			((Delegate)app.htSubs[subName]).DynamicInvoke(args);
		}
		/// <summary>
		/// Joins the object's event to subName, only where such a sub exists: "selectionchanged"
		/// passes the index and the item's text and is raised only when an item is selected;
		/// "keypress" passes the key and swallows it when the sub sets handled; "close" resets
		/// cancelClose before the sub and keeps the form open when the sub sets it.
		/// </summary>
		public void AddRunTimeEvent(object o, string name, string eventName, string subName) {
			if (!app.htSubs.Contains(subName)) return;
			switch (eventName) {
				case "selectionchanged":
					ListControl list=(ListControl)o;
					o.GetType().GetEvent("SelectedIndexChanged").AddEventHandler(o, new EventHandler(delegate {
						if (list.SelectedIndex>=0) Run(subName, list.SelectedIndex.ToString(), list.GetItemText(o is ListBox ? ((ListBox)o).SelectedItem : ((ComboBox)o).SelectedItem));
					}));
					break;
				case "keypress":
					CEnhancedTextBox box=(CEnhancedTextBox)o;
					box.KeyPress+=delegate(object s, KeyPressEventArgs e) {
						box.handled=false;
						Run(subName, e.KeyChar.ToString());
						e.Handled=box.handled;
					};
					break;
				case "close":
					CEnhancedForm form=(CEnhancedForm)o;
					form.FormClosing+=delegate(object s, FormClosingEventArgs e) {
						form.cancelClose=false;
						if (!app.quitFlag) Run(subName);
						e.Cancel=form.cancelClose;
					};
					break;
				default:
					string netEvent=eventName=="tick" ? "Tick" : eventName=="gotfocus" ? "GotFocus" : "Click";
					o.GetType().GetEvent(netEvent).AddEventHandler(o, new EventHandler(delegate { Run(subName); }));
					break;
			}
		}
	}

	/// <summary>
	/// A form of 240 x 270 whose drawing surface (graphics) is the picture behind its controls;
	/// what is drawn on it shows at once.
	/// </summary>
	public class CEnhancedForm : Form, IEnhancedControl {
		public string name;
		public bool cancelClose;
		public Graphics graphics;
		public readonly b4p app;
		public CEnhancedForm(b4p app) {
			this.app=app;
			ClientSize=new Size(240, 270);
			FormBorderStyle=FormBorderStyle.FixedSingle;
			MaximizeBox=false;
			BackgroundImage=new Bitmap(240, 270);
			graphics=Graphics.FromImage(BackgroundImage);
		}
		public void AddEvents() {
			AddRunTimeEvent("close", name+"_close");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
		/// <summary>
		/// The first form shown becomes the main form, which Main then runs; later calls show and
		/// activate the form.
		/// </summary>
		public void show() {
			if (app.mainForm==null) {
				app.mainForm=this;
				app.shownForm=this;
				return;
			}
			Show();
			if (WindowState==FormWindowState.Minimized) WindowState=FormWindowState.Normal;
			Activate();
		}
		/// <summary>Closing a form other than the main one hides it, so it can be shown again.</summary>
		protected override void OnFormClosing(FormClosingEventArgs e) {
			base.OnFormClosing(e);
			if (!e.Cancel && this!=app.mainForm && !app.quitFlag) {
				e.Cancel=true;
				Hide();
			}
		}
		protected override void OnFormClosed(FormClosedEventArgs e) {
			base.OnFormClosed(e);
			if (this==app.mainForm) app.CloseProgram();
		}
		public void drawImage(Graphics g, Image img, int left, int top, int right, int bottom) {
			g.DrawImage(img, Rectangle.FromLTRB(left, top, right, bottom));
			Invalidate();
		}
		public void drawString(Graphics g, string text, float fontSize, int left, int top, int right, int bottom, Color colour) {
			using (Font font=new Font(Font.FontFamily, fontSize))
			using (SolidBrush brush=new SolidBrush(colour))
				g.DrawString(text, font, brush, RectangleF.FromLTRB(left, top, right, bottom));
			Invalidate();
		}
		/// <summary>A line from (x1,y1) to (x2,y2), or with box the rectangle they span.</summary>
		public void line(Graphics g, int x1, int y1, int x2, int y2, Color colour, bool box, bool filled) {
			Rectangle r=Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
			using (Pen pen=new Pen(colour))
				if (!box) g.DrawLine(pen, x1, y1, x2, y2);
				else if (filled) g.FillRectangle(pen.Brush, r);
				else g.DrawRectangle(pen, r);
			Invalidate();
		}
		public void circle(Graphics g, int x, int y, int radius, Color colour, bool filled) {
			using (Pen pen=new Pen(colour))
				if (filled) g.FillEllipse(pen.Brush, x-radius, y-radius, 2*radius, 2*radius);
				else g.DrawEllipse(pen, x-radius, y-radius, 2*radius, 2*radius);
			Invalidate();
		}
	}

	/// <summary>A button drawn as its image (stretched or centred) with its text on top.</summary>
	public class CEnhancedImageButton : Control, IEnhancedControl {
		public string name;
		public string imageMode;
		private Image bitmap;
		private b4p app;
		public CEnhancedImageButton(b4p app) {
			this.app=app;
			Font=CEnhancedObject.HandheldFont;
			SetStyle(ControlStyles.SupportsTransparentBackColor|ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, false);
		}
		public Image MyBitmap {
			get { return bitmap; }
			set { bitmap=value; Invalidate(); }
		}
		/// <summary>A transparent button shows the form's picture around its image.</summary>
		public bool Transparent {
			set { if (value) BackColor=Color.Transparent; }
		}
		protected override void OnPaint(PaintEventArgs e) {
			if (bitmap!=null) {
				if (imageMode=="cCenterImage") e.Graphics.DrawImage(bitmap, (Width-bitmap.Width)/2, (Height-bitmap.Height)/2, bitmap.Width, bitmap.Height);
				else e.Graphics.DrawImage(bitmap, ClientRectangle);
			}
			using (SolidBrush brush=new SolidBrush(ForeColor))
			using (StringFormat format=new StringFormat { Alignment=StringAlignment.Center, LineAlignment=StringAlignment.Center })
				e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
		}
		protected override void OnTextChanged(EventArgs e) {
			base.OnTextChanged(e);
			Invalidate();
		}
		public void AddEvents() {
			AddRunTimeEvent("click", name+"_click");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedImage : PictureBox, IEnhancedControl {
		public string name;
		private b4p app;
		public CEnhancedImage(b4p app) {
			this.app=app;
			Font=CEnhancedObject.HandheldFont;
		}
		public string MyImageMode {
			set { SizeMode=value=="cStretchImage" ? PictureBoxSizeMode.StretchImage : value=="cCenterImage" ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Normal; }
		}
		public Image MyBitmap {
			set { Image=value; }
		}
		public void AddEvents() {
			AddRunTimeEvent("click", name+"_click");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedListBox : ListBox, IEnhancedControl {
		public string name;
		private b4p app;
		public CEnhancedListBox(b4p app) {
			this.app=app;
			Font=CEnhancedObject.HandheldFont;
		}
		public void AddEvents() {
			AddRunTimeEvent("selectionchanged", name+"_selectionchanged");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedCombo : ComboBox, IEnhancedControl {
		public string name;
		private b4p app;
		public CEnhancedCombo(b4p app) {
			this.app=app;
			Font=CEnhancedObject.HandheldFont;
			DropDownStyle=ComboBoxStyle.DropDownList;
		}
		public void AddEvents() {
			AddRunTimeEvent("selectionchanged", name+"_selectionchanged");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedTextBox : TextBox, IEnhancedControl {
		public string name;
		/// <summary>Set by a keypress sub to swallow the key.</summary>
		public bool handled;
		private b4p app;
		public CEnhancedTextBox(b4p app) {
			this.app=app;
			Font=CEnhancedObject.HandheldFont;
		}
		public bool multiline {
			set { Multiline=value; if (value) ScrollBars=ScrollBars.Vertical; }
		}
		/// <summary>
		/// A multi-line box gives and keeps its line breaks as "\r\n", as the Windows text box the
		/// code was written for does, also where they came as this platform's "\n", set or typed.
		/// </summary>
		public override string Text {
			get { return CRLF(base.Text); }
			set { base.Text=CRLF(value); }
		}
		private string CRLF(string text) {
			return Multiline && text!=null ? text.Replace("\r\n", "\n").Replace("\n", "\r\n") : text;
		}
		public void AddEvents() {
			AddRunTimeEvent("gotfocus", name+"_gotfocus");
			AddRunTimeEvent("keypress", name+"_keypress");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedCheckBox : CheckBox, IEnhancedControl {
		public string name;
		private b4p app;
		public CEnhancedCheckBox(b4p app) {
			this.app=app;
			Font=CEnhancedObject.HandheldFont;
		}
		public void AddEvents() {
			AddRunTimeEvent("click", name+"_click");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedLabel : Label {
		public string name;
		public CEnhancedLabel(b4p app) {
			Font=CEnhancedObject.HandheldFont;
			// As on the handheld, "&" shows as it is (a caption such as "Tower & Park").
			UseMnemonic=false;
		}
	}

	public class CEnhancedButton : Button, IEnhancedControl {
		public string name;
		private b4p app;
		public CEnhancedButton(b4p app) {
			this.app=app;
			Font=CEnhancedObject.HandheldFont;
		}
		public void AddEvents() {
			AddRunTimeEvent("click", name+"_click");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedPanel : Panel, IEnhancedControl {
		public string name;
		private b4p app;
		public CEnhancedPanel(b4p app) {
			this.app=app;
			Font=CEnhancedObject.HandheldFont;
		}
		public void AddEvents() {
			AddRunTimeEvent("click", name+"_click");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedTimer : Timer, IEnhancedControl {
		public string name;
		private b4p app;
		public CEnhancedTimer(b4p app) {
			this.app=app;
		}
		public void AddEvents() {
			AddRunTimeEvent("tick", name+"_tick");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	/// <summary>A menu item; "-" as its text makes it a separator.</summary>
	public class CEnhancedMenu : MenuItem, IEnhancedControl {
		public string name;
		private b4p app;
		public CEnhancedMenu(b4p app) {
			this.app=app;
		}
		/// <summary>Adds the item under the named form's main menu, or under the named menu.</summary>
		public void AddToObject(string parentName) {
			object parent=app.htControls[parentName];
			if (parent is CEnhancedMenu) {
				((CEnhancedMenu)parent).MenuItems.Add(this);
				return;
			}
			Form form=(Form)parent;
			if (form.Menu==null) form.Menu=new MainMenu();
			form.Menu.MenuItems.Add(this);
			// Mono leaves the menu bar out of the client area once the menu holds an item.
			form.ClientSize=new Size(240, 270);
		}
		public void AddEvents() {
			AddRunTimeEvent("click", name+"_click");
		}
		public void AddRunTimeEvent(string eventName, string subName) {
			app.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}
}
