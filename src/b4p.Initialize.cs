/*
 * Builds the whole user interface and a name-keyed registry of handlers and objects in one pass.
 * The first block fills htSubs with 68 handler methods, each wrapped in one of three delegate
 * types and keyed by a lowercase string made of a control name plus an event name, or by a routine
 * name alone. The rest creates seven forms with their child controls, three timers, five
 * ArrayLists, a save-file dialog and two menu trees, and stores every one in htControls under the
 * same string as its name property. Each parent is created before its children, because children
 * are either added to the parent object's Controls or, for menus, name their parent by string.
 */
using System.Drawing;

namespace Dbasic {
	public partial class b4p {
		/// <summary>
		/// Nothing can be found in htSubs or htControls by these names until this method has run,
		/// because this is the only place the entries are added. A second call on the same instance
		/// would try to add every key again.
		/// </summary>
		private void initialize(){
			// Every key starts with __main_ and is lowercase. All click and tick handlers use del0
			// and all selection-change handlers use del2, so the delegate type follows the event
			// kind. Wrapping a method in a delegate type whose parameter list doesn't match it
			// fails to compile, so changing a handler's parameters also means changing its
			// delegate type here.
			htSubs.Add("__main_buttsetting_click", new del0(__main_buttsetting_click));
			// Belongs to the category combo on the save form, which is built further down with a
			// fixed item list headed by SELECT. Like the other selection handlers, it is wrapped
			// in del2.
			htSubs.Add("__main_cmbgoocom_selectionchanged", new del2(__main_cmbgoocom_selectionchanged));
			// Entries without an event suffix, such as this one, name routines rather than control
			// events. Storing them in the same table makes them reachable by the same string
			// lookup as the event handlers.
			htSubs.Add("__main_getkmlfiles", new del1(__main_getkmlfiles));
			htSubs.Add("__main_buttviewgoo_click", new del0(__main_buttviewgoo_click));
			// Tick handlers are registered for all three timers created later: timer1, timercomp
			// and timerreg. Every timer starts with Enabled false, so these handlers don't run
			// until other code switches a timer on.
			htSubs.Add("__main_timer1_tick", new del0(__main_timer1_tick));
			// This is the only focus handler in the table. It belongs to txttitle, the caption box
			// on the save form.
			htSubs.Add("__main_txttitle_gotfocus", new del0(__main_txttitle_gotfocus));
			// lstfiles and lstdirs are the two side-by-side lists on the file form, and both get a
			// selection handler in del2 form. Their own registration comes later, under the same
			// name prefix.
			htSubs.Add("__main_lstfiles_selectionchanged", new del2(__main_lstfiles_selectionchanged));
			htSubs.Add("__main_mnugoogle_click", new del0(__main_mnugoogle_click));
			htSubs.Add("__main_cmbextention_selectionchanged", new del2(__main_cmbextention_selectionchanged));
			htSubs.Add("__main_mnuscancom_click", new del0(__main_mnuscancom_click));
			htSubs.Add("__main_butthelp_click", new del0(__main_butthelp_click));
			htSubs.Add("__main_timercomp_tick", new del0(__main_timercomp_tick));
			htSubs.Add("__main_mnuminimize_click", new del0(__main_mnuminimize_click));
			htSubs.Add("__main_buttphotoup_click", new del0(__main_buttphotoup_click));
			// The numeric routines are mixed in with the event handlers: gps2degrees, pai, ang and
			// hrs use del1, while azimuth, atnq and ecliptic2equator use del2. Lookups go by key,
			// so where an entry sits in this list has no effect.
			htSubs.Add("__main_gps2degrees", new del1(__main_gps2degrees));
			// The timerreg timer is created on the settings side further down with the longest
			// interval of the three timers. It starts disabled like the others.
			htSubs.Add("__main_timerreg_tick", new del0(__main_timerreg_tick));
			htSubs.Add("__main_mnusetsystemdatetime_click", new del0(__main_mnusetsystemdatetime_click));
			htSubs.Add("__main_imgsat_click", new del0(__main_imgsat_click));
			htSubs.Add("__main_lstdirs_selectionchanged", new del2(__main_lstdirs_selectionchanged));
			htSubs.Add("__main_ni_click", new del0(__main_ni_click));
			htSubs.Add("__main_buttdescclear_click", new del0(__main_buttdescclear_click));
			// This and registerpath are routines rather than events, and both are wrapped in del0.
			// The Registration menu item that has its own click entry starts disabled.
			htSubs.Add("__main_registration", new del0(__main_registration));
			htSubs.Add("__main_imgbuttupdate_click", new del0(__main_imgbuttupdate_click));
			htSubs.Add("__main_mnubacklight_click", new del0(__main_mnubacklight_click));
			htSubs.Add("__main_getplacefiles", new del1(__main_getplacefiles));
			htSubs.Add("__main_registerpath", new del0(__main_registerpath));
			htSubs.Add("__main_buttgoosave_click", new del0(__main_buttgoosave_click));
			// The only key-press handler in the table. It uses del1, while the click handlers use
			// del0.
			htSubs.Add("__main_txtinfo_keypress", new del1(__main_txtinfo_keypress));
			htSubs.Add("__main_buttcaptionclear_click", new del0(__main_buttcaptionclear_click));
			htSubs.Add("__main_loadkmlfiles", new del0(__main_loadkmlfiles));
			htSubs.Add("__main_savegpsinifile", new del0(__main_savegpsinifile));
			// chkdst, chkampm and chkset are the only check boxes with click handlers here.
			// chkdecimal, chktokyo and chkaddnamedate have none in this table.
			htSubs.Add("__main_chkdst_click", new del0(__main_chkdst_click));
			htSubs.Add("__main_fileopenshow", new del0(__main_fileopenshow));
			htSubs.Add("__main_pai", new del1(__main_pai));
			// Close handlers are registered only for frmgps and frmcompass. The other five forms
			// have no close entry in htSubs.
			htSubs.Add("__main_frmgps_close", new del0(__main_frmgps_close));
			htSubs.Add("__main_buttfiledelete_click", new del0(__main_buttfiledelete_click));
			htSubs.Add("__main_buttsavekml_click", new del0(__main_buttsavekml_click));
			htSubs.Add("__main_frmcompass_close", new del0(__main_frmcompass_close));
			// One of the del2 routines, alongside atnq and ecliptic2equator. Any caller that
			// invokes it by key has to pass arguments that fit that delegate.
			htSubs.Add("__main_azimuth", new del2(__main_azimuth));
			htSubs.Add("__main_pickcoordinates", new del0(__main_pickcoordinates));
			htSubs.Add("__main_mnugpssetting_click", new del0(__main_mnugpssetting_click));
			htSubs.Add("__main_setfilename", new del0(__main_setfilename));
			htSubs.Add("__main_mnuabout_click", new del0(__main_mnuabout_click));
			htSubs.Add("__main_atnq", new del2(__main_atnq));
			// This method only stores app_start in the table and never invokes it.
			htSubs.Add("__main_app_start", new del0(__main_app_start));
			htSubs.Add("__main_exitprogram", new del0(__main_exitprogram));
			htSubs.Add("__main_mnugc_click", new del0(__main_mnugc_click));
			htSubs.Add("__main_mnuregister_click", new del0(__main_mnuregister_click));
			htSubs.Add("__main_mnuexit_click", new del0(__main_mnuexit_click));
			htSubs.Add("__main_mnucompass_click", new del0(__main_mnucompass_click));
			htSubs.Add("__main_chkampm_click", new del0(__main_chkampm_click));
			htSubs.Add("__main_sunposition", new del0(__main_sunposition));
			htSubs.Add("__main_ang", new del1(__main_ang));
			htSubs.Add("__main_buttcombine_click", new del0(__main_buttcombine_click));
			htSubs.Add("__main_hrs", new del1(__main_hrs));
			htSubs.Add("__main_mnuopenge_click", new del0(__main_mnuopenge_click));
			htSubs.Add("__main_juliandate", new del0(__main_juliandate));
			htSubs.Add("__main_mnuhelp_click", new del0(__main_mnuhelp_click));
			htSubs.Add("__main_getownername", new del0(__main_getownername));
			htSubs.Add("__main_ecliptic2equator", new del2(__main_ecliptic2equator));
			// Registered by the same pattern as the control events, with a gps prefix in place of
			// a control name. None of the objects built below carries that name.
			htSubs.Add("__main_gps_gpsdecoded", new del0(__main_gps_gpsdecoded));
			htSubs.Add("__main_drawcompass", new del0(__main_drawcompass));
			htSubs.Add("__main_buttphotodn_click", new del0(__main_buttphotodn_click));
			htSubs.Add("__main_gettimezone", new del0(__main_gettimezone));
			htSubs.Add("__main_buttopengps_click", new del0(__main_buttopengps_click));
			htSubs.Add("__main_mnuclipboard_click", new del0(__main_mnuclipboard_click));
			htSubs.Add("__main_buttgoomanage_click", new del0(__main_buttgoomanage_click));
			// This is the last handler entry. From here on, each object is created, configured,
			// attached to its parent where it has one, and then registered in htControls under its
			// own name string. Keep that name, the htControls key and any event keys in htSubs
			// sharing one prefix when renaming.
			htSubs.Add("__main_chkset_click", new del0(__main_chkset_click));

// Every form follows the same steps. It is constructed with this b4p instance, given a name, the
// shared title string and a background colour, painted, hooked with AddEvents, and then
// registered. All seven forms use the same title text.
__main_frmscancomports = new Dbasic.EnhancedControls.CEnhancedForm (this);
__main_frmscancomports.name = "__main_frmscancomports";
__main_frmscancomports.Text = "Shashin";
// Colours throughout are packed 32-bit ARGB integers passed to Color.FromArgb. -1 is opaque white
// and -16777216 is opaque black, the two values used most here for text and dark backgrounds.
__main_frmscancomports.BackColor = Color.FromArgb(-2302756);
// The brush colour is read back from BackColor, so this must stay after the BackColor assignment.
// The rectangle uses the form's Width and Height as they stand at this point, before any child
// control is added.
__main_frmscancomports.graphics.FillRectangle(new SolidBrush(__main_frmscancomports.BackColor), 0, 0, __main_frmscancomports.Width, __main_frmscancomports.Height);
// AddEvents runs once per object after its properties are set. Every label in this method skips
// it, while forms, buttons, check boxes, text boxes, lists, combos, images, the panel, timers and
// menus all call it.
__main_frmscancomports.AddEvents();
htControls.Add("__main_frmscancomports" , __main_frmscancomports);

// Full-width strip along the top of the form, 240 by 20 at 0,0, showing the form's heading. It is
// disabled, and no handler for it exists in htSubs, so it only displays text over its bitmap.
__main_imagebutton115= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_imagebutton115.name = "__main_imagebutton115";
__main_imagebutton115.Left = 0;
__main_imagebutton115.Top = 0;
__main_imagebutton115.Width = 240;
__main_imagebutton115.Height = 20;
__main_imagebutton115.Text = "System COM Ports";
__main_imagebutton115.BackColor = Color.FromArgb(-2830136);
__main_imagebutton115.ForeColor = Color.FromArgb(-1);
// The mode is passed as a string, so a misspelt value is not caught by the compiler. All image
// buttons except imgsat use this same value.
__main_imagebutton115.imageMode = "cStretchImage";
__main_imagebutton115.Transparent = false;
__main_imagebutton115.Enabled = false;
__main_imagebutton115.Visible = true;			
// The bitmap is looked up by the string given, so the name must match the embedded resource
// exactly, including the b4p. prefix and the extension.
__main_imagebutton115.MyBitmap = Other.GetBitmapFromResource("b4p.blue.gif");
// Only the size changes. The new Font copies the control's current face name and style and sets a
// 10-point size, because this Font constructor takes name, em size in points, and style.
__main_imagebutton115.Font = new Font(__main_imagebutton115.Font.Name, 10, __main_imagebutton115.Font.Style);
__main_imagebutton115.AddEvents();
// Adding to the form's Controls makes Left and Top relative to that form. The following
// registration is what lets code reach the button by the string __main_imagebutton115.
__main_frmscancomports.Controls.Add(__main_imagebutton115);
htControls.Add("__main_imagebutton115" , __main_imagebutton115);

// A plain ArrayList stored in the same table as the controls. htControls therefore holds
// collections and dialogs as well as controls, and whatever reads an entry back gets that object
// as it was stored. It is created empty and nothing in this method fills it.
__main_al1= new System.Collections.ArrayList();
htControls.Add("__main_al1" , __main_al1);

// Fills the rest of the COM-port form below the 20-pixel header, from y 20 to 270 and the full 240
// width. No handler for it is registered in htSubs.
__main_lbcom= new Dbasic.EnhancedControls.CEnhancedListBox (this);
__main_lbcom.name = "__main_lbcom";
__main_lbcom.Left = 0;
__main_lbcom.Top = 20;
__main_lbcom.Width = 240;
__main_lbcom.Height = 250;
__main_lbcom.Text = "";
__main_lbcom.BackColor = Color.FromArgb(-12566464);
__main_lbcom.ForeColor = Color.FromArgb(-1);
__main_lbcom.Enabled = true;
__main_lbcom.Visible = true;			
__main_lbcom.Font = new Font(__main_lbcom.Font.Name, 9, __main_lbcom.Font.Style);
// List boxes and combos are added to their parent and registered before AddEvents is called.
// Forms, image buttons, check boxes and text boxes call AddEvents before being added.
__main_frmscancomports.Controls.Add(__main_lbcom);
htControls.Add("__main_lbcom" , __main_lbcom);
__main_lbcom.AddEvents();

// A second form with an opaque black background. It holds a header strip and a row of three
// buttons along its bottom edge, and timercomp is registered alongside it.
__main_frmcompass = new Dbasic.EnhancedControls.CEnhancedForm (this);
__main_frmcompass.name = "__main_frmcompass";
__main_frmcompass.Text = "Shashin";
__main_frmcompass.BackColor = Color.FromArgb(-16777216);
__main_frmcompass.graphics.FillRectangle(new SolidBrush(__main_frmcompass.BackColor), 0, 0, __main_frmcompass.Width, __main_frmcompass.Height);
__main_frmcompass.AddEvents();
htControls.Add("__main_frmcompass" , __main_frmcompass);

// This header is 245 by 25, while the other header strips are 240 by 20. Like them, it is disabled
// and has no handler.
__main_imagebutton110= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_imagebutton110.name = "__main_imagebutton110";
__main_imagebutton110.Left = 0;
__main_imagebutton110.Top = 0;
__main_imagebutton110.Width = 245;
__main_imagebutton110.Height = 25;
__main_imagebutton110.Text = "Sun Compass";
__main_imagebutton110.BackColor = Color.FromArgb(-2830136);
__main_imagebutton110.ForeColor = Color.FromArgb(-1);
__main_imagebutton110.imageMode = "cStretchImage";
__main_imagebutton110.Transparent = false;
__main_imagebutton110.Enabled = false;
__main_imagebutton110.Visible = true;			
__main_imagebutton110.MyBitmap = Other.GetBitmapFromResource("b4p.blue.gif");
__main_imagebutton110.Font = new Font(__main_imagebutton110.Font.Name, 10, __main_imagebutton110.Font.Style);
__main_imagebutton110.AddEvents();
__main_frmcompass.Controls.Add(__main_imagebutton110);
htControls.Add("__main_imagebutton110" , __main_imagebutton110);

// The interval is 30000, thirty times timer1's 1000 and one tenth of timerreg's 300000. A timer is
// never added to a form's Controls; it is only registered by name, and it stays idle until
// something sets Enabled to true.
__main_timercomp= new Dbasic.EnhancedControls.CEnhancedTimer (this);
__main_timercomp.name = "__main_timercomp";
__main_timercomp.Enabled = false;
__main_timercomp.Interval = 30000;
__main_timercomp.AddEvents();
htControls.Add("__main_timercomp" , __main_timercomp);

// Bottom row of the compass form, all at y 245 to 270. Azimuth covers x 0–89, Altitude 91–173 and
// Update 175–239, leaving one-pixel gaps at x 90 and 174.
__main_imgbuttaz= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_imgbuttaz.name = "__main_imgbuttaz";
__main_imgbuttaz.Left = 0;
__main_imgbuttaz.Top = 245;
__main_imgbuttaz.Width = 90;
__main_imgbuttaz.Height = 25;
__main_imgbuttaz.Text = "Azimuth";
__main_imgbuttaz.BackColor = Color.FromArgb(-2830136);
__main_imgbuttaz.ForeColor = Color.FromArgb(-32768);
__main_imgbuttaz.imageMode = "cStretchImage";
__main_imgbuttaz.Transparent = false;
// Azimuth and Altitude both start disabled and have no click entries in htSubs. Of this row, only
// Update is enabled and has a handler.
__main_imgbuttaz.Enabled = false;
__main_imgbuttaz.Visible = true;			
__main_imgbuttaz.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_imgbuttaz.Font = new Font(__main_imgbuttaz.Font.Name, 8, __main_imgbuttaz.Font.Style);
__main_imgbuttaz.AddEvents();
__main_frmcompass.Controls.Add(__main_imgbuttaz);
htControls.Add("__main_imgbuttaz" , __main_imgbuttaz);

__main_imgbuttalt= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_imgbuttalt.name = "__main_imgbuttalt";
__main_imgbuttalt.Left = 91;
__main_imgbuttalt.Top = 245;
__main_imgbuttalt.Width = 83;
__main_imgbuttalt.Height = 25;
__main_imgbuttalt.Text = "Altitude";
__main_imgbuttalt.BackColor = Color.FromArgb(-2830136);
__main_imgbuttalt.ForeColor = Color.FromArgb(-32768);
__main_imgbuttalt.imageMode = "cStretchImage";
__main_imgbuttalt.Transparent = false;
__main_imgbuttalt.Enabled = false;
__main_imgbuttalt.Visible = true;			
__main_imgbuttalt.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_imgbuttalt.Font = new Font(__main_imgbuttalt.Font.Name, 8, __main_imgbuttalt.Font.Style);
__main_imgbuttalt.AddEvents();
__main_frmcompass.Controls.Add(__main_imgbuttalt);
htControls.Add("__main_imgbuttalt" , __main_imgbuttalt);

// The only enabled button on the compass form. Its click goes to __main_imgbuttupdate_click,
// registered in the handler table above.
__main_imgbuttupdate= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_imgbuttupdate.name = "__main_imgbuttupdate";
__main_imgbuttupdate.Left = 175;
__main_imgbuttupdate.Top = 245;
__main_imgbuttupdate.Width = 65;
__main_imgbuttupdate.Height = 25;
__main_imgbuttupdate.Text = "Update";
__main_imgbuttupdate.BackColor = Color.FromArgb(-2830136);
__main_imgbuttupdate.ForeColor = Color.FromArgb(-32768);
__main_imgbuttupdate.imageMode = "cStretchImage";
__main_imgbuttupdate.Transparent = false;
__main_imgbuttupdate.Enabled = true;
__main_imgbuttupdate.Visible = true;			
__main_imgbuttupdate.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_imgbuttupdate.Font = new Font(__main_imgbuttupdate.Font.Name, 8, __main_imgbuttupdate.Font.Style);
__main_imgbuttupdate.AddEvents();
__main_frmcompass.Controls.Add(__main_imgbuttupdate);
htControls.Add("__main_imgbuttupdate" , __main_imgbuttupdate);

// The file form has a dark background. It stacks a header strip, a 75-pixel information label, two
// headed lists side by side, and a row of three action buttons.
__main_frmfiles = new Dbasic.EnhancedControls.CEnhancedForm (this);
__main_frmfiles.name = "__main_frmfiles";
__main_frmfiles.Text = "Shashin";
__main_frmfiles.BackColor = Color.FromArgb(-12566464);
__main_frmfiles.graphics.FillRectangle(new SolidBrush(__main_frmfiles.BackColor), 0, 0, __main_frmfiles.Width, __main_frmfiles.Height);
__main_frmfiles.AddEvents();
htControls.Add("__main_frmfiles" , __main_frmfiles);

// The two column headings sit at y 100 to 120. "Documents" spans x 0–98 above lstdirs, and "KML
// Files" spans 100–239 above lstfiles.
__main_label169= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_label169.name = "__main_label169";
__main_label169.Left = 100;
__main_label169.Top = 100;
__main_label169.Width = 140;
__main_label169.Height = 20;
// The leading space in both heading texts is part of the label text and shifts the words away from
// the left edge.
__main_label169.Text = " KML Files";
__main_label169.BackColor = Color.FromArgb(-14646793);
__main_label169.ForeColor = Color.FromArgb(-1);
__main_label169.Enabled = true;
__main_label169.Visible = true;			
__main_label169.Font = new Font(__main_label169.Font.Name, 10, __main_label169.Font.Style);
__main_frmfiles.Controls.Add(__main_label169);
htControls.Add("__main_label169" , __main_label169);

__main_label168= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_label168.name = "__main_label168";
__main_label168.Left = 0;
__main_label168.Top = 100;
__main_label168.Width = 99;
__main_label168.Height = 20;
__main_label168.Text = " Documents";
__main_label168.BackColor = Color.FromArgb(-14646793);
__main_label168.ForeColor = Color.FromArgb(-1);
__main_label168.Enabled = true;
__main_label168.Visible = true;			
__main_label168.Font = new Font(__main_label168.Font.Name, 10, __main_label168.Font.Style);
__main_frmfiles.Controls.Add(__main_label168);
htControls.Add("__main_label168" , __main_label168);

__main_imagebutton118= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_imagebutton118.name = "__main_imagebutton118";
__main_imagebutton118.Left = 0;
__main_imagebutton118.Top = 0;
__main_imagebutton118.Width = 240;
__main_imagebutton118.Height = 20;
__main_imagebutton118.Text = "File Manager";
__main_imagebutton118.BackColor = Color.FromArgb(-2830136);
__main_imagebutton118.ForeColor = Color.FromArgb(-1);
__main_imagebutton118.imageMode = "cStretchImage";
__main_imagebutton118.Transparent = false;
__main_imagebutton118.Enabled = false;
__main_imagebutton118.Visible = true;			
__main_imagebutton118.MyBitmap = Other.GetBitmapFromResource("b4p.blue.gif");
__main_imagebutton118.Font = new Font(__main_imagebutton118.Font.Name, 10, __main_imagebutton118.Font.Style);
__main_imagebutton118.AddEvents();
__main_frmfiles.Controls.Add(__main_imagebutton118);
htControls.Add("__main_imagebutton118" , __main_imagebutton118);

// Empty 225 by 75 label at 5,22, between the header strip and the column headings. It uses an
// 11-point font, the largest on this form.
__main_labfile= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_labfile.name = "__main_labfile";
__main_labfile.Left = 5;
__main_labfile.Top = 22;
__main_labfile.Width = 225;
__main_labfile.Height = 75;
__main_labfile.Text = "";
__main_labfile.BackColor = Color.FromArgb(-12566464);
__main_labfile.ForeColor = Color.FromArgb(-1);
__main_labfile.Enabled = true;
__main_labfile.Visible = true;			
__main_labfile.Font = new Font(__main_labfile.Font.Name, 11, __main_labfile.Font.Style);
__main_frmfiles.Controls.Add(__main_labfile);
htControls.Add("__main_labfile" , __main_labfile);

// Created empty and not filled here, next to the file form's controls. Any code that reads it
// before something adds to it sees zero items.
__main_aldirs= new System.Collections.ArrayList();
htControls.Add("__main_aldirs" , __main_aldirs);

// Bottom row of the file form at y 243 to 268. Combine spans x 0–73, Google Maps 75–174 and Delete
// 176–240, each with a registered click handler.
__main_buttcombine= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttcombine.name = "__main_buttcombine";
__main_buttcombine.Left = 0;
__main_buttcombine.Top = 243;
__main_buttcombine.Width = 74;
__main_buttcombine.Height = 25;
__main_buttcombine.Text = "Combine";
__main_buttcombine.BackColor = Color.FromArgb(-2830136);
__main_buttcombine.ForeColor = Color.FromArgb(-1);
__main_buttcombine.imageMode = "cStretchImage";
__main_buttcombine.Transparent = false;
__main_buttcombine.Enabled = true;
__main_buttcombine.Visible = true;			
__main_buttcombine.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_buttcombine.Font = new Font(__main_buttcombine.Font.Name, 9, __main_buttcombine.Font.Style);
__main_buttcombine.AddEvents();
__main_frmfiles.Controls.Add(__main_buttcombine);
htControls.Add("__main_buttcombine" , __main_buttcombine);

__main_buttviewgoo= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttviewgoo.name = "__main_buttviewgoo";
__main_buttviewgoo.Left = 75;
__main_buttviewgoo.Top = 243;
__main_buttviewgoo.Width = 100;
__main_buttviewgoo.Height = 25;
__main_buttviewgoo.Text = "Google Maps";
__main_buttviewgoo.BackColor = Color.FromArgb(-1);
__main_buttviewgoo.ForeColor = Color.FromArgb(-1);
__main_buttviewgoo.imageMode = "cStretchImage";
__main_buttviewgoo.Transparent = false;
__main_buttviewgoo.Enabled = true;
__main_buttviewgoo.Visible = true;			
__main_buttviewgoo.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_buttviewgoo.Font = new Font(__main_buttviewgoo.Font.Name, 9, __main_buttviewgoo.Font.Style);
__main_buttviewgoo.AddEvents();
__main_frmfiles.Controls.Add(__main_buttviewgoo);
htControls.Add("__main_buttviewgoo" , __main_buttviewgoo);

__main_buttfiledelete= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttfiledelete.name = "__main_buttfiledelete";
__main_buttfiledelete.Left = 176;
__main_buttfiledelete.Top = 243;
__main_buttfiledelete.Width = 65;
__main_buttfiledelete.Height = 25;
__main_buttfiledelete.Text = "Delete";
__main_buttfiledelete.BackColor = Color.FromArgb(-2830136);
__main_buttfiledelete.ForeColor = Color.FromArgb(-1);
__main_buttfiledelete.imageMode = "cStretchImage";
__main_buttfiledelete.Transparent = false;
__main_buttfiledelete.Enabled = true;
__main_buttfiledelete.Visible = true;			
__main_buttfiledelete.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_buttfiledelete.Font = new Font(__main_buttfiledelete.Font.Name, 9, __main_buttfiledelete.Font.Style);
__main_buttfiledelete.AddEvents();
__main_frmfiles.Controls.Add(__main_buttfiledelete);
htControls.Add("__main_buttfiledelete" , __main_buttfiledelete);

// Standard Windows Forms save dialog. Its Filter string is a display name and a pattern separated
// by |, so it offers a single entry matching *.*. It is registered by name but never added to a
// form.
__main_saved= new System.Windows.Forms.SaveFileDialog ();
__main_saved.Filter = "All Files|*.*";
htControls.Add("__main_saved" , __main_saved);

__main_alfiles= new System.Collections.ArrayList();
htControls.Add("__main_alfiles" , __main_alfiles);

// Right-hand list under the KML Files heading, covering x 100–239 and y 120–245. Its selection
// handler is __main_lstfiles_selectionchanged.
__main_lstfiles= new Dbasic.EnhancedControls.CEnhancedListBox (this);
__main_lstfiles.name = "__main_lstfiles";
__main_lstfiles.Left = 100;
__main_lstfiles.Top = 120;
__main_lstfiles.Width = 140;
__main_lstfiles.Height = 125;
__main_lstfiles.Text = "";
__main_lstfiles.BackColor = Color.FromArgb(-12566464);
__main_lstfiles.ForeColor = Color.FromArgb(-1);
__main_lstfiles.Enabled = true;
__main_lstfiles.Visible = true;			
__main_lstfiles.Font = new Font(__main_lstfiles.Font.Name, 9, __main_lstfiles.Font.Style);
__main_frmfiles.Controls.Add(__main_lstfiles);
htControls.Add("__main_lstfiles" , __main_lstfiles);
__main_lstfiles.AddEvents();

// Left-hand list under the Documents heading, covering x 0–100, which is one pixel wider than its
// heading. Its selection handler is __main_lstdirs_selectionchanged.
__main_lstdirs= new Dbasic.EnhancedControls.CEnhancedListBox (this);
__main_lstdirs.name = "__main_lstdirs";
__main_lstdirs.Left = 0;
__main_lstdirs.Top = 120;
__main_lstdirs.Width = 101;
__main_lstdirs.Height = 125;
__main_lstdirs.Text = "";
__main_lstdirs.BackColor = Color.FromArgb(-12566464);
__main_lstdirs.ForeColor = Color.FromArgb(-1);
__main_lstdirs.Enabled = true;
__main_lstdirs.Visible = true;			
__main_lstdirs.Font = new Font(__main_lstdirs.Font.Name, 9, __main_lstdirs.Font.Style);
__main_frmfiles.Controls.Add(__main_lstdirs);
htControls.Add("__main_lstdirs" , __main_lstdirs);
__main_lstdirs.AddEvents();

// The help form has a header strip and a single read-only text area below it. It shares the same
// dark background value as the file form.
__main_frmhelp = new Dbasic.EnhancedControls.CEnhancedForm (this);
__main_frmhelp.name = "__main_frmhelp";
__main_frmhelp.Text = "Shashin";
__main_frmhelp.BackColor = Color.FromArgb(-12566464);
__main_frmhelp.graphics.FillRectangle(new SolidBrush(__main_frmhelp.BackColor), 0, 0, __main_frmhelp.Width, __main_frmhelp.Height);
__main_frmhelp.AddEvents();
htControls.Add("__main_frmhelp" , __main_frmhelp);

__main_imagebutton116= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_imagebutton116.name = "__main_imagebutton116";
__main_imagebutton116.Left = 0;
__main_imagebutton116.Top = 0;
__main_imagebutton116.Width = 240;
__main_imagebutton116.Height = 20;
__main_imagebutton116.Text = "Settings Help";
__main_imagebutton116.BackColor = Color.FromArgb(-2830136);
__main_imagebutton116.ForeColor = Color.FromArgb(-1);
__main_imagebutton116.imageMode = "cStretchImage";
__main_imagebutton116.Transparent = false;
__main_imagebutton116.Enabled = false;
__main_imagebutton116.Visible = true;			
__main_imagebutton116.MyBitmap = Other.GetBitmapFromResource("b4p.blue.gif");
__main_imagebutton116.Font = new Font(__main_imagebutton116.Font.Name, 10, __main_imagebutton116.Font.Style);
__main_imagebutton116.AddEvents();
__main_frmhelp.Controls.Add(__main_imagebutton116);
htControls.Add("__main_imagebutton116" , __main_imagebutton116);

// Fills the form below its header, from y 20 to 270. Its headings follow the settings panel's
// controls in order, from chktokyo down to chkdst, so adding, renaming or moving a setting means
// editing this text by hand. The \r\n pairs separate lines and blank lines.
__main_txthelp= new Dbasic.EnhancedControls.CEnhancedTextBox (this);
__main_txthelp.name = "__main_txthelp";
__main_txthelp.Left = 0;
__main_txthelp.Top = 20;
__main_txthelp.Width = 240;
__main_txthelp.Height = 250;
__main_txthelp.Text = "GPS port and baud rate are automatically manage by Windows Mobile.\r\n\r\nTOKYO\r\nCheck if your GPS receiver outputs the TOKYO datum. Shashin will automatically convert to WGS-84 when saving KML files for Google Earth.\r\n\r\nUS FORMAT\r\nCheck if you prefer date and time display in the format common in the United States.\r\n\r\nCOORDINATES IN DECIMAL\r\nCheck if you prefer decimal notation over sexagesimal format.\r\n\r\nAUTHOR'S NAME\r\nEnter your name here if you wish to add your name to the photo KML file in Save KML.\r\n\r\nDOCUMENT NAME\r\nEnter a name to be shown in Google Earth as the title of the place mark tree.\r\n\r\nGENERIC DSC FILE NAME\r\nSelect the prefix of the file name your camera generates when saving images. Note that dsc adds a hyphon to make it four characters.\r\n\r\nSERVER URL OR LOCAL DIRECTORY\r\nIf you upload images for Google Earth to a server enter the URL, such as:\r\nhttp://www.myserver.net/images/\r\n\r\nIf you intend to have Google Earth load images locally from your computer, then enter the full path, such as:\r\nc:/photos/shashin/\r\n\r\nIf you enter nothing here, you must place all images in the same directory as the KML file.\r\n\r\nINFO\r\nShows the time zone as automatically retrieved from the device. Correct in the device system settings, if necessary.\r\n\r\nDST\r\nCheck if daylight saving time is currently observed in your location.";
__main_txthelp.BackColor = Color.FromArgb(-12566464);
__main_txthelp.ForeColor = Color.FromArgb(-1);
__main_txthelp.Enabled = true;
__main_txthelp.Visible = true;
__main_txthelp.Font = new Font(__main_txthelp.Font.Name, 9, __main_txthelp.Font.Style);
// Without multiline, the text box would show the help text on a single line instead of breaking it
// at each \r\n.
__main_txthelp.multiline = true;			
__main_txthelp.AddEvents();
__main_frmhelp.Controls.Add(__main_txthelp);
htControls.Add("__main_txthelp" , __main_txthelp);

// The about form holds a small image and a tall label. It has no buttons and no registered close
// handler.
__main_frmabout = new Dbasic.EnhancedControls.CEnhancedForm (this);
__main_frmabout.name = "__main_frmabout";
__main_frmabout.Text = "Shashin";
__main_frmabout.BackColor = Color.FromArgb(-12566464);
__main_frmabout.graphics.FillRectangle(new SolidBrush(__main_frmabout.BackColor), 0, 0, __main_frmabout.Width, __main_frmabout.Height);
__main_frmabout.AddEvents();
htControls.Add("__main_frmabout" , __main_frmabout);

// A 32 by 32 image at 20,20 loaded from an embedded bitmap. It sets MyImageMode, not the imageMode
// property used by the image buttons, because it is a different control type.
__main_image1= new Dbasic.EnhancedControls.CEnhancedImage (this);
__main_image1.name = "__main_image1";
__main_image1.Left = 20;
__main_image1.Top = 20;
__main_image1.Width = 32;
__main_image1.Height = 32;
__main_image1.BackColor = Color.FromArgb(-12566464);
__main_image1.Enabled = true;
__main_image1.Visible = true;			
__main_image1.MyImageMode = "cNormalImage";
__main_image1.MyBitmap = Other.GetBitmapFromResource("b4p.cam.gif");
__main_image1.AddEvents();
__main_frmabout.Controls.Add(__main_image1);
htControls.Add("__main_image1" , __main_image1);

// Starts with empty text. It spans x 60–229 and y 20–275, beside and below the image.
__main_lababout= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_lababout.name = "__main_lababout";
__main_lababout.Left = 60;
__main_lababout.Top = 20;
__main_lababout.Width = 170;
__main_lababout.Height = 255;
__main_lababout.Text = "";
__main_lababout.BackColor = Color.FromArgb(-12566464);
__main_lababout.ForeColor = Color.FromArgb(-1);
__main_lababout.Enabled = true;
__main_lababout.Visible = true;			
__main_lababout.Font = new Font(__main_lababout.Font.Name, 9, __main_lababout.Font.Style);
__main_frmabout.Controls.Add(__main_lababout);
htControls.Add("__main_lababout" , __main_lababout);

// The save form lays out file, caption and comment inputs with photo, antenna and clear buttons,
// and puts Save and Manage buttons along its bottom edge.
__main_frmsavegoogle = new Dbasic.EnhancedControls.CEnhancedForm (this);
__main_frmsavegoogle.name = "__main_frmsavegoogle";
__main_frmsavegoogle.Text = "Shashin";
__main_frmsavegoogle.BackColor = Color.FromArgb(-16777216);
__main_frmsavegoogle.graphics.FillRectangle(new SolidBrush(__main_frmsavegoogle.BackColor), 0, 0, __main_frmsavegoogle.Width, __main_frmsavegoogle.Height);
__main_frmsavegoogle.AddEvents();
htControls.Add("__main_frmsavegoogle" , __main_frmsavegoogle);

__main_imagebutton117= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_imagebutton117.name = "__main_imagebutton117";
__main_imagebutton117.Left = 0;
__main_imagebutton117.Top = 0;
__main_imagebutton117.Width = 240;
__main_imagebutton117.Height = 20;
__main_imagebutton117.Text = "Save KLM for Google Earth";
__main_imagebutton117.BackColor = Color.FromArgb(-2830136);
__main_imagebutton117.ForeColor = Color.FromArgb(-1);
__main_imagebutton117.imageMode = "cStretchImage";
__main_imagebutton117.Transparent = false;
__main_imagebutton117.Enabled = false;
__main_imagebutton117.Visible = true;			
__main_imagebutton117.MyBitmap = Other.GetBitmapFromResource("b4p.blue.gif");
__main_imagebutton117.Font = new Font(__main_imagebutton117.Font.Name, 10, __main_imagebutton117.Font.Style);
__main_imagebutton117.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_imagebutton117);
htControls.Add("__main_imagebutton117" , __main_imagebutton117);

// The "Caption" label at 5,68 lines up with txttitle at y 65 and its clear button at y 66.
__main_label159= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_label159.name = "__main_label159";
__main_label159.Left = 5;
__main_label159.Top = 68;
__main_label159.Width = 60;
__main_label159.Height = 20;
__main_label159.Text = "Caption";
__main_label159.BackColor = Color.FromArgb(-16777216);
__main_label159.ForeColor = Color.FromArgb(-1);
__main_label159.Enabled = true;
__main_label159.Visible = true;			
__main_label159.Font = new Font(__main_label159.Font.Name, 9, __main_label159.Font.Style);
__main_frmsavegoogle.Controls.Add(__main_label159);
htControls.Add("__main_label159" , __main_label159);

// Together with buttphotoup, forms a stacked pair at x 5, 35 wide. Up covers y 15–44 and down
// covers y 45–74. Both are transparent and show a camera bitmap instead of text, and each has a
// click handler.
__main_buttphotodn= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttphotodn.name = "__main_buttphotodn";
__main_buttphotodn.Left = 5;
__main_buttphotodn.Top = 45;
__main_buttphotodn.Width = 35;
__main_buttphotodn.Height = 30;
__main_buttphotodn.Text = "";
__main_buttphotodn.BackColor = Color.FromArgb(-2830136);
__main_buttphotodn.ForeColor = Color.FromArgb(-16777216);
__main_buttphotodn.imageMode = "cStretchImage";
__main_buttphotodn.Transparent = true;
__main_buttphotodn.Enabled = true;
__main_buttphotodn.Visible = true;			
__main_buttphotodn.MyBitmap = Other.GetBitmapFromResource("b4p.cam-d.gif");
__main_buttphotodn.Font = new Font(__main_buttphotodn.Font.Name, 9, __main_buttphotodn.Font.Style);
__main_buttphotodn.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_buttphotodn);
htControls.Add("__main_buttphotodn" , __main_buttphotodn);

// Starts unchecked and has no click handler in htSubs. In a Windows Forms caption, && shows a
// single literal ampersand, so this reads as "Add my Name & Date".
__main_chkaddnamedate= new Dbasic.EnhancedControls.CEnhancedCheckBox (this);
__main_chkaddnamedate.name = "__main_chkaddnamedate";
__main_chkaddnamedate.Left = 75;
__main_chkaddnamedate.Top = 90;
__main_chkaddnamedate.Width = 165;
__main_chkaddnamedate.Height = 20;
__main_chkaddnamedate.Text = "Add my Name && Date";
__main_chkaddnamedate.BackColor = Color.FromArgb(-16777216);
__main_chkaddnamedate.ForeColor = Color.FromArgb(-1);
__main_chkaddnamedate.Enabled = true;
__main_chkaddnamedate.Visible = true;			
__main_chkaddnamedate.Checked = false;
__main_chkaddnamedate.Font = new Font(__main_chkaddnamedate.Font.Name, 9, __main_chkaddnamedate.Font.Style);
__main_chkaddnamedate.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_chkaddnamedate);
htControls.Add("__main_chkaddnamedate" , __main_chkaddnamedate);

