/*
 * Checks the settings panel, the help form, and the way the program closes. The exit test shows
 * that the program keeps its settings between runs: the values written on exit, to shashin.ini and
 * to a registry key, come back in a second App started afterwards. The registry key is deleted in
 * finally even when an assert fails. App's Dispose removes the ini file.
 */
using System.IO;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Microsoft.Win32;
using Xunit;

public class SettingsAndExitTests {
	[Fact]
	public void SettingsButtonAndMenuToggleThePanelAndHelpOpensItsForm() {
		using (App app=new App()) {
			CEnhancedPanel panel=app.Control<CEnhancedPanel>("__main_pansetting");
			app.Sub("__main_buttsetting_click");
			// The panel is shown at start, so the button hides it and the menu item shows it
			// again.
			Assert.False((bool)app.Do(() => panel.Visible));
			app.Do(() => app.Control<CEnhancedMenu>("__main_mnugpssetting").PerformClick());
			Assert.True((bool)app.Do(() => panel.Visible));
			CEnhancedForm help=app.Control<CEnhancedForm>("__main_frmhelp");
			app.Do(() => app.Control<CEnhancedButton>("__main_butthelp").PerformClick());
			Assert.True((bool)app.Do(() => help.Visible));
			Assert.StartsWith("GPS port and baud rate", app.Control<CEnhancedTextBox>("__main_txthelp").Text);
			app.Do(() => help.Close());
			// Closing the help form hides it without disposing it, so the same control can be
			// shown again below.
			Assert.False((bool)app.Do(() => help.Visible || help.IsDisposed));
			app.Do(() => app.Control<CEnhancedButton>("__main_butthelp").PerformClick());
			Assert.True((bool)app.Do(() => help.Visible));
		}
	}

	[Fact]
	public void ExitAsksThenSavesSettingsAndPathAndTheNextStartReadsThemBack() {
		try {
			using (App app=new App()) {
				app.Do(() => {
					app.Control<CEnhancedTextBox>("__main_txtauthor").Text="Ann Lee";
					app.Control<CEnhancedTextBox>("__main_txtdocument").Text="Kyoto";
					app.Control<CEnhancedTextBox>("__main_txtserver").Text="http://photos.example/";
					app.Control<CEnhancedCheckBox>("__main_chktokyo").Checked=true;
					app.Control<CEnhancedCombo>("__main_cmbpfile").SelectedIndex=8;
				});
				// While the settings panel is open, the first exit call only hides the panel and
				// asks nothing; this is why Sub can wait on it here.
				app.Sub("__main_mnuexit_click");
				Assert.False((bool)app.Do(() => app.Control<CEnhancedPanel>("__main_pansetting").Visible));
				Assert.False(app.Ended(300));
				Assert.Equal("Sure to close Shashin?", app.Answer("No", "__main_mnuexit_click"));
				Assert.False(app.Ended(500));
				Assert.Equal("Sure to close Shashin?", app.Answer("Yes", "__main_mnuexit_click"));
				// The thread ends only once Yes has been answered, and the settings files are
				// written by then.
				Assert.True(app.Ended(10000));
				Assert.Equal("Ann Lee", File.ReadAllLines(Path.Combine(app.Dir, "shashin.ini"))[0]);
				using (RegistryKey key=Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ZalroVia\Shashin"))
					Assert.Equal(app.Dir+"\\shashin.exe", key.GetValue("Path"));
				using (App next=new App()) {
					Assert.Equal("Ann Lee", next.Control<CEnhancedTextBox>("__main_txtauthor").Text);
					Assert.Equal("Kyoto", next.Control<CEnhancedTextBox>("__main_txtdocument").Text);
					Assert.Equal("http://photos.example/", next.Control<CEnhancedTextBox>("__main_txtserver").Text);
					Assert.True(next.Control<CEnhancedCheckBox>("__main_chktokyo").Checked);
					Assert.Equal(8, (int)next.Do(() => next.Control<CEnhancedCombo>("__main_cmbpfile").SelectedIndex));
					// The panel, shown on a first start, stays hidden once saved settings exist.
					Assert.False((bool)next.Do(() => next.Control<CEnhancedPanel>("__main_pansetting").Visible));
				}
			}
		} finally {
			// The key is deleted with throwOnMissing set to false, so a test that failed before
			// writing the key does not throw here.
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\ZalroVia", false);
		}
	}

	[Fact]
	public void ClosingWithAnEmptyDocumentNameIsRefused() {
		using (App app=new App()) {
			app.Do(() => app.Control<CEnhancedTextBox>("__main_txtdocument").Text="");
			// The form is closed through Answer, because the refusal shows a message box that
			// would block a waiting Invoke.
			Assert.Equal("Please specify a document name.", app.Answer("OK", () => app.Main.Close()));
			Assert.False(app.Ended(500));
			Assert.True((bool)app.Do(() => app.Main.Visible));
		}
	}
}
