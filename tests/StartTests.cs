/*
 * Checks the state right after a first start: the captions of the menus and buttons, the settings
 * panel, the time zone label, the drawn background and the quicksave folder. The second test
 * checks the registration reminder that an unregistered start turns on.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

public class StartTests {
	[Fact]
	public void FirstStartShowsMenusButtonsImagesAndTheSettingsPanel() {
		using (App app=new App()) {
			Assert.Equal("Program Actions", app.Do(() => string.Join(" ", app.Main.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text))));
			Assert.Equal("Connect", app.Control<CEnhancedImageButton>("__main_buttopengps").Text);
			Assert.Equal("Settings", app.Control<CEnhancedImageButton>("__main_buttsetting").Text);
			Assert.Equal("Full Mark", app.Control<CEnhancedImageButton>("__main_buttsavekml").Text);
			Assert.EndsWith("Quick Mark", app.Control<CEnhancedImageButton>("__main_imgsat").Text);
			Assert.True((bool)app.Do(() => app.Control<CEnhancedPanel>("__main_pansetting").Visible));
			Assert.Matches(@"^Info: Your time zone is GMT [+-]\d\d\.\d\dH$", app.Control<CEnhancedLabel>("__main_labtz").Text);
			Bitmap surface=(Bitmap)app.Main.BackgroundImage;
			// The background is expected to be white near the top left and light gray lower down
			// the same column.
			Assert.Equal(Color.White.ToArgb(), ((Color)app.Do(() => surface.GetPixel(5, 5))).ToArgb());
			Assert.Equal(Color.LightGray.ToArgb(), ((Color)app.Do(() => surface.GetPixel(5, 200))).ToArgb());
			Assert.True(Directory.Exists(Path.Combine(app.Dir, "documents/quicksave")));
		}
	}

	[Fact]
	public void UnregisteredStartArmsTheFiveMinuteNagAndKeepsRegistrationDisabled() {
		using (App app=new App()) {
			CEnhancedTimer nag=app.Control<CEnhancedTimer>("__main_timerreg");
			Assert.True((bool)app.Do(() => nag.Enabled));
			// 300000 ms is five minutes.
			Assert.Equal(300000, nag.Interval);
			Assert.False(app.Control<CEnhancedMenu>("__main_mnuregister").Enabled);
			Assert.StartsWith("Please register Shashin.", app.Answer("OK", "__main_timerreg_tick"));
			// After its message the timer stays on, so the reminder comes back every five minutes.
			Assert.True((bool)app.Do(() => nag.Enabled));
		}
	}
}