// 30 by 30 at 10,85. It starts disabled and transparent with the same ant-off bitmap as imgsat on
// the GPS form, and no handler is registered for it.
__main_buttantenna= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttantenna.name = "__main_buttantenna";
__main_buttantenna.Left = 10;
__main_buttantenna.Top = 85;
__main_buttantenna.Width = 30;
__main_buttantenna.Height = 30;
__main_buttantenna.Text = "";
__main_buttantenna.BackColor = Color.FromArgb(-2830136);
__main_buttantenna.ForeColor = Color.FromArgb(-32768);
__main_buttantenna.imageMode = "cStretchImage";
__main_buttantenna.Transparent = true;
__main_buttantenna.Enabled = false;
__main_buttantenna.Visible = true;			
__main_buttantenna.MyBitmap = Other.GetBitmapFromResource("b4p.ant-off.gif");
__main_buttantenna.Font = new Font(__main_buttantenna.Font.Name, 9, __main_buttantenna.Font.Style);
__main_buttantenna.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_buttantenna);
htControls.Add("__main_buttantenna" , __main_buttantenna);

// Placed at x 215, exactly where txttitle ends (75 + 140), so the X sits flush against the right
// edge of the caption box. Its click handler is __main_buttcaptionclear_click.
__main_buttcaptionclear= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttcaptionclear.name = "__main_buttcaptionclear";
__main_buttcaptionclear.Left = 215;
__main_buttcaptionclear.Top = 66;
__main_buttcaptionclear.Width = 15;
__main_buttcaptionclear.Height = 20;
__main_buttcaptionclear.Text = "X";
__main_buttcaptionclear.BackColor = Color.FromArgb(-2830136);
__main_buttcaptionclear.ForeColor = Color.FromArgb(-1);
__main_buttcaptionclear.imageMode = "cStretchImage";
__main_buttcaptionclear.Transparent = false;
__main_buttcaptionclear.Enabled = true;
__main_buttcaptionclear.Visible = true;			
__main_buttcaptionclear.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_buttcaptionclear.Font = new Font(__main_buttcaptionclear.Font.Name, 8, __main_buttcaptionclear.Font.Style);
__main_buttcaptionclear.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_buttcaptionclear);
htControls.Add("__main_buttcaptionclear" , __main_buttcaptionclear);

