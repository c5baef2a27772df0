/*
 * Holds menu and button handlers, a registry reader, a file combiner and a chain of astronomical
 * calculations, all as methods of one partial class. They share state through string fields that
 * are parsed with the culture cul, and an empty string counts as zero. __main_juliandate fills
 * var__main_jd, var__main_t, var__main_ep and var__main_sl from the clock and the zone fields, and
 * __main_sunposition then reads var__main_jd, so the first must run before the second to use the
 * current time. The KML combiner keeps its open streams in htStreams under fixed keys. It recovers
 * from a failure by saving its locals to localVars and calling itself again.
 */
using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ControlsExDevice;
using Dbasic.EnhancedControls;
using GPS;
using Microsoft.Win32;
using NotifyIconNS;
using Regex;
using Registry;
using Exception = System.Exception;


namespace Dbasic

{
    public partial class b4p
    {
    /// <summary>
    /// Builds a string from the byte array stored in the registry value "Owner", reading only the
    /// bytes at even offsets. For example, bytes {65,0,66,0,0,0} give "AB": offset 0 gives 'A',
    /// offset 2 gives 'B', and offset 4 is zero, which ends the loop. It returns "" when cPPC is
    /// "false" or when any step throws, for example when the value is not a byte array.
    /// </summary>
    string __main_getownername()
    {
        string tmpName = "";
        string i = "";
        try
        {
            // The check is an exact comparison with the string "false", so any other value of
            // cPPC, including "", goes on to read the registry.
            if (cPPC == "false")
                return "";
            __main_reg.RootKey(2147483649u);
            // The result is cast to Array and to byte[] further down, so a value of any other type
            // ends up in the catch block.
            var__main_zti = __main_reg.GetValue("ControlPanel\\Owner\\", "Owner");
            i = "0";
            // The loop may reach the last offset of the array, so an array with no zero byte at an
            // even offset is read to its end.
            double endIndx = ((Array) var__main_zti).GetLength(0) - 1;
            double index = (double.Parse((i), cul));
            while (index <= endIndx)
            {
                // The byte is compared through its string form, so only a byte of value 0 matches
                // "0", and it stops the loop before being appended.
                if (LCompareEqual((((byte[]) var__main_zti)[(int) (i == "" ? 0 : double.Parse((i), cul))]).ToString((cul)), "0"))
                    break;
                tmpName = (tmpName) + (((char) (((byte[]) var__main_zti)[(int) (
                                                                i == "" ? 0 : double.Parse((i), cul))])).ToString((cul)));
                // Stepping by two skips every odd offset. The index is copied back into the string
                // i because i is what indexes the array on the next pass.
                index = (index) + (2);
                i = (index.ToString((cul)));
            }
            return tmpName;
        }
        catch (Exception e)
        {
            // Any failure is reported under this method's name, and the caller gets an empty name
            // instead of a partial one.
            ShowError(e, "__main_getownername");
            return "";
        }

    }
    /// <summary>
    /// Opens the page shashin.htm from the program folder b4pdir in the program held in
    /// var__main_browser. It returns "" both on success and after reporting an error.
    /// </summary>
    string __main_mnuhelp_click()
    {
        try
        {
            this.Other.Shell(var__main_browser, (b4pdir) + ("\\shashin.htm"));
            return "";
        }
        catch (Exception e)
        {
            ShowError(e, "__main_mnuhelp_click");
            return "";
        }

    }
    /// <summary>
    /// Fills var__main_jd, var__main_t, var__main_ep and var__main_sl from the current local time
    /// and the zone fields var__main_zt and var__main_sv. All results are stored as
    /// culture-formatted strings, and the method itself always returns "".
    /// </summary>
    string __main_juliandate()
    {
        string y = "";
        string yhoku = "";
        string dut = "";
        try
        {
            // Converts the local clock to UT hours by subtracting zt + sv, then multiplies by 15
            // to get degrees. For example, 14:30:00 with zt = 1 and sv = 1 gives (14 − 2 + 0.5) ×
            // 15 = 187.5. The result can be negative when the offsets exceed the hour; it is
            // normalised later by __main_ang.
            dut = (((DateTime.Now.Hour) - ((var__main_zt == "" ? 0 : double.Parse((var__main_zt), cul)) +
                                           (var__main_sv == "" ? 0 : double.Parse((var__main_sv), cul))) +
                    ((DateTime.Now.Minute) / 60.0d) + ((DateTime.Now.Second) / 3600.0d)) * 15.0d).ToString(cul);
            // Ticks / TicksPerDay is the number of days since 0001-01-01, and adding 1721425.5
            // turns that into a Julian date. For example, 2000-01-01 12:00 is 730119.5 days, which
            // gives JD 2451545.0. Subtracting (zt + sv) / 24 converts local clock time to UT, so
            // the time zone and summer offset must be in hours.
            var__main_jd = (((DateTime.Now.Ticks) / (double) TimeSpan.TicksPerDay) +
                            1721425.5d -
                            ((var__main_zt == "" ? 0 : double.Parse((var__main_zt), cul)) +
                             (var__main_sv == "" ? 0 : double.Parse((var__main_sv), cul))) / 24.0d).ToString(cul);
            // Counts Julian centuries of 36525 days since the epoch JD 2451545.0, shifted by a
            // small constant offset in days. This value drives the obliquity polynomial below.
            var__main_t = ((((var__main_jd == "" ? 0 : double.Parse((var__main_jd), cul)) - 2451545.0d + 0.00074074d) /
                            36525.0d)).ToString(cul);
            // Rounds the Julian date down to the preceding midnight UT, where Julian dates end in
            // .5. For example, 2451545.3 gives floor(2451544.8) + 0.5 = 2451544.5.
            yhoku = (((System.Math.Floor((var__main_jd == "" ? 0 : double.Parse((var__main_jd), cul)) - 0.5d))
                      + 0.5d)).ToString(cul);
            // Julian centuries from the epoch to that midnight. It feeds only the 0h sidereal-time
            // polynomial, which is defined at midnight and not at the current instant.
            y = (((((yhoku == "" ? 0 : double.Parse((yhoku), cul)) - 2451545.0d) / 36525.0d))).ToString(cul);
            // Cubic polynomial for the obliquity of the ecliptic in degrees, with t in centuries.
            // It is divided by var__main_rad, the same divisor that turns degrees into Math.Sin
            // arguments elsewhere in this class.
            var__main_ep =
                ((23.4392911d - 0.0130041d * (var__main_t == "" ? 0 : double.Parse((var__main_t), cul)) -
                  1.63888E-07d * (var__main_t == "" ? 0 : double.Parse((var__main_t), cul)) *
                  (var__main_t == "" ? 0 : double.Parse((var__main_t), cul)) +
                  5.03611E-07d * (var__main_t == "" ? 0 : double.Parse((var__main_t), cul)) *
                  (var__main_t == "" ? 0 : double.Parse((var__main_t), cul)) *
                  (var__main_t == "" ? 0 : double.Parse((var__main_t), cul))) /
                 (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))).ToString(cul);
            // Standard polynomial for Greenwich mean sidereal time at 0h UT, in degrees, evaluated
            // at the midnight count y.
            var__main_sl = ((
                             100.46061837d + (36000.770053608d * ((y == "" ? 0 : double.Parse((y), cul)))) +
                             (0.000387933d * (y == "" ? 0 : double.Parse((y), cul)) *
                              (y == "" ? 0 : double.Parse((y), cul)))) - ((y == "" ? 0 : double.Parse((y), cul)) *
                                                                          (y == "" ? 0 : double.Parse((y), cul)) *
                                                                          (y == "" ? 0 : double.Parse((y), cul)) /
                                                                          (38710000.0d))).ToString(cul);
            // Adds the UT angle dut scaled by 1.00273790935, the ratio of sidereal to solar time,
            // then wraps the sum into [0, 360) with __main_ang. For example, 100 + 280 × 1.0027379
            // ≈ 380.77 becomes about 20.77.
            var__main_sl = __main_ang(
                                      ((
                                       (var__main_sl == "" ? 0 : double.Parse((var__main_sl), cul)) +
                                       (dut == "" ? 0 : double.Parse((dut), cul)) *
                                       1.00273790935d)).ToString(cul));
            // Turns the degrees into the unit of var__main_rad and adds var__main_gl before the
            // sum is passed to __main_pai. That sum is stored back into var__main_sl.
            var__main_sl = __main_pai(
                                      ((
                                       (var__main_sl == "" ? 0 : double.Parse((var__main_sl), cul)) /
                                       (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul)) +
                                       (var__main_gl == "" ? 0 : double.Parse((var__main_gl), cul)))).ToString(cul));
            return "";
        }
        catch (Exception e)
        {
            ShowError(e, "__main_juliandate");
            return "";
        }
    }
    /// <summary>
    /// Opens a map search for the coordinate pair in the browser held in var__main_browser.
    /// </summary>
    string __main_mnuopenge_click()
    {
        try
        {
            // Runs before the query is built, so the query uses whatever var__main_ggb and
            // var__main_ggl hold after this call.
            __main_pickcoordinates();
            // The two values are joined by "%2C", the URL-encoded comma, so the query reads as
            // "first,second".
            this.Other.Shell((
                              var__main_browser),
                             ((
                              (
                               "http://maps.google.com/maps?f=q&output=html&zoom=3&q="
                               ) + (var__main_ggb)) + "%2C" + (var__main_ggl)));
            return "";
        }
        catch (Exception e)
        {
            ShowError(e, "__main_mnuopenge_click");
            return "";
        }

    }
    /// <summary>
    /// Wraps a number of hours into [0, 24) by subtracting whole days. For example, 26 gives 2, and
    /// −3 gives −3 − (−1 × 24) = 21. On a parse failure it reports the error and returns "".
    /// </summary>
    string __main_hrs(string var__main_x)
    {
        try
        {
            return
                ((var__main_x == "" ? 0 : double.Parse((var__main_x), cul)) -
                 (System.Math.Floor((var__main_x == "" ? 0 : double.Parse((var__main_x), cul)) /
                                              24.0d)) * 24.0d).ToString(cul);
        }
        catch (Exception e)
        {
            ShowError(e, "__main_hrs");
            return "";
        }
    }

    /// <summary>
    /// Writes every file in __main_alfiles into one KML under b4pdir\combined, named after the
    /// selected folder. The header comes from the first file, the placemark text comes from each
    /// file, and one closing footer ends the output. After errorStage is set to 1, any exception
    /// saves the locals, sets err__main_buttcombine_click and calls this method again. That second
    /// call closes the writer and reports the input as invalid KML.
    /// </summary>
    string __main_buttcombine_click()
    {
        string placemarkStart = "";
        string line = "";
        string fileText = "";
        string fileIndex = "";
        int errorStage = 0;

        try
        {
            // This branch runs only on the recursive call made from the catch block. It restores
            // the locals in the reverse of the order in which they were saved.
            if (err__main_buttcombine_click > 0)
            {
                fileIndex = localVars[3];
                fileText = localVars[2];
                line = localVars[1];
                placemarkStart = localVars[0];
                // The flag is cleared first so that this call ends the recovery. The output stream
                // is closed and dropped from htStreams before the message is shown.
                if (err__main_buttcombine_click == 1)
                {
                    err__main_buttcombine_click = 0;
                    if (htStreams.Contains("_main_c1"))
                    {
                        ((IStream) htStreams["_main_c1"]).Close();
                        htStreams.Remove("_main_c1");
                        GC.Collect();
                    }
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show((
                                                                 (
                                                                  "One or more of the files to be combined is invalid KML.")),
                                                                (" Read Error"),
                                                                System.Windows.Forms.MessageBoxButtons.OK,
                                                                System.Windows.Forms.MessageBoxIcon.Hand,
                                                                System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    return "";
                }
            }
            // Nothing happens unless a file is selected in the list.
            if ((__main_lstfiles.SelectedIndex) < 0)
                return "";
            // The count is taken from the list box, but the loop below runs over __main_alfiles.
            if (__main_lstfiles.Items.Count < 2)
            {
                System.Windows.Forms.MessageBox.Show((
                                                             "Cannot combine. There is only one file."),
                                                            (" Shashin"),
                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                            System.Windows.Forms.MessageBoxIcon.Hand,
                                                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return "";
            }
            // CreateDirectory does nothing if the folder already exists, so repeated combines do
            // not fail here.
            Directory.CreateDirectory(Path.Combine((
                                                    b4pdir),
                                                   ("combined")));
            // The output is named after the last path part of the selected folder. For example, a
            // folder ending in "trip" gives b4pdir\combined\trip.kml.
            line = (b4pdir) + ("\\combined\\") +
                   (Path.GetFileName((__main_aldirs[__main_lstdirs.SelectedIndex].ToString()))) +
                   (".kml");
            if (File.Exists(Path.Combine((
                                          b4pdir),
                                         (line))))
            {
                // Answering No leaves the existing file untouched.
                if (System.Windows.Forms.MessageBox.Show((
                                                                   (
                                                                    (
                                                                     (
                                                                      "A combined KML with document name " +
                                                                      Path.GetFileName(
                                                                                       (
                                                                                        line))))) +
                                                                   (
                                                                    " already exists. Overwrite?")),
                                                                  (" Shashin"),
                                                                  System.Windows.Forms.MessageBoxButtons.YesNo,
                                                                  System.Windows.Forms.MessageBoxIcon.Hand,
                                                                  System.Windows.Forms.MessageBoxDefaultButton.Button1)
                    == System.Windows.Forms.DialogResult.No)
                    return "";
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // From this point a failure takes the recovery path instead of ShowError, so every
            // later error is reported as invalid KML whatever its cause.
            errorStage = 1;
            // Opening with append set to false empties any existing file. The stream is then
            // closed at once, so the append-mode writer below starts from an empty file and not
            // from the old content.
            htStreams.Add("_main_c1", new CStreamWriter(Path.Combine((
                                                                      b4pdir),
                                                                     (line)), false, Encoding.UTF8));
            if (htStreams.Contains("_main_c1"))
            {
                ((IStream) htStreams["_main_c1"]).Close();
                htStreams.Remove("_main_c1");
                GC.Collect();
            }
            htStreams.Add("_main_c1", new CStreamWriter(Path.Combine((
                                                                      b4pdir),
                                                                     (line)), true, Encoding.UTF8));
            fileIndex = "0";
            // Every file in __main_alfiles is processed in list order. Index 0 is the one whose
            // header is copied.
            double endIndx = (__main_alfiles.Count) - 1;
            double index = (double.Parse((fileIndex), cul));
            while (index <= endIndx)
            {
                htStreams.Add("_main_c2",
                              new CStreamReader(Path.Combine((
                                                              b4pdir),
                                                             (__main_alfiles[
                                                              (int) (fileIndex == "" ? 0 : double.Parse((fileIndex), cul))].ToString())),
                                                Encoding.UTF8));
                // The whole file is read into memory, and the reader is closed and removed before
                // the next file. This frees the "_main_c2" key for the next pass.
                fileText = ((System.IO.StreamReader) htStreams["_main_c2"]).ReadToEnd();
                if (htStreams.Contains("_main_c2"))
                {
                    ((IStream) htStreams["_main_c2"]).Close();
                    htStreams.Remove("_main_c2");
                    GC.Collect();
                }
                // Lets the form process pending messages between files, so the window keeps
                // repainting during a long combine.
                System.Windows.Forms.Application.DoEvents();
                // Only the first file contributes the text before its first "<Placemark>", which
                // serves as the shared header of the output.
                if (LCompareEqual(fileIndex, "0"))
                {
                    placemarkStart = fileText.IndexOf(("<Placemark>"), (0)).ToString((cul));
                    ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine((
                                                                               (
                                                                                this.Other.SubString(
                                                                                                     (
                                                                                                      fileText),
                                                                                                     (0),
                                                                                                     (int)
                                                                                                     (placemarkStart == ""
                                                                                                          ? 0
                                                                                                          : double
                                                                                                                .Parse(
                                                                                                                       (
                                                                                                                        placemarkStart),
                                                                                                                       cul)))
                                                                                    )) +
                                                                              (
                                                                               ("\r" + "\n")));
                }
                // Line breaks are swapped for ":::" so that the placemark pattern can match across
                // what were separate lines. The swap is reversed after matching, so any ":::"
                // already in the input also comes out as a line break.
                fileText = (fileText.Replace((("\r" + "\n")), (":::")));
                // Each object is removed from htControls before it is added again, so the re-add
                // on each pass does not collide with the key left by the previous file.
                htControls.Remove("__main_match1");
                __main_match1 = new Regex.Match();
                htControls.Add("__main_match1", __main_match1);
                if (!(CEnhancedObject.htShemotAzamim.Contains((__main_match1))))
                    CEnhancedObject.htShemotAzamim.Add((__main_match1), ("__main_match1"));
                htControls.Remove("__main_regex1");
                // The pattern takes text from an opening Placemark tag, with any attributes, up to
                // the nearest closing tag, because (.*?) is lazy.
                __main_regex1 = new Regex.Regex((
                                                 ("<Placemark\\b[^>]*>(.*?)</Placemark>")),
                                                true,
                                                false);
                htControls.Add("__main_regex1", __main_regex1);
                if (!(CEnhancedObject.htShemotAzamim.Contains((__main_regex1))))
                    CEnhancedObject.htShemotAzamim.Add((__main_regex1), ("__main_regex1"));
                // The match from this single Match call is the only text written for this file.
                __main_match1.Value = (__main_regex1.Match((fileText)));
                // WriteLine after the added CRLF leaves a blank line after each file's text in the
                // output.
                fileText = __main_match1.String.Replace((":::"), ("\r" + "\n"));
                ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine((
                                                                           fileText) +
                                                                          (
                                                                           ("\r" + "\n")));
                // The counter is kept both as a double and as its string copy fileIndex. fileIndex
                // is what indexes alfiles and what is saved for re-entry.
                index = (index) + (1);
                fileIndex = (index.ToString((cul)));
            }
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(("</Document>\r\n</kml>"));
            // The footer written just above closes the document and kml elements once, after all
            // the files. The writer must be closed afterwards to complete the file.
            if (htStreams.Contains("_main_c1"))
            {
                ((IStream) htStreams["_main_c1"]).Close();
                htStreams.Remove("_main_c1");
                GC.Collect();
            }
            System.Windows.Forms.MessageBox.Show((
                                                         ("All KML files in " +
                                                          Path.GetFileName((__main_aldirs[__main_lstdirs.SelectedIndex].ToString()))) +
                                                         (" combined to a single file as ") +
                                                         (line)),
                                                        (" Shashin"),
                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Asterisk,
                                                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return "";
        }
        catch (System.Exception e)
        {
            // errorStage 0 means the failure happened before any stream was opened, so it is
            // reported directly.
            if (errorStage > 0)
            {
                lastError = e;
                err__main_buttcombine_click = errorStage;
                // The save order is placemarkStart, line, fileText, fileIndex, and it must match
                // the restore order at the top.
                localVars = new string[3 + 1] {placemarkStart, line, fileText, fileIndex};
                // The array has four slots, and the recursive call reads them back at the top. Its
                // return value becomes this call's result.
                return __main_buttcombine_click();
            }
            ShowError(e, "__main_buttcombine_click");
            return "";
        }
    }

    /// <summary>
    /// Wraps an angle in degrees into [0, 360). For example, 370 gives 10, and −30 gives −30 − (−1
    /// × 360) = 330.
    /// </summary>
    string __main_ang(string var__main_x)
    {
        try
        {
            return
                ((var__main_x == "" ? 0 : double.Parse((var__main_x), cul)) - 360.0d *
                  (System.Math.Floor((var__main_x == "" ? 0 : double.Parse((var__main_x), cul)) /
                                               360.0d))).ToString(cul);
        }
        catch (Exception e)
        {
            ShowError(e, "__main_ang");
            return "";
        }
    }
    /// <summary>
    /// Computes the Sun's ecliptic longitude from var__main_jd as a mean longitude plus a series of
    /// sine terms. It converts the result out of degrees and passes it, with a latitude of zero, to
    /// __main_ecliptic2equator, then calls __main_azimuth. It needs var__main_jd from
    /// __main_juliandate.
    /// </summary>
    string __main_sunposition()
    {
        string eclipticLatitude = "";
        string w = "";
        string dts = "";
        try
        {
            // Counts years of 365.25 days since JD 2451545.0, with the same small day offset used
            // for var__main_t.
            dts = ((((var__main_jd == "" ? 0 : double.Parse((var__main_jd), cul)) - 2451545.0d + 0.00074074d) /
                    365.25d)).ToString(cul);
            // Mean longitude in degrees, growing by about 360 per year.
            w = ((280.4603d + (360.00769d * (dts == "" ? 0 : double.Parse((dts), cul))))).ToString(cul);
            // The largest periodic correction. Its amplitude, 1.9146 degrees, shrinks slightly
            // with time. Each sine argument is in degrees and is divided by var__main_rad before
            // Math.Sin.
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 ((1.9146d - (0.00005d * (dts == "" ? 0 : double.Parse((dts), cul)))) *
                  Math.Sin(((359.991d * (dts == "" ? 0 : double.Parse((dts), cul))) + 357.538d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            // The terms from here on have fixed amplitudes that fall from 0.02 to 0.0003 degrees.
            // Each adds amplitude × sin((rate × dts + phase) / rad) to w.
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.02d) *
                 (Math.Sin(((719.981d * (dts == "" ? 0 : double.Parse((dts), cul))) + 355.05d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0048d) *
                 (Math.Sin(((19.341d * (dts == "" ? 0 : double.Parse((dts), cul))) + 234.95d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.002d) *
                 (Math.Sin(((329.64d * (dts == "" ? 0 : double.Parse((dts), cul))) + 247.1d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0018d) *
                 (Math.Sin(((4452.67d * (dts == "" ? 0 : double.Parse((dts), cul))) + 297.8d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0018d) *
                 (Math.Sin(((0.2d * (dts == "" ? 0 : double.Parse((dts), cul))) + 251.3d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0015d) *
                 (Math.Sin(((450.37d * (dts == "" ? 0 : double.Parse((dts), cul))) + 343.2d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0013d) *
                 (Math.Sin(((225.18d * (dts == "" ? 0 : double.Parse((dts), cul))) + 81.4d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0008d) *
                 (Math.Sin(((659.29d * (dts == "" ? 0 : double.Parse((dts), cul))) + 132.5d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0007d) *
                 (Math.Sin(((90.38d * (dts == "" ? 0 : double.Parse((dts), cul))) + 153.3d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0007d) *
                 (Math.Sin(((30.35d * (dts == "" ? 0 : double.Parse((dts), cul))) + 206.8d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0006d) *
                 (Math.Sin(((337.18d * (dts == "" ? 0 : double.Parse((dts), cul))) + 29.8d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0005d) *
                 (Math.Sin(((1.5d * (dts == "" ? 0 : double.Parse((dts), cul))) + 207.4d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0005d) *
                 (Math.Sin(((22.81d * (dts == "" ? 0 : double.Parse((dts), cul))) + 291.2d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0004d) *
                 (Math.Sin(((315.56d * (dts == "" ? 0 : double.Parse((dts), cul))) + 234.9d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0004d) *
                 (Math.Sin(((299.3d * (dts == "" ? 0 : double.Parse((dts), cul))) + 157.3d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0004d) *
                 (Math.Sin(((720.02d * (dts == "" ? 0 : double.Parse((dts), cul))) + 21.1d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0003d) *
                 (Math.Sin(((1079.97d * (dts == "" ? 0 : double.Parse((dts), cul))) + 352.5d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            w =
                ((w == "" ? 0 : double.Parse((w), cul)) +
                 (0.0003d) *
                 (Math.Sin(((44.43d * (dts == "" ? 0 : double.Parse((dts), cul))) + 329.7d) /
                           (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))))).ToString(cul);
            // Wraps the sum into [0, 360) and then divides by var__main_rad, so w leaves here in
            // the same unit as var__main_pi2.
            w = ((double.Parse(__main_ang((w)), cul)) / (var__main_rad == "" ? 0 : double.Parse((var__main_rad), cul))).
                    ToString(cul);
            // Adds var__main_pi2 only if the value is below zero after that division.
            if ((w == "" ? 0 : double.Parse((w), cul)) < 0.0d)
                w =
                    ((w == "" ? 0 : double.Parse((w), cul)) +
                     ((var__main_pi2 == "" ? 0 : double.Parse((var__main_pi2), cul)))).ToString(cul);
            // The Sun's ecliptic latitude is taken as zero. Only the longitude w carries its
            // position.
            eclipticLatitude = "0";
            __main_ecliptic2equator((w), (eclipticLatitude));
            // var__main_raz and var__main_dez are read only after __main_ecliptic2equator has
            // returned.
            __main_azimuth(((var__main_raz)), ((var__main_dez)));
            return "";
        }
        catch (Exception e)
        {
            ShowError(e, "__main_sunposition");
            return "";
        }
    }

    /// <summary>
    /// Chooses the date and time format strings from the checkbox. Checked gives month first with a
    /// 12-hour clock and an AM/PM marker; unchecked gives day first with a 24-hour clock.
    /// </summary>
    string __main_chkampm_click()
    {
        try
        {
            if (__main_chkampm.Checked)
            {
                // Lowercasing and then turning "m" into "M" gives "MM/dd/yyyy". In .NET format
                // strings, "MM" is the month, whereas "mm" would be minutes.
                dateFormat = ("mm/dd/yyyy").ToLower(cul).Replace(("m"), ("M"));
                // The replacements only force "M", "S" and "T" to lowercase. This literal has none
                // of them, so it stays "hh:mm:ss tt".
                timeFormat = ("hh:mm:ss tt").Replace(("M"), ("m")).Replace(("S"), ("s")).Replace(("T"), ("t"));
            }
            else
            {
                // The same replacement gives "dd/MM/yyyy", day first.
                dateFormat = ("dd/mm/yyyy").ToLower(cul).Replace(("m"), ("M"));
                timeFormat = ("HH:mm:ss").Replace(("M"), ("m")).Replace(("S"), ("s")).Replace(("T"), ("t"));
            }
            return "";
        }
        catch (Exception e)
        {
            ShowError(e, "__main_chkampm_click");
            return "";
        }
    }

    /// <summary>
    /// Enables the compass timer and shows the compass form.
    /// </summary>
    string __main_mnucompass_click()
    {
        try
        {
            __main_timercomp.Enabled =true;
            // One tick is run at once, so the form has values when it appears instead of waiting
            // for the first timer interval.
            __main_timercomp_tick();
            __main_frmcompass.show();
            return "";
        }
        catch (Exception e)
        {
            ShowError(e, "__main_mnucompass_click");
            return "";
        }

    }
    /// <summary>
    /// Closes the main form when one exists; otherwise it calls CloseProgram.
    /// </summary>
    string __main_mnuexit_click()
    {
        try
        {
            if (mainForm != null)
                mainForm.Close();
            else
                CloseProgram();
            return "";
        }
        catch (Exception e)
        {
            ShowError(e, "__main_mnuexit_click");
            return "";
        }

    }
    /// <summary>
    /// Asks for a key and registers the program when the key equals var__main_honyaku. On a match
    /// it stores the key under var__main_regkey and returns early, leaving __main_timerreg off and
    /// the menu item disabled. A wrong key shows an error, an empty answer shows nothing, and both
    /// of these paths turn the timer back on.
    /// </summary>
    string __main_mnuregister_click()
    {
        string y = "";
        string xyz;
        string retValue;
        try
        {
            // The timer is stopped for the whole time the input box is open. It is restarted only
            // at the end of the paths that do not register.
            __main_timerreg.Enabled = bool.Parse(("false").ToLower(cul));
            y = (__main_input.Show((
                                    (
                                     "Please enter your registration key\r" + "\n" + "and press the [OK] button.")),
                                   (
                                    "Registration"),
                                   (""),
                                   (-1),
                                   (-1))).ToString((cul));
            xyz = y;
            // The comparison is exact and case-sensitive.
            if (xyz == var__main_honyaku)
            {
                // The value name "Owner" matches the one read back by __main_getownername.
                __main_reg.RootKey(2147483649u);
                __main_reg.SetStringValue((var__main_regkey), ("Owner"), (var__main_honyaku));
                ((int) System.Windows.Forms.MessageBox.Show((
                                                             (
                                                              "The software is now registered. Thank you!")),
                                                            (
                                                             (" Confirmation")),
                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                            System.Windows.Forms.MessageBoxIcon.Asterisk,
                                                            System.Windows.Forms.MessageBoxDefaultButton.Button1))
                    .ToString((cul));
                // Disabling the menu item stops a second registration attempt during this session.
                __main_mnuregister.Enabled = bool.Parse(("false").ToLower(cul));
                return "";
            }
            else if (xyz != "")
            {
                ((int) System.Windows.Forms.MessageBox.Show((
                                                             (
                                                              "Wrong registration key!")),
                                                            (
                                                             (" Error")),
                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                            System.Windows.Forms.MessageBoxIcon.Hand,
                                                            System.Windows.Forms.MessageBoxDefaultButton.Button1))
                    .ToString((cul));
            }
            // Reached after a wrong key or an empty answer, so the timer resumes as before the
            // prompt.
            __main_timerreg.Enabled = bool.Parse(("true").ToLower(cul));
            retValue = "";
        }
        catch (Exception e)
        {
            ShowError(e, "__main_mnuregister_click");
            retValue = "";
        }

        return retValue;
    }
    /// <summary>
    /// Calls __main_hard.GCCollect and then confirms with a message. Any failure is reported under
    /// this method's name.
    /// </summary>
    string __main_mnugc_click()
    {
        try
        {
            __main_hard.GCCollect();
            System.Windows.Forms.MessageBox.Show((
                                                         (
                                                          "All unused resources released.")),
                                                        (
                                                         (" Garbage Collection")),
                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Asterisk,
                                                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
            return "";
        }
        catch (Exception e)
        {
            ShowError(e, "__main_mnugc_click");
            return "";
        }
    }

    /// <summary>
    /// Asks for confirmation before shutting down. Answering No sets __main_frmgps.cancelClose and
    /// returns before any shutdown step.
    /// </summary>
    string __main_exitprogram()
    {
        try
        {
            if (System.Windows.Forms.MessageBox.Show((
                                                               (
                                                                "Sure to close Shashin?")),
                                                              (
                                                               (" Confirmation")),
                                                              System.Windows.Forms.MessageBoxButtons.YesNo,
                                                              System.Windows.Forms.MessageBoxIcon.Question,
                                                              System.Windows.Forms.MessageBoxDefaultButton.Button1)
                == System.Windows.Forms.DialogResult.No)
            {
                __main_frmgps.cancelClose = true;
                return "";
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // The GPS port is closed, if open, before the settings are saved and the path is
            // registered.
            if (__main_gps.Opened)
                __main_gps.Close();
            __main_savegpsinifile();
            __main_registerpath();
            // The device-only steps run only when cPPC is exactly "true".
            if (cPPC == "true")
            {
                __main_hard.BackLightNormal();
                __main_hard.GCCollect();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return "";
        }
        catch (Exception e)
        {
            ShowError(e, "__main_exitprogram");
            return "";
        }
    }
}
}
