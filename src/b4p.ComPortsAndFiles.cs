/*
 * Event handlers for a GPS form's menus, buttons, timers and lists. Each handler catches its own
 * exception, reports it through ShowError with the handler's name and returns an empty string. The
 * COM port scan reads the registry's active driver entries and Bluetooth connection entries,
 * collects lines in the shared list __main_al1, sorts them and copies them into __main_lbcom.
 * __main_getkmlfiles keeps full paths in __main_alfiles at the same positions as the file names
 * shown in __main_lstfiles, and __main_lstfiles_selectionchanged relies on that to pick the
 * current file. Other handlers open forms, poll the GPS, draw the compass, open a map in the
 * browser and keep the title and description boxes in step.
 */
using System;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Registry;

namespace Dbasic
{
    public partial class b4p
    {
        private string __main_mnuminimize_click()
        {
            try
            {
                __main_hard.ShowTodayScreen();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_mnuminimize_click");
                return "";// error is handled above
            }
        }
        /// <summary>
        /// Redraws the compass on every tick; a fault that persists is reported again on each tick,
        /// since the timer keeps running.
        /// </summary>
        private string __main_timercomp_tick()
        {
            try
            {
                __main_drawcompass();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_timercomp_tick");
                return "";// error is handled above
            }
        }
        private string __main_butthelp_click()
        {
            try
            {
                __main_frmhelp.show();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_butthelp_click");
                return "";// error is handled above
            }
        }
        /// <summary>
        /// Lists the device name, then wired COM ports, then Bluetooth serial ports in
        /// __main_lbcom. A failure in the Bluetooth part does not show an error: the catch block
        /// saves the locals, and a recursive call restores them and skips to the end, so entries
        /// already added stay visible.
        /// </summary>
        private string __main_mnuscancom_click()
        {
            string btValueName = "";
            string btSubKey = "";
            string btNameKey = "";
            string btPortKey = "";
            string description = "";
            string driverKey = "";
            string driverSubKey = "";
            string valueName = "";
            string name = "";
            string pnpKey = "";
            string gpsPort = "";
            string keyKey = "";
            string friendlyKey = "";
            string nameKey = "";
            string pnpId = "";
            string outerIndex = "";
            string innerIndex = "";
            // Stays 0 during the wired-port scan so errors there go to ShowError; it is set to 1
            // before the Bluetooth part so errors there take the resume path instead.
            int errorStage = 0;
            // Loop counters are doubles, and each one has a string mirror (outerIndex or
            // innerIndex) that array indexing parses back, with an empty string standing for 0.
            double outerLast;
            double outerCounter;
            double innerLast;
            double innerCounter;
            double listLast;
            double listCounter;
            double btOuterLast;
            double btOuterCounter;
            double btInnerLast;
            double btInnerCounter;
            double btListLast;
            double btListCounter;
            bool resumeAtEnd = false;
            try
            {
                // On re-entry the locals come back from localVars, which the catch block filled in
                // the order of its array literal: position 0 is btValueName and position 16 is
                // innerIndex. Both orders must change together.
                if (err__main_mnuscancom_click > 0)
                {
                    innerIndex = localVars[16];
                    outerIndex = localVars[15];
                    pnpId = localVars[14];
                    nameKey = localVars[13];
                    friendlyKey = localVars[12];
                    keyKey = localVars[11];
                    gpsPort = localVars[10];
                    pnpKey = localVars[9];
                    name = localVars[8];
                    valueName = localVars[7];
                    driverSubKey = localVars[6];
                    driverKey = localVars[5];
                    description = localVars[4];
                    btPortKey = localVars[3];
                    btNameKey = localVars[2];
                    btSubKey = localVars[1];
                    btValueName = localVars[0];
                    // Clearing the flag lets the next normal call scan again; resumeAtEnd skips
                    // the whole scan and goes straight to clearing __main_al1.
                    if ((err__main_mnuscancom_click == 1))
                    {
                        err__main_mnuscancom_click = 0;
                        resumeAtEnd = true;
                    }
                }
                if (!resumeAtEnd)
                {
                    // Both the buffer list and the list box are emptied first so that repeated
                    // scans do not duplicate entries.
                    __main_lbcom.Height = 257;
                    __main_al1.Clear();
                    __main_lbcom.Items.Clear();
                    __main_frmscancomports.show();
                    __main_reg.RootKey(2147483650);
                    // The first list line is the Name value under Ident, ahead of any port.
                    __main_lbcom.Items.Add(Other.GetStringFromObject(__main_reg.GetValue("Ident", "Name")));
                    var__main_subkeys = __main_reg.GetSubKeyNames("Drivers\\Active");
                    outerIndex = "0";
                    // The upper bound is the count minus one, so an empty subkey array gives -1
                    // and the loop body never runs.
                    outerLast = ((Array)var__main_subkeys).GetLength(0) - 1;
                    outerCounter = Double.Parse(outerIndex, cul);
                    while ((outerCounter <= outerLast))
                    {
                        var__main_values = __main_reg.GetValueNames("Drivers\\Active\\" + ((string[])var__main_subkeys)[(int)((outerIndex == "") ? 0 : Double.Parse(outerIndex, cul))]);
                        innerIndex = "0";
                        innerLast = ((Array)var__main_values).GetLength(0) - 1;
                        innerCounter = Double.Parse(innerIndex, cul);
                        // The value names are only searched for Name; once it is found, the loop
                        // breaks in both branches, so each driver is examined at most once.
                        while ((innerCounter <= innerLast))
                        {
                            valueName = ((string[])var__main_values)[(int)((innerIndex == "") ? 0 : Double.Parse(innerIndex, cul))];
                            if ((LCompareEqual(((valueName == null)) ? "" : valueName, "Name")))
                            {
                                name = Other.GetStringFromObject(__main_reg.GetValue(("Drivers\\Active\\" + ((string[])var__main_subkeys)[(int)((outerIndex == "") ? 0 : Double.Parse(outerIndex, cul))]), "Name"));
                                // Only drivers whose Name starts with "COM" are listed; the others
                                // are skipped without reading further values.
                                if ((Other.SubString(name, 0, 3) == "COM"))
                                {
                                    driverKey = Other.GetStringFromObject(__main_reg.GetValue(("Drivers\\Active\\" + ((string[])var__main_subkeys)[(int)((outerIndex == "") ? 0 : Double.Parse(outerIndex, cul))]), "Key"));
                                    description = Other.GetStringFromObject(__main_reg.GetValue(("Drivers\\Active\\" + ((string[])var__main_subkeys)[(int)((outerIndex == "") ? 0 : Double.Parse(outerIndex, cul))]), "FriendlyName"));
                                    pnpId = Other.GetStringFromObject(__main_reg.GetValue(("Drivers\\Active\\" + ((string[])var__main_subkeys)[(int)((outerIndex == "") ? 0 : Double.Parse(outerIndex, cul))]), "PnpId"));
                                    // The PnpId is upper-cased before the search, so "gps" in any
                                    // case matches.
                                    if ((pnpId.ToUpper(cul).IndexOf("GPS", 0) != - 1))
                                    {
                                        gpsPort = name;
                                    }
                                    // FriendlyName is the description, with the driver Key as a
                                    // fallback when it is empty. Any non-empty PnpId then clears
                                    // it, so the line shows name, a space and the PnpId. For
                                    // example, Name "COM2:", an empty FriendlyName, Key
                                    // "Drivers\Serial" and an empty PnpId give "COM2:
                                    // Drivers\Serial", while PnpId "ABC" gives "COM2: ABC".
                                    if ((LCompareEqual(description, "")))
                                    {
                                        description = driverKey;
                                    }
                                    if ((pnpId.Length > 0))
                                    {
                                        description = "";
                                    }
                                    __main_al1.Add(name + " " + description + pnpId);
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            innerCounter = innerCounter + 1; innerIndex = innerCounter.ToString(cul);
                        }
                        outerCounter = outerCounter + 1; outerIndex = outerCounter.ToString(cul);
                    }
                    // Entries are sorted with the comparer from Other.GetComparar(1) before
                    // copying, so the list shows that order rather than registry order.
                    __main_al1.Sort(Other.GetComparar(1));
                    outerIndex = "0";
                    listLast = ((__main_al1 != null)) ? __main_al1.Count - 1 : 0;
                    listCounter = Double.Parse(outerIndex, cul);
                    while ((listCounter <= listLast))
                    {
                        __main_lbcom.Items.Add(__main_al1[(int)((outerIndex == "") ? 0 : Double.Parse(outerIndex, cul))].ToString());
                        listCounter = listCounter + 1; outerIndex = listCounter.ToString(cul);
                    }
                    // From here on a failure is not shown; the catch block saves state and
                    // re-enters, leaving the wired ports already listed.
                    errorStage = 1;
                    __main_lbcom.Items.Add("");
                    __main_lbcom.Items.Add("Bluetooth Serial Connections:");
                    __main_al1.Clear();
                    // Each subkey here is one Bluetooth connection; with none, the header stays in
                    // the list with no entries under it.
                    var__main_subkeys = __main_reg.GetSubKeyNames("Software\\Widcomm\\Connections");
                    if (!(((Array)var__main_subkeys).GetLength(0) < 1))
                    {
                        outerIndex = "0";
                        btOuterLast = ((Array)var__main_subkeys).GetLength(0) - 1;
                        btOuterCounter = Double.Parse(outerIndex, cul);
                        while ((btOuterCounter <= btOuterLast))
                        {
                            var__main_values = __main_reg.GetValueNames(("Software\\Widcomm\\Connections\\" + ((string[])var__main_subkeys)[(int)((outerIndex == "") ? 0 : Double.Parse(outerIndex, cul))]));
                            innerIndex = "0";
                            btInnerLast = ((Array)var__main_values).GetLength(0) - 1;
                            btInnerCounter = Double.Parse(innerIndex, cul);
                            while ((btInnerCounter <= btInnerLast))
                            {
                                btValueName = ((string[])var__main_values)[(int)((innerIndex == "") ? 0 : Double.Parse(innerIndex, cul))];
                                // A connection is listed only if it has a ComPortNumber value.
                                // ComPortNumber "8" and BDName "Phone" give "COM8: Phone".
                                if ((LCompareEqual(((btValueName == null)) ? "" : btValueName, "ComPortNumber")))
                                {
                                    name = Other.GetStringFromObject(__main_reg.GetValue(("Software\\Widcomm\\Connections\\" + ((string[])var__main_subkeys)[(int)((outerIndex == "") ? 0 : Double.Parse(outerIndex, cul))]), "BDName"));
                                    description = Other.GetStringFromObject(__main_reg.GetValue(("Software\\Widcomm\\Connections\\" + ((string[])var__main_subkeys)[(int)((outerIndex == "") ? 0 : Double.Parse(outerIndex, cul))]), "ComPortNumber"));
                                    __main_al1.Add(("COM" + description + ": " + name));
                                    break;
                                }
                                btInnerCounter = btInnerCounter + 1; innerIndex = btInnerCounter.ToString(cul);
                            }
                            btOuterCounter = btOuterCounter + 1; outerIndex = btOuterCounter.ToString(cul);
                        }
                        // __main_al1 was cleared before the Bluetooth scan, so this sort and copy
                        // add only Bluetooth lines.
                        __main_al1.Sort(Other.GetComparar(1));
                        outerIndex = "0";
                        btListLast = ((__main_al1 != null)) ? __main_al1.Count - 1 : 0;
                        btListCounter = Double.Parse(outerIndex, cul);
                        while ((btListCounter <= btListLast))
                        {
                            __main_lbcom.Items.Add(__main_al1[(int)((outerIndex == "") ? 0 : Double.Parse(outerIndex, cul))].ToString());
                            btListCounter = btListCounter + 1; outerIndex = btListCounter.ToString(cul);
                        }
                    }
                }
                // Both a normal finish and a resumed call reach this line, so the shared buffer is
                // always left empty on return.
                __main_al1.Clear();
                return "";
            }
            catch (Exception ex)
            {
                // A stage above 0 stores the exception in lastError, the stage in the error flag
                // and the locals in localVars, then returns the result of calling this handler
                // again. Stage 0 errors are only reported.
                if (errorStage > 0)
                {
                    lastError = ex;
                    err__main_mnuscancom_click = errorStage;
                    localVars = new string[] { btValueName, btSubKey, btNameKey, btPortKey, description, driverKey, driverSubKey, valueName, name, pnpKey, gpsPort, keyKey, friendlyKey, nameKey, pnpId, outerIndex, innerIndex };
                    return __main_mnuscancom_click();
                }
                else
                {
                    ShowError(ex, "__main_mnuscancom_click");
                    return "";// error is handled above
                }
            }
        }

        /// <summary>
        /// Replaces the file name's extension, after its last dot, with the chosen one, or appends it
        /// when there is no dot. With "track.kml" and ".gpx" the dot is at 5, giving "track" + ".gpx".
        /// </summary>
        private string __main_cmbextention_selectionchanged(string var__main_index, string var__main_value)
        {
            string dotIndex = "";
            try
            {
                // LastIndexOf gives -1 when there is no dot, and the culture string form is what
                // the "-1" comparison below checks.
                dotIndex = __main_txtgooname.Text.LastIndexOf(".").ToString(cul);
                // A last dot at position 0 is not greater than 0 and is not -1, so a name whose only
                // dot is its first character is left unchanged.
                if ((((dotIndex == "")) ? 0 : Double.Parse(dotIndex, cul)) > 0)
                {
                    __main_txtgooname.Text = Other.SubString(__main_txtgooname.Text, 0, (int)((dotIndex == "") ? 0 : Double.Parse(dotIndex, cul))) + var__main_value;
                }
                // The two checks exclude each other, because the position is either above 0,
                // exactly 0 or exactly -1, so at most one edit happens.
                if ((LCompareEqual(dotIndex, ( - 1).ToString(cul))))
                {
                    __main_txtgooname.Text = __main_txtgooname.Text + var__main_value;
                }
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_cmbextention_selectionchanged");
                return "";// error is handled above
            }
        }
        private string __main_mnugoogle_click()
        {
            try
            {
                __main_frmsavegoogle.show();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_mnugoogle_click");
                return "";// error is handled above
            }
        }

        private string __main_lstfiles_selectionchanged(string var__main_index, string var__main_value)
        {
            try
            {
                // __main_alfiles holds full paths in the same sorted order as the names in
                // __main_lstfiles, so the selected position picks the full path of the shown file
                // before it is opened. An empty index string stands for 0.
                var__main_curfile = __main_alfiles[(int)((var__main_index == "") ? 0 : Double.Parse(var__main_index, cul))].ToString();
                __main_fileopenshow();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_lstfiles_selectionchanged");
                return "";// error is handled above
            }
        }
        private string __main_txttitle_gotfocus()
        {
            try
            {
                // Copying the file name into the title and unchecking __main_chkset stops later
                // combo selections from overwriting the title.
                __main_txttitle.Text = __main_txtgooname.Text;
                __main_chkset.Checked = false;
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_txttitle_gotfocus");
                return "";// error is handled above
            }
        }
        private string __main_timer1_tick()
        {
            try
            {
                // The decoded-data handler runs only when GetGpsData(5000) returns true; otherwise
                // this tick does nothing.
                if (__main_gps.GetGpsData(5000))
                {
                    __main_gps_gpsdecoded();
                }
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_timer1_tick");
                return "";// error is handled above
            }
        }
        private string __main_buttviewgoo_click()
        {
            try
            {
                // With no file selected, no map is opened.
                if ((__main_lstfiles.SelectedIndex < 0))
                {
                    return "";
                }
                // When cPPC is the string "true", a shorter query with output=html and zoom=3 is
                // used; otherwise the query also centres the map on the same point at z=15. %2C is
                // an encoded comma joining var__main_ggb and var__main_ggl.
                if ((cPPC == "true"))
                {
                    Other.Shell(var__main_browser, ("http://maps.google.com/maps?f=q&output=html&zoom=3&q=" + var__main_ggb + "%2C" + var__main_ggl));
                }
                else
                {
                    Other.Shell(var__main_browser, ("http://maps.google.com/?q=" + var__main_ggb + "%2C" + var__main_ggl + "&iwloc=addr&ie=UTF8&om=&z=15&ll=" + var__main_ggb + "%2C" + var__main_ggl));
                }
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_buttviewgoo_click");
                return "";// error is handled above
            }
        }
        private string __main_getkmlfiles(string var__main_index)
        {
            string index = "";
            double last;
            double counter;
            try
            {
                // Both lists are cleared first so that switching directories replaces the file
                // list instead of adding to it.
                __main_alfiles.Clear();
                __main_lstfiles.Items.Clear();
                // FileSearch gets the name of the target list and the pattern "*", so every file
                // in the chosen directory of __main_aldirs is collected; its return value is
                // converted to a string and dropped.
                Other.FileSearch("__main_alfiles", __main_aldirs[(int)((var__main_index == "") ? 0 : Double.Parse(var__main_index, cul))].ToString(), "*").ToString(cul);
                // Sorting before the copy keeps __main_alfiles and the list box in the same order,
                // which the selection handler depends on.
                __main_alfiles.Sort(Other.GetComparar(1));
                index = "0";
                last = ((__main_alfiles != null)) ? __main_alfiles.Count - 1 : 0;
                counter = Double.Parse(index, cul);
                while ((counter <= last))
                {
                    // Only the file name is shown, while __main_alfiles keeps the full path.
                    __main_lstfiles.Items.Add(System.IO.Path.GetFileName(__main_alfiles[(int)((index == "") ? 0 : Double.Parse(index, cul))].ToString()));
                    counter = counter + 1; index = counter.ToString(cul);
                }
                // The first file is selected only when at least one was found; an empty directory
                // leaves nothing selected.
                if ((__main_alfiles.Count > 0))
                {
                    __main_lstfiles.SelectedIndex = 0;
                }
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_getkmlfiles");
                return "";// error is handled above
            }
        }
        private string __main_cmbgoocom_selectionchanged(string var__main_index, string var__main_value)
        {
            try
            {
                // The check uses the control's SelectedIndex, not the index argument, and position
                // 0 changes nothing.
                if ((__main_cmbgoocom.SelectedIndex.ToString(cul) == "0"))
                {
                    return "";
                }
                // The description is replaced by the chosen value plus a newline; the title
                // follows as well only while __main_chkset is checked.
                __main_txtdescription.Text = var__main_value + System.Environment.NewLine;
                if (__main_chkset.Checked)
                {
                    __main_txttitle.Text = var__main_value;
                }
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_cmbgoocom_selectionchanged");
                return "";// error is handled above
            }
        }
        private string __main_buttsetting_click()
        {
            try
            {
                // Toggles the settings panel, then refreshes __main_frmgps so it redraws with the
                // panel shown or hidden.
                __main_pansetting.Visible = !__main_pansetting.Visible;
                __main_frmgps.Refresh();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_buttsetting_click");
                return "";// error is handled above
            }
        }
    }
}