// Placed at 210,195. That is just right of cmbgoocom, which ends at 75 + 135 = 210, and just under
// txtdescription, whose bottom is 115 + 80 = 195.
__main_buttdescclear= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttdescclear.name = "__main_buttdescclear";
__main_buttdescclear.Left = 210;
__main_buttdescclear.Top = 195;
__main_buttdescclear.Width = 20;
__main_buttdescclear.Height = 20;
__main_buttdescclear.Text = "X";
__main_buttdescclear.BackColor = Color.FromArgb(-2830136);
__main_buttdescclear.ForeColor = Color.FromArgb(-1);
__main_buttdescclear.imageMode = "cStretchImage";
__main_buttdescclear.Transparent = false;
__main_buttdescclear.Enabled = true;
__main_buttdescclear.Visible = true;			
__main_buttdescclear.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_buttdescclear.Font = new Font(__main_buttdescclear.Font.Name, 8, __main_buttdescclear.Font.Style);
__main_buttdescclear.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_buttdescclear);
htControls.Add("__main_buttdescclear" , __main_buttdescclear);

__main_buttphotoup= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttphotoup.name = "__main_buttphotoup";
__main_buttphotoup.Left = 5;
__main_buttphotoup.Top = 15;
__main_buttphotoup.Width = 35;
__main_buttphotoup.Height = 30;
__main_buttphotoup.Text = "";
__main_buttphotoup.BackColor = Color.FromArgb(-2830136);
__main_buttphotoup.ForeColor = Color.FromArgb(-16777216);
__main_buttphotoup.imageMode = "cStretchImage";
__main_buttphotoup.Transparent = true;
__main_buttphotoup.Enabled = true;
__main_buttphotoup.Visible = true;			
__main_buttphotoup.MyBitmap = Other.GetBitmapFromResource("b4p.cam-u.gif");
__main_buttphotoup.Font = new Font(__main_buttphotoup.Font.Name, 9, __main_buttphotoup.Font.Style);
__main_buttphotoup.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_buttphotoup);
htControls.Add("__main_buttphotoup" , __main_buttphotoup);

