/*
 * Checks how the program saves a GPS fix as KML files under documents, and how it lists, deletes
 * and combines them. Each test creates its Nmea before Connected, so the program reads that fix on
 * connect. The helper then clicks connect and ticks the timer once, so the fix is loaded before
 * any mark is saved. Saves that end in a message box go through Answer, which runs the sub without
 * waiting and clicks the box's button.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Dbasic.EnhancedControls;
using Xunit;

public class KmlTests {
	static Nmea Fix() {
		return new Nmea("GPGGA,031500.00,3540.8853,N,13946.0405,E,1,08,0.9,40.2,M,39.4,M,,");
	}

	static App Connected() {
		App app=new App();
		app.Sub("__main_buttopengps_click");
		app.Sub("__main_timer1_tick");
		return app;
	}

	[Fact]
	public void FullMarkProposesTheNameAndSavesTheKml() {
		using (Nmea gps=Fix())
		using (App app=Connected()) {
			CEnhancedTextBox name=app.Control<CEnhancedTextBox>("__main_txtgooname");
			CEnhancedTextBox caption=app.Control<CEnhancedTextBox>("__main_txttitle");
			CEnhancedTextBox comment=app.Control<CEnhancedTextBox>("__main_txtdescription");
			app.Sub("__main_buttsavekml_click");
			Assert.True((bool)app.Do(() => app.Control<CEnhancedForm>("__main_frmsavegoogle").Visible));
			// The proposed file name starts at cimg0001.jpg; the up and down buttons step its
			// number, and the extension combo changes only the suffix.
			Assert.Equal("cimg0001.jpg", name.Text);
			app.Sub("__main_buttphotoup_click");
			Assert.Equal("cimg0002.jpg", name.Text);
			app.Sub("__main_buttphotodn_click");
			app.Do(() => app.Control<CEnhancedCombo>("__main_cmbextention").SelectedIndex=1);
			Assert.Equal("cimg0001.nef", name.Text);
			app.Do(() => app.Control<CEnhancedCombo>("__main_cmbgoocom").SelectedIndex=2);
			// The comment combo fills the description with its entry and a line break, but it
			// leaves the caption empty until the set box is checked and clicked.
			Assert.Equal("Air Field\r\n", comment.Text);
			Assert.Equal("", caption.Text);
			app.Do(() => app.Control<CEnhancedCheckBox>("__main_chkset").Checked=true);
			app.Sub("__main_chkset_click");
			Assert.Equal("Air Field", caption.Text);
			app.Sub("__main_buttcaptionclear_click");
			app.Sub("__main_buttdescclear_click");
			Assert.Equal("", caption.Text+comment.Text);
			// When the caption gets focus it takes the file name, and the set box is cleared.
			app.Sub("__main_txttitle_gotfocus");
			Assert.Equal("cimg0001.nef", caption.Text);
			Assert.False(app.Control<CEnhancedCheckBox>("__main_chkset").Checked);
			// These values hold XML special characters; the later XDocument.Parse works only if
			// the program escapes them.
			app.Do(() => { caption.Text="Tower <Gate> & Park"; app.Control<CEnhancedTextBox>("__main_txtdocument").Text="Trip & Co"; app.Control<CEnhancedCombo>("__main_cmbgoocom").SelectedIndex=3; });
			// Type sends "\r" as an Enter key, so the description holds two lines, and the KML
			// must join them with a <br />.
			app.Type(comment, "View from the top\rsecond line");
			Assert.Equal("KML for Google Earth saved.", app.Answer("OK", "__main_buttgoosave_click"));
			string kml=File.ReadAllText(Path.Combine(app.Dir, "documents/Trip & Co/cimg0001.nef.kml"));
			XNamespace ns="http://earth.google.com/kml/2.2";
			XElement document=XDocument.Parse(kml).Root.Element(ns+"Document");
			Assert.Equal("Trip & Co", (string)document.Element(ns+"name"));
			Assert.Equal("Tower <Gate> & Park", (string)document.Element(ns+"Placemark").Element(ns+"name"));
			Assert.Contains("<img src=\"http://www./cimg0001.nef\" />", kml);
			Assert.Contains("<br /><br />Airport<br />", kml);
			Assert.Contains("View from the top<br />second line", kml);
			// Coordinates are written longitude first, then latitude, then an altitude of 0.
			Assert.Contains("<coordinates>139.767341666667,35.6814216666667,0</coordinates>", kml);
			Assert.DoesNotContain("Author:", kml);
			// After a save the proposed name moves on to the next number.
			Assert.Equal("cimg0002.nef", name.Text);

			app.Sub("__main_buttphotodn_click");
			// Saving cimg0001.nef a second time finds the file and asks first; after the No answer
			// the name stays where it was.
			Assert.Equal("File exists. Overwrite?", app.Answer("No", "__main_buttgoosave_click"));
			Assert.Equal("cimg0001.nef", name.Text);
			app.Do(() => name.Text="");
			Assert.Equal("No filename specified.", app.Answer("OK", "__main_buttgoosave_click"));

			app.Sub("__main_buttgoomanage_click");
			app.Do(() => app.Control<CEnhancedListBox>("__main_lstdirs").SelectedIndex=1);
			// The manage view reads the saved file back, and the caption label shows the escaped
			// characters in readable form.
			Assert.StartsWith("Caption: Tower <Gate> & Park\r\n", app.Control<CEnhancedLabel>("__main_labfile").Text);
		}
	}

	[Fact]
	public void TokyoDatumIsShiftedToWgs84InTheKml() {
		using (Nmea gps=Fix())
		using (App app=Connected()) {
			app.Do(() => app.Control<CEnhancedCheckBox>("__main_chktokyo").Checked=true);
			app.Sub("__main_buttsavekml_click");
			app.Answer("OK", "__main_buttgoosave_click");
			string kml=File.ReadAllText(Path.Combine(app.Dir, "documents/MyTrip/cimg0001.jpg.kml"));
			string[] lonLat=kml.Split(new[] { "<coordinates>" }, StringSplitOptions.None)[1].Split(',');
			// The datum shift is expected to add about 0.0032 degrees to the latitude and take
			// about 0.0032 from the longitude, compared to three decimals. MyTrip is the document
			// name the program starts with.
			Assert.Equal(35.681421666+0.003227, double.Parse(lonLat[1]), 3);
			Assert.Equal(139.767341666-0.003210, double.Parse(lonLat[0]), 3);
		}
	}

	[Fact]
	public void QuickMarkTakesTheNextNumberPastNine() {
		using (Nmea gps=Fix())
		using (App app=Connected()) {
			string quick=Path.Combine(app.Dir, "documents/quicksave");
			// With 1.kml and 9.kml present, the next quick marks must be 10 and 11. So the number
			// is the highest one plus 1, not a count of the files (which gives 3) and not a text
			// sort, where "9" comes after "10".
			File.WriteAllText(Path.Combine(quick, "9.kml"), "");
			File.WriteAllText(Path.Combine(quick, "1.kml"), "");
			Assert.Equal("KML for Google Earth saved.", app.Answer("OK", "__main_imgsat_click"));
			app.Answer("OK", "__main_imgsat_click");
			Assert.Equal(new[] { "1.kml", "10.kml", "11.kml", "9.kml" }, Directory.GetFiles(quick).Select(Path.GetFileName).OrderBy(f => f));
			string kml=File.ReadAllText(Path.Combine(quick, "11.kml"));
			Assert.Contains("<name>Quick Mark 11.kml</name>", kml);
			Assert.Contains("Author: MY Name", kml);
		}
	}

	[Fact]
	public void ManageKmlShowsFilesDeletesThemAndOffersEmptyFoldersForDeletion() {
		using (Nmea gps=Fix())
		using (App app=Connected()) {
			app.Answer("OK", "__main_imgsat_click");
			app.Answer("OK", "__main_imgsat_click");
			Directory.CreateDirectory(Path.Combine(app.Dir, "documents/Empty"));
			// Opening the manage view offers to delete any empty document folder; after No, the
			// folder stays in the list.
			Assert.Equal("Delete empty document?", app.Answer("No", "__main_buttgoomanage_click"));
			CEnhancedListBox dirs=app.Control<CEnhancedListBox>("__main_lstdirs"), files=app.Control<CEnhancedListBox>("__main_lstfiles");
			Assert.Equal("Empty quicksave", app.Do(() => string.Join(" ", dirs.Items.Cast<object>())));
			app.Do(() => dirs.SelectedIndex=1);
			Assert.Equal("1.kml 2.kml", app.Do(() => string.Join(" ", files.Items.Cast<object>())));
			// The label shows the coordinates to eight decimals and the altitude from the GGA.
			Assert.Equal("Caption: Quick Mark 1.kml\r\nLatitude: 35.68142167°\r\nLongitude: 139.76734167°\r\nAltitude: 40.2 m", app.Control<CEnhancedLabel>("__main_labfile").Text);
			Assert.Equal("Delete 1.kml?", app.Answer("Yes", "__main_buttfiledelete_click"));
			Assert.Equal("2.kml", app.Do(() => string.Join(" ", files.Items.Cast<object>())));
			// Selecting the empty folder asks again; this time Yes deletes it from the disk and
			// from the list.
			Assert.Equal("Delete empty document?", app.Answer("Yes", () => dirs.SelectedIndex=0));
			Assert.False(Directory.Exists(Path.Combine(app.Dir, "documents/Empty")));
			Assert.Equal("quicksave", app.Do(() => string.Join(" ", dirs.Items.Cast<object>())));
			// A file without coordinates is reported, and its reader no longer blocks the next save.
			File.WriteAllText(Path.Combine(app.Dir, "documents/quicksave/2.kml"), "<Placemark><name>No place</name></Placemark>");
			Assert.StartsWith("An error occurred on sub __main_fileopenshow.", app.Answer("Yes", "__main_buttgoomanage_click"));
			Assert.Equal("KML for Google Earth saved.", app.Answer("OK", "__main_imgsat_click"));
		}
	}

	[Fact]
	public void CombineWritesEveryPlacemarkOfTheFolder() {
		using (Nmea gps=Fix())
		using (App app=Connected()) {
			app.Answer("OK", "__main_imgsat_click");
			app.Sub("__main_buttgoomanage_click");
			// Combining needs at least two files in the folder.
			Assert.Equal("Cannot combine. There is only one file.", app.Answer("OK", "__main_buttcombine_click"));
			app.Answer("OK", "__main_imgsat_click");
			app.Answer("OK", "__main_imgsat_click");
			app.Sub("__main_buttgoomanage_click");
			Assert.StartsWith("All KML files in quicksave combined", app.Answer("OK", "__main_buttcombine_click"));
			string kml=File.ReadAllText(Path.Combine(app.Dir, "combined/quicksave.kml"));
			Assert.Equal(3, kml.Split(new[] { "<Placemark>" }, StringSplitOptions.None).Length-1);
			Assert.Equal(3, kml.Split(new[] { "</Placemark>" }, StringSplitOptions.None).Length-1);
			Assert.Contains("Quick Mark 3.kml", kml);
			// TrimEnd removes only "\n", so the file must end with "</kml>" followed by nothing
			// but newlines, with no "\r" after the tag.
			Assert.EndsWith("</Document>\r\n</kml>", kml.TrimEnd('\n'));
		}
	}
}