// Manage KML and Save KML share the bottom row at y 240 to 270. Save covers x 0–118 and Manage
// covers 120–239, and both have click handlers.
__main_buttgoomanage= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttgoomanage.name = "__main_buttgoomanage";
__main_buttgoomanage.Left = 120;
__main_buttgoomanage.Top = 240;
__main_buttgoomanage.Width = 120;
__main_buttgoomanage.Height = 30;
__main_buttgoomanage.Text = "Manage KML";
__main_buttgoomanage.BackColor = Color.FromArgb(-2830136);
__main_buttgoomanage.ForeColor = Color.FromArgb(-32768);
__main_buttgoomanage.imageMode = "cStretchImage";
__main_buttgoomanage.Transparent = false;
__main_buttgoomanage.Enabled = true;
__main_buttgoomanage.Visible = true;			
__main_buttgoomanage.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_buttgoomanage.Font = new Font(__main_buttgoomanage.Font.Name, 9, __main_buttgoomanage.Font.Style);
__main_buttgoomanage.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_buttgoomanage);
htControls.Add("__main_buttgoomanage" , __main_buttgoomanage);

__main_buttgoosave= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttgoosave.name = "__main_buttgoosave";
__main_buttgoosave.Left = 0;
__main_buttgoosave.Top = 240;
__main_buttgoosave.Width = 119;
__main_buttgoosave.Height = 30;
__main_buttgoosave.Text = "Save KML";
__main_buttgoosave.BackColor = Color.FromArgb(-2830136);
__main_buttgoosave.ForeColor = Color.FromArgb(-32768);
__main_buttgoosave.imageMode = "cStretchImage";
__main_buttgoosave.Transparent = false;
__main_buttgoosave.Enabled = true;
__main_buttgoosave.Visible = true;			
__main_buttgoosave.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_buttgoosave.Font = new Font(__main_buttgoosave.Font.Name, 9, __main_buttgoosave.Font.Style);
__main_buttgoosave.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_buttgoosave);
htControls.Add("__main_buttgoosave" , __main_buttgoosave);

// Category combo at 75,195, directly below the comment box. Its items are fixed by the Add calls
// that follow, and a selection change goes to __main_cmbgoocom_selectionchanged.
__main_cmbgoocom= new Dbasic.EnhancedControls.CEnhancedCombo (this);
__main_cmbgoocom.name = "__main_cmbgoocom";
__main_cmbgoocom.Left = 75;
__main_cmbgoocom.Top = 195;
__main_cmbgoocom.Width = 135;
__main_cmbgoocom.Height = 22;
__main_cmbgoocom.Text = "";
__main_cmbgoocom.BackColor = Color.FromArgb(-4144960);
__main_cmbgoocom.ForeColor = Color.FromArgb(-16777216);
__main_cmbgoocom.Enabled = true;
__main_cmbgoocom.Visible = true;			
__main_cmbgoocom.Font = new Font(__main_cmbgoocom.Font.Name, 9, __main_cmbgoocom.Font.Style);
// The placeholder SELECT is added first, so it sits at index 0 and real categories start at index
// 1. Any check of SelectedIndex against 0 or of the text against SELECT depends on this call
// staying first.
__main_cmbgoocom.Items.Add("SELECT");
// Items keep exactly this Add order, which is close to alphabetical but not strict, so code must
// not assume the list is sorted.
__main_cmbgoocom.Items.Add("Academy");
__main_cmbgoocom.Items.Add("Air Field");
__main_cmbgoocom.Items.Add("Airport");
__main_cmbgoocom.Items.Add("Alien Encounter");
__main_cmbgoocom.Items.Add("Animal Clinic");
__main_cmbgoocom.Items.Add("Animal Scat");
__main_cmbgoocom.Items.Add("Animal Spoor");
__main_cmbgoocom.Items.Add("Antenna");
__main_cmbgoocom.Items.Add("Apartment");
__main_cmbgoocom.Items.Add("Archaeological Site");
__main_cmbgoocom.Items.Add("Bakery");
__main_cmbgoocom.Items.Add("Barbed Wire");
__main_cmbgoocom.Items.Add("Barn");
__main_cmbgoocom.Items.Add("Bank");
__main_cmbgoocom.Items.Add("Barber Shop");
__main_cmbgoocom.Items.Add("Bay");
__main_cmbgoocom.Items.Add("BBQ");
__main_cmbgoocom.Items.Add("Beach");
__main_cmbgoocom.Items.Add("Bench");
__main_cmbgoocom.Items.Add("Bird Sighting");
__main_cmbgoocom.Items.Add("Boat");
__main_cmbgoocom.Items.Add("Botanic Garden");
__main_cmbgoocom.Items.Add("Building");
__main_cmbgoocom.Items.Add("Buoy");
__main_cmbgoocom.Items.Add("Bush");
__main_cmbgoocom.Items.Add("Bus Stop");
__main_cmbgoocom.Items.Add("Bridge");
__main_cmbgoocom.Items.Add("Cafe");
__main_cmbgoocom.Items.Add("Cage");
__main_cmbgoocom.Items.Add("Camping Site");
__main_cmbgoocom.Items.Add("Caravan Park");
__main_cmbgoocom.Items.Add("Car Dealer");
__main_cmbgoocom.Items.Add("Car Park");
__main_cmbgoocom.Items.Add("Car Rental");
__main_cmbgoocom.Items.Add("Castle");
__main_cmbgoocom.Items.Add("Cathedral");
__main_cmbgoocom.Items.Add("Cattle");
__main_cmbgoocom.Items.Add("Cave");
__main_cmbgoocom.Items.Add("Centrelink Office");
__main_cmbgoocom.Items.Add("Cinema");
__main_cmbgoocom.Items.Add("City Hall");
__main_cmbgoocom.Items.Add("Check Point");
__main_cmbgoocom.Items.Add("Church");
// This entry ends in three spaces, and the stored item text keeps them. Any exact string match
// against it must include the spaces.
__main_cmbgoocom.Items.Add("Children's Playground   ");
__main_cmbgoocom.Items.Add("Clinic");
__main_cmbgoocom.Items.Add("Coastline");
__main_cmbgoocom.Items.Add("Community Hall");
__main_cmbgoocom.Items.Add("Company Building");
__main_cmbgoocom.Items.Add("Computer Shop");
__main_cmbgoocom.Items.Add("Construction");
__main_cmbgoocom.Items.Add("Convenience Store");
__main_cmbgoocom.Items.Add("Coral Reef");
__main_cmbgoocom.Items.Add("Crossing");
__main_cmbgoocom.Items.Add("Customs");
__main_cmbgoocom.Items.Add("Dam");
__main_cmbgoocom.Items.Add("DANGER");
__main_cmbgoocom.Items.Add("Dark site");
__main_cmbgoocom.Items.Add("Department Store");
__main_cmbgoocom.Items.Add("Dentist");
__main_cmbgoocom.Items.Add("Dermatologist");
__main_cmbgoocom.Items.Add("Dining");
__main_cmbgoocom.Items.Add("Doctor");
__main_cmbgoocom.Items.Add("Drug Store");
__main_cmbgoocom.Items.Add("DVD Store");
__main_cmbgoocom.Items.Add("Egg Farm");
__main_cmbgoocom.Items.Add("Election District");
__main_cmbgoocom.Items.Add("Electronics Store");
__main_cmbgoocom.Items.Add("Elementary School");
__main_cmbgoocom.Items.Add("Elevator");
__main_cmbgoocom.Items.Add("Emergency Center");
__main_cmbgoocom.Items.Add("Employment Office");
__main_cmbgoocom.Items.Add("Engine");
__main_cmbgoocom.Items.Add("Engineering Center");
__main_cmbgoocom.Items.Add("Erotic Shop");
__main_cmbgoocom.Items.Add("Espresso Bar");
__main_cmbgoocom.Items.Add("Evacuation Area");
__main_cmbgoocom.Items.Add("Factory");
__main_cmbgoocom.Items.Add("Family Restaurant");
__main_cmbgoocom.Items.Add("Farm");
__main_cmbgoocom.Items.Add("Farm House");
__main_cmbgoocom.Items.Add("Farm Road");
__main_cmbgoocom.Items.Add("Fast Food");
__main_cmbgoocom.Items.Add("Fence");
__main_cmbgoocom.Items.Add("Ferry");
__main_cmbgoocom.Items.Add("Field");
__main_cmbgoocom.Items.Add("Fire Brigade");
__main_cmbgoocom.Items.Add("Fire Hydrant");
__main_cmbgoocom.Items.Add("Fishing Gear Shop");
__main_cmbgoocom.Items.Add("Fishing Spot");
__main_cmbgoocom.Items.Add("Flag");
__main_cmbgoocom.Items.Add("Flower Shop");
__main_cmbgoocom.Items.Add("Forest");
__main_cmbgoocom.Items.Add("Fortress");
__main_cmbgoocom.Items.Add("Freeway");
__main_cmbgoocom.Items.Add("Game Center");
__main_cmbgoocom.Items.Add("Garden");
__main_cmbgoocom.Items.Add("Gas Station");
__main_cmbgoocom.Items.Add("Geocache");
__main_cmbgoocom.Items.Add("Graveyard");
__main_cmbgoocom.Items.Add("Grocery");
__main_cmbgoocom.Items.Add("Hair Dresser");
__main_cmbgoocom.Items.Add("Harbour");
__main_cmbgoocom.Items.Add("Hardware Store");
__main_cmbgoocom.Items.Add("High School");
__main_cmbgoocom.Items.Add("Highway");
__main_cmbgoocom.Items.Add("Home");
__main_cmbgoocom.Items.Add("Hospital");
__main_cmbgoocom.Items.Add("Hotspot");
__main_cmbgoocom.Items.Add("Housing");
__main_cmbgoocom.Items.Add("Hut");
__main_cmbgoocom.Items.Add("Iceberg");
__main_cmbgoocom.Items.Add("Industrial Center");
__main_cmbgoocom.Items.Add("Internist");
__main_cmbgoocom.Items.Add("Intersection");
__main_cmbgoocom.Items.Add("Island");
__main_cmbgoocom.Items.Add("ISP");
__main_cmbgoocom.Items.Add("Kindergarden");
__main_cmbgoocom.Items.Add("Lake");
__main_cmbgoocom.Items.Add("Landfill Space");
__main_cmbgoocom.Items.Add("Landmark");
__main_cmbgoocom.Items.Add("Launch Pad");
__main_cmbgoocom.Items.Add("Library");
__main_cmbgoocom.Items.Add("Litter Box");
__main_cmbgoocom.Items.Add("Lighthouse");
__main_cmbgoocom.Items.Add("Mailbox");
__main_cmbgoocom.Items.Add("Manhole");
__main_cmbgoocom.Items.Add("Mansion");
__main_cmbgoocom.Items.Add("Marina");
__main_cmbgoocom.Items.Add("Memorial");
__main_cmbgoocom.Items.Add("Military Base");
__main_cmbgoocom.Items.Add("Monument");
__main_cmbgoocom.Items.Add("Motorway");
__main_cmbgoocom.Items.Add("Mountain");
__main_cmbgoocom.Items.Add("National Park");
__main_cmbgoocom.Items.Add("National Road");
__main_cmbgoocom.Items.Add("Nuclear Reactor");
__main_cmbgoocom.Items.Add("Observatory");
__main_cmbgoocom.Items.Add("Open Space");
__main_cmbgoocom.Items.Add("Orthopedist");
__main_cmbgoocom.Items.Add("Outlet Mall");
__main_cmbgoocom.Items.Add("Overpass");
__main_cmbgoocom.Items.Add("Pagoda");
__main_cmbgoocom.Items.Add("Park");
__main_cmbgoocom.Items.Add("Parking");
__main_cmbgoocom.Items.Add("Parlor");
// Like the playground entry, this item has three trailing spaces that are part of its stored text.
__main_cmbgoocom.Items.Add("Pavement   ");
__main_cmbgoocom.Items.Add("Pedestrian Crossover");
__main_cmbgoocom.Items.Add("Petrol Station");
__main_cmbgoocom.Items.Add("Pet Shop");
__main_cmbgoocom.Items.Add("Pharmacy");
__main_cmbgoocom.Items.Add("Photo");
__main_cmbgoocom.Items.Add("Pilgrimage Site");
__main_cmbgoocom.Items.Add("Plaza");
__main_cmbgoocom.Items.Add("Planetarium");
__main_cmbgoocom.Items.Add("Plant Specimen");
__main_cmbgoocom.Items.Add("Police");
__main_cmbgoocom.Items.Add("Post Box");
__main_cmbgoocom.Items.Add("Post Office");
__main_cmbgoocom.Items.Add("Power Generator");
__main_cmbgoocom.Items.Add("Power Pole");
__main_cmbgoocom.Items.Add("Power Station");
__main_cmbgoocom.Items.Add("Public Building");
__main_cmbgoocom.Items.Add("Public Phone");
__main_cmbgoocom.Items.Add("Public Toilet");
__main_cmbgoocom.Items.Add("Publishing House");
__main_cmbgoocom.Items.Add("Radio Shack");
__main_cmbgoocom.Items.Add("Radio Station");
__main_cmbgoocom.Items.Add("Railway");
__main_cmbgoocom.Items.Add("Railway Crossing");
__main_cmbgoocom.Items.Add("Ranch");
__main_cmbgoocom.Items.Add("Real Estate");
__main_cmbgoocom.Items.Add("Recycle Shop");
__main_cmbgoocom.Items.Add("Reef");
__main_cmbgoocom.Items.Add("Refuge");
__main_cmbgoocom.Items.Add("Remnent");
__main_cmbgoocom.Items.Add("Reservation");
__main_cmbgoocom.Items.Add("Restaurant");
__main_cmbgoocom.Items.Add("Rice Field");
__main_cmbgoocom.Items.Add("River");
__main_cmbgoocom.Items.Add("River Delta");
__main_cmbgoocom.Items.Add("Road");
__main_cmbgoocom.Items.Add("Road Works");
__main_cmbgoocom.Items.Add("Rock Formation");
__main_cmbgoocom.Items.Add("Ropeway");
__main_cmbgoocom.Items.Add("Roundabout");
__main_cmbgoocom.Items.Add("Ruins");
__main_cmbgoocom.Items.Add("Sacred Site");
__main_cmbgoocom.Items.Add("Sewage");
__main_cmbgoocom.Items.Add("Ship");
__main_cmbgoocom.Items.Add("Shrine");
__main_cmbgoocom.Items.Add("Sightseeing Spot");
__main_cmbgoocom.Items.Add("Shop");
__main_cmbgoocom.Items.Add("School");
__main_cmbgoocom.Items.Add("Shopping Center");
__main_cmbgoocom.Items.Add("Skyscraper");
__main_cmbgoocom.Items.Add("Speed Camera");
__main_cmbgoocom.Items.Add("Sports Ground");
__main_cmbgoocom.Items.Add("Square");
__main_cmbgoocom.Items.Add("Stadium");
__main_cmbgoocom.Items.Add("Statue");
__main_cmbgoocom.Items.Add("Street");
__main_cmbgoocom.Items.Add("Sugarcanes");
__main_cmbgoocom.Items.Add("Supermarket");
__main_cmbgoocom.Items.Add("Surgeon");
__main_cmbgoocom.Items.Add("Swimming Pool");
__main_cmbgoocom.Items.Add("Temple");
__main_cmbgoocom.Items.Add("Telephone");
__main_cmbgoocom.Items.Add("Telephone Line");
__main_cmbgoocom.Items.Add("Telescope");
__main_cmbgoocom.Items.Add("Television Station");
__main_cmbgoocom.Items.Add("Toilet");
__main_cmbgoocom.Items.Add("Toll Gate");
__main_cmbgoocom.Items.Add("Tower");
__main_cmbgoocom.Items.Add("Traffic Light");
__main_cmbgoocom.Items.Add("Traffic Sign");
__main_cmbgoocom.Items.Add("Train Station");
__main_cmbgoocom.Items.Add("Tree");
__main_cmbgoocom.Items.Add("Tunnel");
__main_cmbgoocom.Items.Add("UFO Sighting");
__main_cmbgoocom.Items.Add("Underground");
__main_cmbgoocom.Items.Add("University");
__main_cmbgoocom.Items.Add("Utility Pole");
__main_cmbgoocom.Items.Add("Village");
__main_cmbgoocom.Items.Add("Volcanic Eruption");
__main_cmbgoocom.Items.Add("Wall");
__main_cmbgoocom.Items.Add("Warehouse");
__main_cmbgoocom.Items.Add("Waste Disposal");
__main_cmbgoocom.Items.Add("Water Tank");
__main_cmbgoocom.Items.Add("Weather Station");
__main_cmbgoocom.Items.Add("Wetland");
__main_cmbgoocom.Items.Add("WiFi Spot");
__main_cmbgoocom.Items.Add("Wineyard");
__main_cmbgoocom.Items.Add("Zoo");
// The combo is added to the form and registered only after all its items are in place, and
// AddEvents comes last.
__main_frmsavegoogle.Controls.Add(__main_cmbgoocom);
htControls.Add("__main_cmbgoocom" , __main_cmbgoocom);
__main_cmbgoocom.AddEvents();

// Shares the position 75,30 with cmbextention: this text box is 140 wide and the combo is 155.
// Both sit to the right of the "File" label, so a layout change to one means checking the other.
__main_txtgooname= new Dbasic.EnhancedControls.CEnhancedTextBox (this);
__main_txtgooname.name = "__main_txtgooname";
__main_txtgooname.Left = 75;
__main_txtgooname.Top = 30;
__main_txtgooname.Width = 140;
__main_txtgooname.Height = 22;
__main_txtgooname.Text = "";
__main_txtgooname.BackColor = Color.FromArgb(-12566464);
__main_txtgooname.ForeColor = Color.FromArgb(-1);
__main_txtgooname.Enabled = true;
__main_txtgooname.Visible = true;
__main_txtgooname.Font = new Font(__main_txtgooname.Font.Name, 9, __main_txtgooname.Font.Style);
__main_txtgooname.multiline = false;			
__main_txtgooname.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_txtgooname);
htControls.Add("__main_txtgooname" , __main_txtgooname);

// Caption text box at 75,65. It has the form's only focus handler, and buttcaptionclear sits
// against its right edge.
__main_txttitle= new Dbasic.EnhancedControls.CEnhancedTextBox (this);
__main_txttitle.name = "__main_txttitle";
__main_txttitle.Left = 75;
__main_txttitle.Top = 65;
__main_txttitle.Width = 140;
__main_txttitle.Height = 22;
__main_txttitle.Text = "";
__main_txttitle.BackColor = Color.FromArgb(-12566464);
__main_txttitle.ForeColor = Color.FromArgb(-1);
__main_txttitle.Enabled = true;
__main_txttitle.Visible = true;
__main_txttitle.Font = new Font(__main_txttitle.Font.Name, 9, __main_txttitle.Font.Style);
__main_txttitle.multiline = false;			
__main_txttitle.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_txttitle);
htControls.Add("__main_txttitle" , __main_txttitle);

// Multiline comment box, 153 by 80 at 75,115, beside the "Comment" label. Its bottom at y 195 is
// where cmbgoocom and buttdescclear begin.
__main_txtdescription= new Dbasic.EnhancedControls.CEnhancedTextBox (this);
__main_txtdescription.name = "__main_txtdescription";
__main_txtdescription.Left = 75;
__main_txtdescription.Top = 115;
__main_txtdescription.Width = 153;
__main_txtdescription.Height = 80;
__main_txtdescription.Text = "";
__main_txtdescription.BackColor = Color.FromArgb(-12566464);
__main_txtdescription.ForeColor = Color.FromArgb(-1);
__main_txtdescription.Enabled = true;
__main_txtdescription.Visible = true;
__main_txtdescription.Font = new Font(__main_txtdescription.Font.Name, 9, __main_txtdescription.Font.Style);
__main_txtdescription.multiline = true;			
__main_txtdescription.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_txtdescription);
htControls.Add("__main_txtdescription" , __main_txtdescription);

// Each extension item includes its leading dot, so text taken from this combo already carries the
// dot. A selection change goes to __main_cmbextention_selectionchanged.
__main_cmbextention= new Dbasic.EnhancedControls.CEnhancedCombo (this);
__main_cmbextention.name = "__main_cmbextention";
__main_cmbextention.Left = 75;
__main_cmbextention.Top = 30;
__main_cmbextention.Width = 155;
__main_cmbextention.Height = 22;
__main_cmbextention.Text = "";
__main_cmbextention.BackColor = Color.FromArgb(-4144960);
__main_cmbextention.ForeColor = Color.FromArgb(-16777216);
__main_cmbextention.Enabled = true;
__main_cmbextention.Visible = true;			
__main_cmbextention.Font = new Font(__main_cmbextention.Font.Name, 9, __main_cmbextention.Font.Style);
__main_cmbextention.Items.Add(".jpg");
__main_cmbextention.Items.Add(".nef");
__main_cmbextention.Items.Add(".raw");
__main_cmbextention.Items.Add(".pef");
__main_cmbextention.Items.Add(".tif");
__main_frmsavegoogle.Controls.Add(__main_cmbextention);
htControls.Add("__main_cmbextention" , __main_cmbextention);
__main_cmbextention.AddEvents();

// "Comment" label at 5,115, level with the top of txtdescription.
__main_label162= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_label162.name = "__main_label162";
__main_label162.Left = 5;
__main_label162.Top = 115;
__main_label162.Width = 70;
__main_label162.Height = 20;
__main_label162.Text = "Comment";
__main_label162.BackColor = Color.FromArgb(-16777216);
__main_label162.ForeColor = Color.FromArgb(-1);
__main_label162.Enabled = true;
__main_label162.Visible = true;			
__main_label162.Font = new Font(__main_label162.Font.Name, 9, __main_label162.Font.Style);
__main_frmsavegoogle.Controls.Add(__main_label162);
htControls.Add("__main_label162" , __main_label162);

// "File" label at 40,30, on the same row as txtgooname and cmbextention.
__main_label91= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_label91.name = "__main_label91";
__main_label91.Left = 40;
__main_label91.Top = 30;
__main_label91.Width = 40;
__main_label91.Height = 20;
__main_label91.Text = "File";
__main_label91.BackColor = Color.FromArgb(-16777216);
__main_label91.ForeColor = Color.FromArgb(-1);
__main_label91.Enabled = true;
__main_label91.Visible = true;			
__main_label91.Font = new Font(__main_label91.Font.Name, 9, __main_label91.Font.Style);
__main_frmsavegoogle.Controls.Add(__main_label91);
htControls.Add("__main_label91" , __main_label91);

// Sits at y 215 under the category combo and clear button. It starts unchecked, and its click
// handler is __main_chkset_click.
__main_chkset= new Dbasic.EnhancedControls.CEnhancedCheckBox (this);
__main_chkset.name = "__main_chkset";
__main_chkset.Left = 75;
__main_chkset.Top = 215;
__main_chkset.Width = 155;
__main_chkset.Height = 20;
__main_chkset.Text = "Set as caption";
__main_chkset.BackColor = Color.FromArgb(-16777216);
__main_chkset.ForeColor = Color.FromArgb(-1);
__main_chkset.Enabled = true;
__main_chkset.Visible = true;			
__main_chkset.Checked = false;
__main_chkset.Font = new Font(__main_chkset.Font.Name, 9, __main_chkset.Font.Style);
__main_chkset.AddEvents();
__main_frmsavegoogle.Controls.Add(__main_chkset);
htControls.Add("__main_chkset" , __main_chkset);

// The GPS form carries both top-level menus, a hidden settings panel, the satellite image button,
// and a bottom row of three buttons.
__main_frmgps = new Dbasic.EnhancedControls.CEnhancedForm (this);
__main_frmgps.name = "__main_frmgps";
__main_frmgps.Text = "Shashin";
__main_frmgps.BackColor = Color.FromArgb(-16777216);
__main_frmgps.graphics.FillRectangle(new SolidBrush(__main_frmgps.BackColor), 0, 0, __main_frmgps.Width, __main_frmgps.Height);
__main_frmgps.AddEvents();
htControls.Add("__main_frmgps" , __main_frmgps);

// Four bitmaps in a fixed order: banner at index 0, compass at 1, screen at 2 and shutter at 3, so
// anything reading this list by index depends on that order. In each C# literal the doubled
// backslash is one backslash in the resource name, unlike the dot-only names used for button
// bitmaps.
__main_imglist= new System.Collections.ArrayList();
__main_imglist.Add(Other.GetBitmapFromResource("b4p.images\\banner.gif"));
__main_imglist.Add(Other.GetBitmapFromResource("b4p.images\\compass.bmp"));
__main_imglist.Add(Other.GetBitmapFromResource("b4p.images\\screen.bmp"));
__main_imglist.Add(Other.GetBitmapFromResource("b4p.images\\shutter.jpg"));
htControls.Add("__main_imglist" , __main_imglist);

// Created empty and stored by name like the other lists. Nothing in this method adds items to it.
__main_alquick= new System.Collections.ArrayList();
htControls.Add("__main_alquick" , __main_alquick);

// Covers the whole 240 by 270 area of frmgps and starts with Visible false, so its settings
// controls stay hidden until code shows the panel. The controls that follow are added to the
// panel, so, as with a Windows Forms Panel, their Left and Top are measured from the panel's
// corner.
__main_pansetting = new Dbasic.EnhancedControls.CEnhancedPanel (this);
__main_pansetting.name = "__main_pansetting";
__main_pansetting.Left = 0;
__main_pansetting.Top = 0;
__main_pansetting.Width = 240;
__main_pansetting.Height = 270;
__main_pansetting.BackColor = Color.FromArgb(-12566464);
__main_pansetting.Enabled = true;
__main_pansetting.Visible = false;
__main_pansetting.AddEvents();
__main_frmgps.Controls.Add(__main_pansetting);
htControls.Add("__main_pansetting" , __main_pansetting);

// Panel rows from top to bottom: Tokyo and US format at y 25, decimal at 45, the name labels at
// 70, their text boxes at 85, the prefix label and combo at 115–119, the server label at 143 and
// its box at 158, the time-zone label at 185, DST at 210, and Help at 225.
__main_chkdecimal= new Dbasic.EnhancedControls.CEnhancedCheckBox (this);
__main_chkdecimal.name = "__main_chkdecimal";
__main_chkdecimal.Left = 10;
__main_chkdecimal.Top = 45;
__main_chkdecimal.Width = 220;
__main_chkdecimal.Height = 20;
__main_chkdecimal.Text = "Coordinates in decimal notation";
__main_chkdecimal.BackColor = Color.FromArgb(-12566464);
__main_chkdecimal.ForeColor = Color.FromArgb(-1);
__main_chkdecimal.Enabled = true;
__main_chkdecimal.Visible = true;			
// Starts unchecked and has no click handler in htSubs, so any change to it is only seen where
// other code reads Checked.
__main_chkdecimal.Checked = false;
__main_chkdecimal.Font = new Font(__main_chkdecimal.Font.Name, 9, __main_chkdecimal.Font.Style);
__main_chkdecimal.AddEvents();
__main_pansetting.Controls.Add(__main_chkdecimal);
htControls.Add("__main_chkdecimal" , __main_chkdecimal);

// Starts unchecked. Among the panel's check boxes, only this one and chkampm have click handlers
// registered.
__main_chkdst= new Dbasic.EnhancedControls.CEnhancedCheckBox (this);
__main_chkdst.name = "__main_chkdst";
__main_chkdst.Left = 10;
__main_chkdst.Top = 210;
__main_chkdst.Width = 115;
__main_chkdst.Height = 20;
__main_chkdst.Text = "DST";
__main_chkdst.BackColor = Color.FromArgb(-12566464);
__main_chkdst.ForeColor = Color.FromArgb(-1);
__main_chkdst.Enabled = true;
__main_chkdst.Visible = true;			
__main_chkdst.Checked = false;
__main_chkdst.Font = new Font(__main_chkdst.Font.Name, 9, __main_chkdst.Font.Style);
__main_chkdst.AddEvents();
__main_pansetting.Controls.Add(__main_chkdst);
htControls.Add("__main_chkdst" , __main_chkdst);

// Header strip for the settings panel, placed at the panel's own 0,0. It is disabled and has no
// handler, like the header strips on the forms.
__main_imagebutton119= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_imagebutton119.name = "__main_imagebutton119";
__main_imagebutton119.Left = 0;
__main_imagebutton119.Top = 0;
__main_imagebutton119.Width = 240;
__main_imagebutton119.Height = 20;
__main_imagebutton119.Text = "Settings";
__main_imagebutton119.BackColor = Color.FromArgb(-2830136);
__main_imagebutton119.ForeColor = Color.FromArgb(-1);
__main_imagebutton119.imageMode = "cStretchImage";
__main_imagebutton119.Transparent = false;
__main_imagebutton119.Enabled = false;
__main_imagebutton119.Visible = true;			
__main_imagebutton119.MyBitmap = Other.GetBitmapFromResource("b4p.blue.gif");
__main_imagebutton119.Font = new Font(__main_imagebutton119.Font.Name, 10, __main_imagebutton119.Font.Style);
__main_imagebutton119.AddEvents();
__main_pansetting.Controls.Add(__main_imagebutton119);
htControls.Add("__main_imagebutton119" , __main_imagebutton119);

// 220 by 20 label at 10,185, just above the DST check box. Its text starts empty.
__main_labtz= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_labtz.name = "__main_labtz";
__main_labtz.Left = 10;
__main_labtz.Top = 185;
__main_labtz.Width = 220;
__main_labtz.Height = 20;
__main_labtz.Text = "";
__main_labtz.BackColor = Color.FromArgb(-12566464);
__main_labtz.ForeColor = Color.FromArgb(-1);
__main_labtz.Enabled = true;
__main_labtz.Visible = true;			
__main_labtz.Font = new Font(__main_labtz.Font.Name, 9, __main_labtz.Font.Style);
__main_pansetting.Controls.Add(__main_labtz);
htControls.Add("__main_labtz" , __main_labtz);

// Every item is exactly four characters, such as "dsc_" or "mvc-", which matches the
// four-character prefix the help text describes. The combo starts with empty text, and no
// selection handler is registered for it.
__main_cmbpfile= new Dbasic.EnhancedControls.CEnhancedCombo (this);
__main_cmbpfile.name = "__main_cmbpfile";
__main_cmbpfile.Left = 125;
__main_cmbpfile.Top = 115;
__main_cmbpfile.Width = 105;
__main_cmbpfile.Height = 22;
__main_cmbpfile.Text = "";
__main_cmbpfile.BackColor = Color.FromArgb(-1);
__main_cmbpfile.ForeColor = Color.FromArgb(-16777216);
__main_cmbpfile.Enabled = true;
__main_cmbpfile.Visible = true;			
__main_cmbpfile.Font = new Font(__main_cmbpfile.Font.Name, 9, __main_cmbpfile.Font.Style);
__main_cmbpfile.Items.Add("000_");
__main_cmbpfile.Items.Add("_igp");
__main_cmbpfile.Items.Add("cimg");
__main_cmbpfile.Items.Add("dsc_");
__main_cmbpfile.Items.Add("dsc0");
__main_cmbpfile.Items.Add("dscf");
__main_cmbpfile.Items.Add("dsci");
__main_cmbpfile.Items.Add("dscn");
__main_cmbpfile.Items.Add("img_");
__main_cmbpfile.Items.Add("imgp");
__main_cmbpfile.Items.Add("mvc-");
__main_cmbpfile.Items.Add("pict");
__main_pansetting.Controls.Add(__main_cmbpfile);
htControls.Add("__main_cmbpfile" , __main_cmbpfile);
__main_cmbpfile.AddEvents();

// Interval 300000, ten times timercomp's and three hundred times timer1's. Like the others, it
// starts disabled and does nothing until enabled.
__main_timerreg= new Dbasic.EnhancedControls.CEnhancedTimer (this);
__main_timerreg.name = "__main_timerreg";
__main_timerreg.Enabled = false;
__main_timerreg.Interval = 300000;
__main_timerreg.AddEvents();
htControls.Add("__main_timerreg" , __main_timerreg);

// The only CEnhancedButton in this method; every other button is an image button. It has no bitmap
// or image mode, and its click goes to __main_butthelp_click.
__main_butthelp= new Dbasic.EnhancedControls.CEnhancedButton (this);
__main_butthelp.name = "__main_butthelp";
__main_butthelp.Left = 155;
__main_butthelp.Top = 225;
__main_butthelp.Width = 75;
__main_butthelp.Height = 20;
__main_butthelp.Text = "Help";
__main_butthelp.BackColor = Color.FromArgb(-2830136);
__main_butthelp.ForeColor = Color.FromArgb(-16777216);
__main_butthelp.Enabled = true;
__main_butthelp.Visible = true;			
__main_butthelp.Font = new Font(__main_butthelp.Font.Name, 9, __main_butthelp.Font.Style);
__main_butthelp.AddEvents();
__main_pansetting.Controls.Add(__main_butthelp);
htControls.Add("__main_butthelp" , __main_butthelp);

// Bottom row of the GPS form at y 245 to 270: Connect covers x 0–78, Settings 80–158 and Full Mark
// 160–239. These buttons belong to frmgps itself, not to the hidden panel.
__main_buttsetting= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttsetting.name = "__main_buttsetting";
__main_buttsetting.Left = 80;
__main_buttsetting.Top = 245;
__main_buttsetting.Width = 79;
__main_buttsetting.Height = 25;
__main_buttsetting.Text = "Settings";
__main_buttsetting.BackColor = Color.FromArgb(-2830136);
__main_buttsetting.ForeColor = Color.FromArgb(-32768);
__main_buttsetting.imageMode = "cStretchImage";
__main_buttsetting.Transparent = false;
__main_buttsetting.Enabled = true;
__main_buttsetting.Visible = true;			
__main_buttsetting.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_buttsetting.Font = new Font(__main_buttsetting.Font.Name, 9, __main_buttsetting.Font.Style);
__main_buttsetting.AddEvents();
__main_frmgps.Controls.Add(__main_buttsetting);
htControls.Add("__main_buttsetting" , __main_buttsetting);

// 70 by 60 at 135,170. It uses cCenterImage where the other image buttons use cStretchImage,
// starts with the ant-off bitmap, and has a click handler.
__main_imgsat= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_imgsat.name = "__main_imgsat";
__main_imgsat.Left = 135;
__main_imgsat.Top = 170;
__main_imgsat.Width = 70;
__main_imgsat.Height = 60;
__main_imgsat.Text = "";
__main_imgsat.BackColor = Color.FromArgb(-2830136);
__main_imgsat.ForeColor = Color.FromArgb(-1);
__main_imgsat.imageMode = "cCenterImage";
__main_imgsat.Transparent = true;
__main_imgsat.Enabled = true;
__main_imgsat.Visible = true;			
__main_imgsat.MyBitmap = Other.GetBitmapFromResource("b4p.ant-off.gif");
__main_imgsat.Font = new Font(__main_imgsat.Font.Name, 8, __main_imgsat.Font.Style);
__main_imgsat.AddEvents();
__main_frmgps.Controls.Add(__main_imgsat);
htControls.Add("__main_imgsat" , __main_imgsat);

// Its caption reads "Full Mark" while its name and handler key use savekml. The click goes to
// __main_buttsavekml_click.
__main_buttsavekml= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttsavekml.name = "__main_buttsavekml";
__main_buttsavekml.Left = 160;
__main_buttsavekml.Top = 245;
__main_buttsavekml.Width = 80;
__main_buttsavekml.Height = 25;
__main_buttsavekml.Text = "Full Mark";
__main_buttsavekml.BackColor = Color.FromArgb(-2830136);
__main_buttsavekml.ForeColor = Color.FromArgb(-32768);
__main_buttsavekml.imageMode = "cStretchImage";
__main_buttsavekml.Transparent = false;
__main_buttsavekml.Enabled = true;
__main_buttsavekml.Visible = true;			
__main_buttsavekml.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_buttsavekml.Font = new Font(__main_buttsavekml.Font.Name, 9, __main_buttsavekml.Font.Style);
__main_buttsavekml.AddEvents();
__main_frmgps.Controls.Add(__main_buttsavekml);
htControls.Add("__main_buttsavekml" , __main_buttsavekml);

// The Connect button. It is the only image button here with -32704 as its BackColor, and its click
// handler is __main_buttopengps_click.
__main_buttopengps= new Dbasic.EnhancedControls.CEnhancedImageButton (this);
__main_buttopengps.name = "__main_buttopengps";
__main_buttopengps.Left = 0;
__main_buttopengps.Top = 245;
__main_buttopengps.Width = 79;
__main_buttopengps.Height = 25;
__main_buttopengps.Text = "Connect";
__main_buttopengps.BackColor = Color.FromArgb(-32704);
__main_buttopengps.ForeColor = Color.FromArgb(-32768);
__main_buttopengps.imageMode = "cStretchImage";
__main_buttopengps.Transparent = false;
__main_buttopengps.Enabled = true;
__main_buttopengps.Visible = true;			
__main_buttopengps.MyBitmap = Other.GetBitmapFromResource("b4p.black.gif");
__main_buttopengps.Font = new Font(__main_buttopengps.Font.Name, 9, __main_buttopengps.Font.Style);
__main_buttopengps.AddEvents();
__main_frmgps.Controls.Add(__main_buttopengps);
htControls.Add("__main_buttopengps" , __main_buttopengps);

// Interval 1000, the shortest of the three timers. It starts disabled, so __main_timer1_tick does
// not run until something enables it.
__main_timer1= new Dbasic.EnhancedControls.CEnhancedTimer (this);
__main_timer1.name = "__main_timer1";
__main_timer1.Enabled = false;
__main_timer1.Interval = 1000;
__main_timer1.AddEvents();
htControls.Add("__main_timer1" , __main_timer1);

// Server label at y 143, directly above txtserver at 158. It uses an 8-point font, like the other
// small panel labels.
__main_label157= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_label157.name = "__main_label157";
__main_label157.Left = 10;
__main_label157.Top = 143;
__main_label157.Width = 220;
__main_label157.Height = 18;
__main_label157.Text = "Server URL or local directory";
__main_label157.BackColor = Color.FromArgb(-12566464);
__main_label157.ForeColor = Color.FromArgb(-1);
__main_label157.Enabled = true;
__main_label157.Visible = true;			
__main_label157.Font = new Font(__main_label157.Font.Name, 8, __main_label157.Font.Style);
__main_pansetting.Controls.Add(__main_label157);
htControls.Add("__main_label157" , __main_label157);

__main_label155= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_label155.name = "__main_label155";
__main_label155.Left = 10;
__main_label155.Top = 119;
__main_label155.Width = 125;
__main_label155.Height = 20;
__main_label155.Text = "Generic DSC file name ";
__main_label155.BackColor = Color.FromArgb(-12566464);
__main_label155.ForeColor = Color.FromArgb(-1);
__main_label155.Enabled = true;
__main_label155.Visible = true;			
__main_label155.Font = new Font(__main_label155.Font.Name, 8, __main_label155.Font.Style);
__main_pansetting.Controls.Add(__main_label155);
htControls.Add("__main_label155" , __main_label155);

// Shares the y 25 row with chkampm, at x 10–69, with chkampm starting at 85. It has no click
// handler in htSubs.
__main_chktokyo= new Dbasic.EnhancedControls.CEnhancedCheckBox (this);
__main_chktokyo.name = "__main_chktokyo";
__main_chktokyo.Left = 10;
__main_chktokyo.Top = 25;
__main_chktokyo.Width = 60;
__main_chktokyo.Height = 20;
__main_chktokyo.Text = "Tokyo";
__main_chktokyo.BackColor = Color.FromArgb(-12566464);
__main_chktokyo.ForeColor = Color.FromArgb(-1);
__main_chktokyo.Enabled = true;
__main_chktokyo.Visible = true;			
__main_chktokyo.Checked = false;
__main_chktokyo.Font = new Font(__main_chktokyo.Font.Name, 9, __main_chktokyo.Font.Style);
__main_chktokyo.AddEvents();
__main_pansetting.Controls.Add(__main_chktokyo);
htControls.Add("__main_chktokyo" , __main_chktokyo);

// In this caption, && shows one literal ampersand. The click handler is __main_chkampm_click.
__main_chkampm= new Dbasic.EnhancedControls.CEnhancedCheckBox (this);
__main_chkampm.name = "__main_chkampm";
__main_chkampm.Left = 85;
__main_chkampm.Top = 25;
__main_chkampm.Width = 160;
__main_chkampm.Height = 20;
__main_chkampm.Text = "US Format Date && Time";
__main_chkampm.BackColor = Color.FromArgb(-12566464);
__main_chkampm.ForeColor = Color.FromArgb(-1);
__main_chkampm.Enabled = true;
__main_chkampm.Visible = true;			
__main_chkampm.Checked = false;
__main_chkampm.Font = new Font(__main_chkampm.Font.Name, 9, __main_chkampm.Font.Style);
__main_chkampm.AddEvents();
__main_pansetting.Controls.Add(__main_chkampm);
htControls.Add("__main_chkampm" , __main_chkampm);

// These three text boxes have a white background with black text, unlike the dark text boxes on
// the save form. They start with the texts shown, which stay in place until code or the user
// replaces them.
__main_txtauthor= new Dbasic.EnhancedControls.CEnhancedTextBox (this);
__main_txtauthor.name = "__main_txtauthor";
__main_txtauthor.Left = 10;
__main_txtauthor.Top = 85;
__main_txtauthor.Width = 110;
__main_txtauthor.Height = 22;
__main_txtauthor.Text = "MY Name";
__main_txtauthor.BackColor = Color.FromArgb(-1);
__main_txtauthor.ForeColor = Color.FromArgb(-16777216);
__main_txtauthor.Enabled = true;
__main_txtauthor.Visible = true;
__main_txtauthor.Font = new Font(__main_txtauthor.Font.Name, 9, __main_txtauthor.Font.Style);
__main_txtauthor.multiline = false;			
__main_txtauthor.AddEvents();
__main_pansetting.Controls.Add(__main_txtauthor);
htControls.Add("__main_txtauthor" , __main_txtauthor);

// Document-name box at 125,85, beside txtauthor and under the "Document Name" label at y 70.
__main_txtdocument= new Dbasic.EnhancedControls.CEnhancedTextBox (this);
__main_txtdocument.name = "__main_txtdocument";
__main_txtdocument.Left = 125;
__main_txtdocument.Top = 85;
__main_txtdocument.Width = 105;
__main_txtdocument.Height = 22;
__main_txtdocument.Text = "MyTrip";
__main_txtdocument.BackColor = Color.FromArgb(-1);
__main_txtdocument.ForeColor = Color.FromArgb(-16777216);
__main_txtdocument.Enabled = true;
__main_txtdocument.Visible = true;
__main_txtdocument.Font = new Font(__main_txtdocument.Font.Name, 9, __main_txtdocument.Font.Style);
__main_txtdocument.multiline = false;			
__main_txtdocument.AddEvents();
__main_pansetting.Controls.Add(__main_txtdocument);
htControls.Add("__main_txtdocument" , __main_txtdocument);

__main_txtserver= new Dbasic.EnhancedControls.CEnhancedTextBox (this);
__main_txtserver.name = "__main_txtserver";
__main_txtserver.Left = 10;
__main_txtserver.Top = 158;
__main_txtserver.Width = 220;
__main_txtserver.Height = 22;
__main_txtserver.Text = "http://www.";
__main_txtserver.BackColor = Color.FromArgb(-1);
__main_txtserver.ForeColor = Color.FromArgb(-16777216);
__main_txtserver.Enabled = true;
__main_txtserver.Visible = true;
__main_txtserver.Font = new Font(__main_txtserver.Font.Name, 9, __main_txtserver.Font.Style);
__main_txtserver.multiline = false;			
__main_txtserver.AddEvents();
__main_pansetting.Controls.Add(__main_txtserver);
htControls.Add("__main_txtserver" , __main_txtserver);

__main_label124= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_label124.name = "__main_label124";
__main_label124.Left = 10;
__main_label124.Top = 70;
__main_label124.Width = 110;
__main_label124.Height = 20;
__main_label124.Text = "Author's Name";
__main_label124.BackColor = Color.FromArgb(-12566464);
__main_label124.ForeColor = Color.FromArgb(-1);
__main_label124.Enabled = true;
__main_label124.Visible = true;			
__main_label124.Font = new Font(__main_label124.Font.Name, 8, __main_label124.Font.Style);
__main_pansetting.Controls.Add(__main_label124);
htControls.Add("__main_label124" , __main_label124);

__main_label158= new Dbasic.EnhancedControls.CEnhancedLabel (this);
__main_label158.name = "__main_label158";
__main_label158.Left = 125;
__main_label158.Top = 70;
__main_label158.Width = 95;
__main_label158.Height = 20;
__main_label158.Text = "Document Name";
__main_label158.BackColor = Color.FromArgb(-12566464);
__main_label158.ForeColor = Color.FromArgb(-1);
__main_label158.Enabled = true;
__main_label158.Visible = true;			
__main_label158.Font = new Font(__main_label158.Font.Name, 8, __main_label158.Font.Style);
__main_pansetting.Controls.Add(__main_label158);
htControls.Add("__main_label158" , __main_label158);

// The top-level Program menu attaches to the GPS form by the form's name string rather than the
// object, so the string must equal the form's registered name exactly. The items below name this
// menu the same way.
__main_mnufile = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnufile.name = "__main_mnufile";
__main_mnufile.Text = "Program";
__main_mnufile.Enabled = true;
__main_mnufile.Checked = false;
__main_mnufile.AddToObject("__main_frmgps");
__main_mnufile.AddEvents();
htControls.Add("__main_mnufile" , __main_mnufile);

__main_mnuabout = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnuabout.name = "__main_mnuabout";
// A single & marks the next letter as the access key, following the Windows Forms text convention.
// && elsewhere shows a literal ampersand instead.
__main_mnuabout.Text = "&About" ;
__main_mnuabout.Enabled = true;
__main_mnuabout.Checked = false;
__main_mnuabout.AddToObject("__main_mnufile");
__main_mnuabout.AddEvents();
htControls.Add("__main_mnuabout" , __main_mnuabout);

__main_mnuhelp = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnuhelp.name = "__main_mnuhelp";
__main_mnuhelp.Text = "&Help" ;
__main_mnuhelp.Enabled = true;
__main_mnuhelp.Checked = false;
__main_mnuhelp.AddToObject("__main_mnufile");
__main_mnuhelp.AddEvents();
htControls.Add("__main_mnuhelp" , __main_mnuhelp);

__main_mnuregister = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnuregister.name = "__main_mnuregister";
__main_mnuregister.Text = "&Registration" ;
// The Registration item starts disabled, even though its click handler is already registered in
// htSubs.
__main_mnuregister.Enabled = false;
__main_mnuregister.Checked = false;
__main_mnuregister.AddToObject("__main_mnufile");
__main_mnuregister.AddEvents();
htControls.Add("__main_mnuregister" , __main_mnuregister);

__main_mnusep1 = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnusep1.name = "__main_mnusep1";
// A text of a lone hyphen is the Windows Forms convention for a separator line. The separators get
// AddEvents and an htControls entry like real items, but no handler in htSubs.
__main_mnusep1.Text = "-" ;
__main_mnusep1.Enabled = true;
__main_mnusep1.Checked = false;
__main_mnusep1.AddToObject("__main_mnufile");
__main_mnusep1.AddEvents();
htControls.Add("__main_mnusep1" , __main_mnusep1);

__main_mnugpssetting = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnugpssetting.name = "__main_mnugpssetting";
__main_mnugpssetting.Text = "&Settings" ;
__main_mnugpssetting.Enabled = true;
__main_mnugpssetting.Checked = false;
__main_mnugpssetting.AddToObject("__main_mnufile");
__main_mnugpssetting.AddEvents();
htControls.Add("__main_mnugpssetting" , __main_mnugpssetting);

__main_mnuscancom = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnuscancom.name = "__main_mnuscancom";
__main_mnuscancom.Text = "Scan &COM Ports" ;
__main_mnuscancom.Enabled = true;
__main_mnuscancom.Checked = false;
__main_mnuscancom.AddToObject("__main_mnufile");
__main_mnuscancom.AddEvents();
htControls.Add("__main_mnuscancom" , __main_mnuscancom);

__main_mnusep3 = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnusep3.name = "__main_mnusep3";
__main_mnusep3.Text = "-" ;
__main_mnusep3.Enabled = true;
__main_mnusep3.Checked = false;
__main_mnusep3.AddToObject("__main_mnufile");
__main_mnusep3.AddEvents();
htControls.Add("__main_mnusep3" , __main_mnusep3);

// Starts unchecked. Its click handler is __main_mnubacklight_click.
__main_mnubacklight = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnubacklight.name = "__main_mnubacklight";
__main_mnubacklight.Text = "Force &Backlight ON" ;
__main_mnubacklight.Enabled = true;
__main_mnubacklight.Checked = false;
__main_mnubacklight.AddToObject("__main_mnufile");
__main_mnubacklight.AddEvents();
htControls.Add("__main_mnubacklight" , __main_mnubacklight);

__main_mnusep4 = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnusep4.name = "__main_mnusep4";
__main_mnusep4.Text = "-" ;
__main_mnusep4.Enabled = true;
__main_mnusep4.Checked = false;
__main_mnusep4.AddToObject("__main_mnufile");
__main_mnusep4.AddEvents();
htControls.Add("__main_mnusep4" , __main_mnusep4);

__main_mnuminimize = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnuminimize.name = "__main_mnuminimize";
__main_mnuminimize.Text = "&Minimize" ;
__main_mnuminimize.Enabled = true;
__main_mnuminimize.Checked = false;
__main_mnuminimize.AddToObject("__main_mnufile");
__main_mnuminimize.AddEvents();
htControls.Add("__main_mnuminimize" , __main_mnuminimize);

__main_mnuexit = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnuexit.name = "__main_mnuexit";
__main_mnuexit.Text = "E&xit" ;
__main_mnuexit.Enabled = true;
__main_mnuexit.Checked = false;
__main_mnuexit.AddToObject("__main_mnufile");
__main_mnuexit.AddEvents();
htControls.Add("__main_mnuexit" , __main_mnuexit);

// The second top-level menu on the GPS form, attached by the same form name string as the Program
// menu. It holds six entries, one of them a separator.
__main_mnuactions = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnuactions.name = "__main_mnuactions";
__main_mnuactions.Text = "Actions" ;
__main_mnuactions.Enabled = true;
__main_mnuactions.Checked = false;
__main_mnuactions.AddToObject("__main_frmgps");
__main_mnuactions.AddEvents();
htControls.Add("__main_mnuactions" , __main_mnuactions);

// Each non-separator Actions item has a matching click key in htSubs, built from its name plus
// _click.
__main_mnugoogle = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnugoogle.name = "__main_mnugoogle";
__main_mnugoogle.Text = "Save &KML" ;
__main_mnugoogle.Enabled = true;
__main_mnugoogle.Checked = false;
__main_mnugoogle.AddToObject("__main_mnuactions");
__main_mnugoogle.AddEvents();
htControls.Add("__main_mnugoogle" , __main_mnugoogle);

__main_mnuclipboard = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnuclipboard.name = "__main_mnuclipboard";
__main_mnuclipboard.Text = "Copy Coor&ds to Clipboard" ;
__main_mnuclipboard.Enabled = true;
__main_mnuclipboard.Checked = false;
__main_mnuclipboard.AddToObject("__main_mnuactions");
__main_mnuclipboard.AddEvents();
htControls.Add("__main_mnuclipboard" , __main_mnuclipboard);

__main_mnusep5 = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnusep5.name = "__main_mnusep5";
__main_mnusep5.Text = "-" ;
__main_mnusep5.Enabled = true;
__main_mnusep5.Checked = false;
__main_mnusep5.AddToObject("__main_mnuactions");
__main_mnusep5.AddEvents();
htControls.Add("__main_mnusep5" , __main_mnusep5);

__main_mnusetsystemdatetime = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnusetsystemdatetime.name = "__main_mnusetsystemdatetime";
__main_mnusetsystemdatetime.Text = "&Set System to GPS Date && Time" ;
__main_mnusetsystemdatetime.Enabled = true;
__main_mnusetsystemdatetime.Checked = false;
__main_mnusetsystemdatetime.AddToObject("__main_mnuactions");
__main_mnusetsystemdatetime.AddEvents();
htControls.Add("__main_mnusetsystemdatetime" , __main_mnusetsystemdatetime);

// The menu text names Google Maps while the control name uses openge. The handler key follows the
// name, not the text.
__main_mnuopenge = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnuopenge.name = "__main_mnuopenge";
__main_mnuopenge.Text = "Show &Position in Google Maps" ;
__main_mnuopenge.Enabled = true;
__main_mnuopenge.Checked = false;
__main_mnuopenge.AddToObject("__main_mnuactions");
__main_mnuopenge.AddEvents();
htControls.Add("__main_mnuopenge" , __main_mnuopenge);

// The last object created. Like every menu item, it is registered in htControls after AddEvents,
// and its click handler is __main_mnucompass_click.
__main_mnucompass = new Dbasic.EnhancedControls.CEnhancedMenu (this);
__main_mnucompass.name = "__main_mnucompass";
__main_mnucompass.Text = "Sun &Compass" ;
__main_mnucompass.Enabled = true;
__main_mnucompass.Checked = false;
__main_mnucompass.AddToObject("__main_mnuactions");
__main_mnucompass.AddEvents();
htControls.Add("__main_mnucompass" , __main_mnucompass);
		}
	}
}
