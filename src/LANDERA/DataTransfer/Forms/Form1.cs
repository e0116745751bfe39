/*
 * Drives the main window that takes barcode scans from a connected device, lists them as orders
 * and returns in a grid, and sends them with the user's login to a shop. Form1_Load loads the
 * language files and the saved connection configuration. After that, port-change events from
 * SerialPortService switch the mask between a waiting state and a connected state. Entering the
 * connected state enables the buttons and builds _TransferData and a bound DataTable from
 * DeviceConnector's data. Sending, cancelling or removing the device returns the mask to waiting,
 * which clears the grid. Every visible text comes from CurrentLanguage, and changing it relabels
 * all controls and product descriptions in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANDERA.DataTransfer.Datentransfer;
using LANDERA.DataTransfer.Konfiguration;
using LANDERA.DataTransfer.Properties;
using LANDERA.DataTransfer.Utilities;

namespace LANDERA.DataTransfer.Forms
{
    public partial class Form1 : Form
    {
        #region Class-level declarations

        /// <summary>
        /// Stays null until Form1_Load loads it, so the language setter and SetControlTexts check
        /// for null before touching it.
        /// </summary>
        private ConnectionConfiguration ConnectionConfiguration;

        private Language _CurrentLanguage;
        /// <summary>
        /// The mask starts in the waiting state; only the CurrentMaskState setter should change it,
        /// so the status text stays in step.
        /// </summary>
        private TransferStatus _CurrentMaskState = TransferStatus.Wait;
        /// <summary>
        /// Filled once by LoadLanguages; each entry also becomes one item under the language menu.
        /// </summary>
        private List<Language> Languages = new List<Language>();
        /// <summary>
        /// Built by ShowBarcodeData from the device's data and set back to null after a successful
        /// send or a confirmed cancel.
        /// </summary>
        private TransferData _TransferData = null;
        #endregion

        /// <summary>
        /// Starts with the built-in default language, because the language files and configuration
        /// are only read later in Form1_Load.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            CurrentLanguage = Language.CreateDefaultLanguage();

            try
            {
                // Removes a leftover Log.txt from the working directory at each start; any
                // failure, such as a locked file, is swallowed so the window still opens.
                if (File.Exists(@".\Log.txt"))
                    File.Delete(@".\Log.txt");
            }
            catch
            {
            }
        }

        #region CurrentMaskState

        /// <summary>
        /// Wraps the mask state so that every assignment also rewrites the status bar text for that
        /// state in the current language.
        /// </summary>
        private TransferStatus CurrentMaskState
        {
            get
            {
                return _CurrentMaskState;
            }
            set
            {
                _CurrentMaskState = value;
                ts_TransferStatus.Text = CurrentLanguage.GetControlText("ts_TransferStatus", value);
            }
        }

        #endregion

        #region CurrentLanguage

        /// <summary>
        /// The setter stores the value before calling SetUILanguage, so code inside SetUILanguage
        /// that reads CurrentLanguage already sees the new language.
        /// </summary>
        private Language CurrentLanguage
        {
            get
            {
                return _CurrentLanguage;
            }
            set
            {
                _CurrentLanguage = value;
                SetUILanguage(value);

                // In the constructor the configuration is still null, so only the UI is
                // relabelled; after loading, the culture name is also kept for saving.
                if (ConnectionConfiguration != null)
                    ConnectionConfiguration.LastLanguage = value.Culture.Name;
            }
        }
        #endregion

        #region SetUILanguage

        /// <summary>
        /// Walks only the form's top-level controls. A MenuStrip's entries are ToolStripItems
        /// rather than child Controls, so it needs its own routine, and every other control is
        /// handled recursively.
        /// </summary>
        private void SetUILanguage(Language lang_NewLanguage)
        {
            foreach (Control _Ctrl in this.Controls)
            {
                if (_Ctrl.GetType() == typeof(MenuStrip))
                {
                    SetMenuStripTexts((MenuStrip)_Ctrl, lang_NewLanguage);
                }
                else
                {
                    SetControlTexts(_Ctrl, lang_NewLanguage);
                }
            }

            // Product names are language-dependent too, so rows already in the grid are renamed
            // without rescanning.
            UpdateProductDescriptionLanguage(lang_NewLanguage);
        }

        /// <summary>
        /// Works only when the grid is bound to the DataTable built by ShowBarcodeData. Each row's
        /// description is looked up again by its item number, so a grid with no rows is left
        /// unchanged.
        /// </summary>
        private void UpdateProductDescriptionLanguage(Language lang_NewLanguage)
        {
            if (dg_Data.DataSource != null && dg_Data.DataSource is DataTable)
            {
                DataTable _dtSource = dg_Data.DataSource as DataTable;
                foreach (DataRow _Row in _dtSource.Rows)
                {
                    string s_ArticleNumber = _Row.Field<string>("dc_itemno");
                    string s_ArticleName = lang_NewLanguage.GetProductName(s_ArticleNumber);
                    _Row.SetField<string>("dc_itemdesc", s_ArticleName);
                }
            }
        }

        /// <summary>
        /// Relabels each top-level menu item and its direct children by item name. The language
        /// menu's children are skipped because they show each language's native name, set in
        /// LoadLanguages.
        /// </summary>
        private void SetMenuStripTexts(MenuStrip strip, Language lang_NewLanguage)
        {
            foreach (ToolStripMenuItem Item in strip.Items)
            {
                Item.Text = lang_NewLanguage.GetControlText(Item.Name);
                if (Item != mi_Language && Item != null)
                {
                    foreach (ToolStripDropDownItem SubItem in Item.DropDownItems)
                    {
                        SubItem.Text = lang_NewLanguage.GetControlText(SubItem.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Rekursive Sprachzuweisung der einzelnen Controls
        /// </summary>
        private void SetControlTexts(Control ctrl, Language lang_NewLanguage)
        {
            // Children are relabelled before the control itself, so every nested panel, button and
            // label is reached from the top-level call.
            if (ctrl.Controls.Count > 0)
            {
                foreach (Control Ctrl in ctrl.Controls)
                {
                    SetControlTexts(Ctrl, lang_NewLanguage);
                }
            }

            // The grid's own Text is never set. Columns 1 to 3 get translated headers, and column
            // 0, the image column, keeps its empty header.
            if (ctrl == dg_Data)
            {
                dg_Data.Columns[1].HeaderText = lang_NewLanguage.GetControlText("dg_Data_Menge");
                dg_Data.Columns[2].HeaderText = lang_NewLanguage.GetControlText("dg_Data_Artikelnummer");
                dg_Data.Columns[3].HeaderText = lang_NewLanguage.GetControlText("dg_Data_Artikelbeschreibung");                
            }
            else if (!(ctrl == tb_User || ctrl == tb_Password))//Steuerelemente ausnehmen
            {
                // The link label shows the language's text if there is one, otherwise the shop
                // URI. If the text is empty and no configuration is loaded yet, the label ends up
                // empty and Form1_Load later fills it from the URI.
                if (ctrl == llbl_Webshop)
                {
                    string s_UriString = CurrentLanguage.GetControlText(llbl_Webshop.Name);
                    if (string.IsNullOrEmpty(s_UriString) && ConnectionConfiguration != null)
                        llbl_Webshop.Text = ConnectionConfiguration.ConnectionUri.ToString();
                    else
                        llbl_Webshop.Text = s_UriString;
                }
                else if (ctrl == ss_TransferStatus)
                {
                    // The status bar text depends on the mask state as well as the language, so it
                    // goes through SetStatusStripTexts instead of a plain lookup by name.
                    SetStatusStripTexts((StatusStrip)ctrl, lang_NewLanguage);
                }
                else
                    ctrl.Text = lang_NewLanguage.GetControlText(ctrl.Name);
            }
        }
        
        #endregion

        #region SetStatusStripTexts
        /// <summary>
        /// Only the first item, the transfer-status label, is translated, using the current mask
        /// state as the second lookup key.
        /// </summary>
        private void SetStatusStripTexts(StatusStrip ss_Status, Language lang_NewLanguage)
        {
            if (ss_Status.Items != null && ss_Status.Items.Count > 0)
            {
                ss_Status.Items[0].Text = lang_NewLanguage.GetControlText(ss_Status.Items[0].Name, CurrentMaskState);
            }
        }
        #endregion

        #region EnableSend
        /// <summary>
        /// Send, Cancel and Delete Row are always switched together. If called from a thread other
        /// than the UI thread, the call is re-run on the UI thread through Invoke.
        /// </summary>
        private void EnableSend(bool b_ButtonsEnabled)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action(() => EnableSend(b_ButtonsEnabled)));
            }
            else
            {
                btn_Cancel.Enabled = b_ButtonsEnabled;
                btn_Send.Enabled = b_ButtonsEnabled;
                btn_del_row.Enabled = b_ButtonsEnabled;
            }
        }
        #endregion

        #region LoadLanguages
        /// <summary>
        /// Loads every *.lang file from the Language folder below the working directory. If that
        /// folder is missing, there are no extra languages and the language menu stays empty.
        /// </summary>
        private void LoadLanguages()
        {
            if (!Directory.Exists(@".\Language"))
                return;

            DirectoryInfo dirLangs = new DirectoryInfo(@".\Language");

            foreach (FileInfo fileLang in dirLangs.GetFiles("*.lang"))
            {
                try
                {
                    // Runs before the configuration is loaded, so any error message here is shown
                    // in the default language.
                    Language tmpLang = new Language(fileLang.FullName);
                    if (tmpLang != null)
                        Languages.Add(tmpLang);
                }
                catch (ArgumentException)
                {
                    string s_Message = CurrentLanguage.GetControlText("mb_CultureNotAvailable");
                    // Cuts the five characters of ".lang" to show the bare file name; for example
                    // "de-DE.lang" becomes "de-DE".
                    s_Message = string.Format(s_Message, fileLang.Name.Substring(0, fileLang.Name.Length - 5));
                    MessageBox.Show(s_Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (InvalidLanguageFileException)
                {
                }
                catch (InvalidConfigFileException ex)
                {
                    string s_Message = CurrentLanguage.GetControlText("mb_InvalidLanguageFile");
                    s_Message = string.Format(s_Message, ex.Message);
                    MessageBox.Show(s_Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            foreach (Language lang in Languages)
            {
                // Each menu entry carries its Language in Tag, which LanguageItemClick reads back.
                ToolStripItem i = mi_Language.DropDownItems.Add(lang.Culture.NativeName, lang.FlagIcon);
                i.Tag = lang;
                i.Click += LanguageItemClick;
            }
        }
        #endregion

        #region ShowBarcodeData

        /// <summary>
        /// Always runs on the UI thread, because it replaces the grid's data source.
        /// </summary>
        private void ShowBarcodeData() 
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action(() => ShowBarcodeData()));
            }
            else
            {
                try
                {

                    // _TransferData takes the login fields as they are now and the customer number
                    // and signature from the configuration, so the configuration must already be
                    // loaded.
                    string barcode_data = DeviceConnector.GetData();
                    _TransferData = new TransferData(tb_User.Text,
                                                     tb_Password.Text,
                                                     ConnectionConfiguration.CustomerNo,
                                                     ConnectionConfiguration.Signature,
                                                     barcode_data);

                    DataTable _DtTable = new DataTable("data");
                    DataColumn _dc_imgretoure = _DtTable.Columns.Add("dc_retoure", typeof(Bitmap));
                    DataColumn _dc_amount = _DtTable.Columns.Add("dc_amount", typeof(int));
                    DataColumn _dc_itemno = _DtTable.Columns.Add("dc_itemno", typeof(string));
                    DataColumn _dc_itemdesc = _DtTable.Columns.Add("dc_itemdesc", typeof(string));

                    // Keying the table by item number merges repeated scans into one row. For
                    // example, orders A, A, B give row A with amount 2 and row B with amount 1.
                    _DtTable.PrimaryKey = new DataColumn[] { _dc_itemno };

                    // Orders are added before returns, so an item number found in both lists stays
                    // one row with the order icon, and its return scans only raise that row's
                    // amount.
                    foreach (string s_ItemNo in _TransferData.barcodes_orders)
                    {
                        if (_DtTable.Rows.Contains(s_ItemNo))
                        {
                            DataRow _Row = _DtTable.Rows.Find(s_ItemNo);
                            _Row[_dc_amount] = (int)_Row[_dc_amount] + 1;
                        }
                        else
                        {
                            DataRow _Row = _DtTable.NewRow();
                            _Row[_dc_imgretoure] = Resources.bestellung;
                            _Row[_dc_amount] = 1;
                            _Row[_dc_itemno] = s_ItemNo;
                            _Row[_dc_itemdesc] = CurrentLanguage.GetProductName(s_ItemNo);
                            _DtTable.Rows.Add(_Row);
                        }
                    }

                    foreach (string s_ItemNo in _TransferData.barcodes_returns)
                    {
                        if (_DtTable.Rows.Contains(s_ItemNo))
                        {
                            DataRow _Row = _DtTable.Rows.Find(s_ItemNo);
                            _Row[_dc_amount] = (int)_Row[_dc_amount] + 1;
                        }
                        else
                        {
                            DataRow _Row = _DtTable.NewRow();
                            _Row[_dc_imgretoure] = Resources.retoure;
                            _Row[_dc_amount] = 1;
                            _Row[_dc_itemno] = s_ItemNo;
                            _Row[_dc_itemdesc] = CurrentLanguage.GetProductName(s_ItemNo);
                            _DtTable.Rows.Add(_Row);
                        }
                    }

                    // The column names match the DataPropertyName of the designer's columns, which
                    // is how each value reaches its grid column.
                    dg_Data.DataSource = _DtTable;

                }
                catch (OutOfMemoryException)
                {
                    MessageBox.Show(CurrentLanguage.GetControlText("mb_OutOfMemory"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetMaskStateWait();
                }
                catch (Exception ex)
                {
                    // Other failures are written to debug output. Without readable scans the mask
                    // goes back to waiting, so nothing old or empty can be sent.
                    Debug.WriteLine(ex.Message);
                    SetMaskStateWait();
                }
            }
            
        }

        #endregion

        #region Form1_Load
        /// <summary>
        /// Subscribes to port changes first, then loads languages, configuration, saved credentials
        /// and the last language, and finally sets the mask from whether a device is already
        /// connected.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            SerialPortService.PortsChanged += SerialPortService_PortsChanged;
            try
            {
                LoadLanguages();

                ConnectionConfiguration = ConnectionConfiguration.Load();

                tb_User.Text = ConnectionConfiguration.User;

                try
                {
                    // A stored password that cannot be decrypted leaves the field empty instead of
                    // stopping the start-up.
                    tb_Password.Text = Encryption.DecryptString(ConnectionConfiguration.Password);
                }
                catch
                {
                    tb_Password.Text = "";
                }

                if (String.IsNullOrEmpty(llbl_Webshop.Text))
                    llbl_Webshop.Text = ConnectionConfiguration.ConnectionUri.ToString();

                // With no saved language, the default language from the constructor stays active.
                // A saved culture with no matching .lang file also falls back to the default.
                if (!String.IsNullOrEmpty(ConnectionConfiguration.LastLanguage))
                {
                    CultureInfo ci = CultureInfo.GetCultureInfo(ConnectionConfiguration.LastLanguage);
                    if (Languages.FirstOrDefault(x => x.Culture == ci) != null)
                        CurrentLanguage = Languages.First(x => x.Culture == ci);
                    else
                        CurrentLanguage = Language.CreateDefaultLanguage();
                }

                if (DeviceConnector.DeviceConnected)
                {
                    SetMaskStateConnected();
                }
                else
                {
                    SetMaskStateWait();
                }
            }
            catch (InvalidConfigFileException ex)
            {
                // The exception's message is used as a key into the language texts; after showing
                // it, the form closes and the application exits.
                MessageBox.Show(CurrentLanguage.GetControlText(ex.Message), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                Application.Exit();
            }
        }
        #endregion

        #region LanguageItemClick
        /// <summary>
        /// The CurrentLanguage setter relabels the UI. The choice is then written to the
        /// configuration file so it is restored on the next start.
        /// </summary>
        private void LanguageItemClick(object sender, EventArgs e)
        {
            Language _selectedLanguage = null;
            if ((_selectedLanguage = (sender as ToolStripItem).Tag as Language) != null)
            {
                CurrentLanguage = _selectedLanguage;
                ConnectionConfiguration.LastLanguage = _selectedLanguage.Culture.Name;
                ConnectionConfiguration.Save();
            }
        }
        #endregion

        #region mi_Info_Click
        private void mi_Info_Click(object sender, EventArgs e)
        {
            Information _Information = new Information();
            _Information.ShowDialog();
        }
        #endregion

        #region Ereignisse
        /// <summary>
        /// An insertion only connects if DeviceConnector actually reports a device. Any other event
        /// type puts the mask back to waiting and clears the grid.
        /// </summary>
        private void SerialPortService_PortsChanged(object sender, PortsChangedArgs e)
        {
            if (e.EventType == EventType.Insertion)
            {
                if (DeviceConnector.DeviceConnected)
                {
                    SetMaskStateConnected();
                }
            }
            else
            {
                SetMaskStateWait();
            }
        }
        #endregion

        #region Form1_FormClosing
        /// <summary>
        /// Detaches the handler and lets SerialPortService release its resources before the form
        /// goes away.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            SerialPortService.PortsChanged -= SerialPortService_PortsChanged;
            SerialPortService.CleanUp();
        }
        #endregion

        #region mi_End_Click
        private void mi_End_Click(object sender, EventArgs e)
        {
            this.Close();
            Application.Exit();
        }
        #endregion

        #region ClearDataGridView
        /// <summary>
        /// Empties the bound table but keeps it bound, so later language changes still find a
        /// DataTable to work on, with no rows.
        /// </summary>
        private void ClearDataGridView()
        {
            if (dg_Data.InvokeRequired)
            {
                dg_Data.Invoke(new Action(() => ClearDataGridView()));
            }
            else
                if (dg_Data.DataSource != null)
                    ((DataTable)dg_Data.DataSource).Rows.Clear();
        }
        #endregion

        #region btn_Send_Click
        /// <summary>
        /// Send is only enabled in the connected state, where ShowBarcodeData builds _TransferData.
        /// Empty credentials, or returns without a configured signature, stop the send and mark it
        /// as failed.
        /// </summary>
        private void btn_Send_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tb_User.Text)
                || string.IsNullOrEmpty(tb_Password.Text))
            {
                MessageBox.Show(CurrentLanguage.GetControlText("mb_UserOrPasswordEmpty"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CurrentMaskState = TransferStatus.Fail;
            }
            else if (_TransferData.barcodes_returns.Count > 0 
                && string.IsNullOrEmpty(ConnectionConfiguration.Signature))
            {
                MessageBox.Show(CurrentLanguage.GetControlText("mb_NoReturnsWithoutSignature"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CurrentMaskState = TransferStatus.Fail;
            }
            else
            {
                // The fields are copied again because the user may have edited them after the scan
                // data was read.
                _TransferData.login.email = tb_User.Text;
                _TransferData.login.password = tb_Password.Text;

                if (string.IsNullOrEmpty(_TransferData.customer_info.customer_no))
                    _TransferData.customer_info.customer_no = "";

                CurrentMaskState = TransferStatus.Transfering;

                using (ShopConnector _Connector = new ShopConnector(new Uri(ConnectionConfiguration.UriString), _TransferData))
                {
                    try
                    {
                        // A response without success is turned into an exception, so one handler
                        // reports both kinds of failure with the shop URI and the reason.
                        ShopResponse _ShopResponse = _Connector.Send(false);
                        if (!_ShopResponse.Success)
                        {
                            throw new Exception(_ShopResponse.Message as string);
                        }
                    }
                    catch (Exception ex)
                    {
                        string s_Message = string.Format(CurrentLanguage.GetControlText("mb_ShopConnectionFailed"), ConnectionConfiguration.UriString, ex.Message);
                        MessageBox.Show(s_Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        CurrentMaskState = TransferStatus.Fail;
                        // Returning here keeps the scans in the grid and on the device, so the
                        // user can correct the login and send again.
                        return;
                    }

                    // Only credentials that worked are saved. If encryption fails, an encrypted
                    // empty string is stored instead.
                    ConnectionConfiguration.User = tb_User.Text;
                    try
                    {
                        ConnectionConfiguration.Password = Encryption.EncryptString(tb_Password.Text);
                    }
                    catch
                    {
                        ConnectionConfiguration.Password = Encryption.EncryptString("");
                    }
                    
                    ConnectionConfiguration.Save();

                    // The device is erased only after a confirmed send.
                    _TransferData = null;
                    DeviceConnector.EraseData();
                    SetMaskStateWait();
                }
                // The connector is disposed before this line. This status replaces the waiting
                // text set just above, while the buttons stay disabled and the grid stays empty.
                CurrentMaskState = TransferStatus.Success;
            }
        }
        #endregion

        #region btn_Cancel_Click
        /// <summary>
        /// Discards the scans only after the user answers Yes; any other answer leaves data, device
        /// and mask unchanged.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(CurrentLanguage.GetControlText("mb_Cancel"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                _TransferData = null;
                DeviceConnector.EraseData();
                SetMaskStateWait();
            }
            else
            { 
                //do nothing
            }
        }
        #endregion

        #region SetMaskStateConnected
        /// <summary>
        /// Order matters: buttons are enabled before the data is read, so if ShowBarcodeData fails
        /// it can switch back to waiting and disable them again.
        /// </summary>
        private void SetMaskStateConnected()
        {
            CurrentMaskState = TransferStatus.Connected;
            EnableSend(true);
            ShowBarcodeData();
        }
        #endregion
        
        #region SetMaskStateWait
        /// <summary>
        /// Used after sends, cancels, device removal and read errors, so the mask never shows stale
        /// scan rows with active buttons.
        /// </summary>
        private void SetMaskStateWait()
        {
            CurrentMaskState = TransferStatus.Wait;
            EnableSend(false);
            ClearDataGridView();
        }
        #endregion

        #region llbl_Webshop_LinkClicked
        private void llbl_Webshop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the shop's customer login page by appending a fixed path to the configured
            // connection URI.
            string s_Url = ConnectionConfiguration.ConnectionUri.ToString()+"/customer/account/login";
            try
            {
                System.Diagnostics.Process.Start(s_Url);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Mono 6.8 reicht URLs nicht an den Browser weiter (mono/mono#19836), dann direkt an xdg-open.
                System.Diagnostics.Process.Start("xdg-open", s_Url);
            }
        }

        /// <summary>
        /// Ctrl+Shift+Alt+Space toggles ShopConnector's logging. Because KeyPreview is set, the
        /// form receives this even when a text box has focus.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Space | Keys.Shift | Keys.Control | Keys.Alt))
            {
                if (ShopConnector.LoggingEnabled)
                {
                    ShopConnector.LoggingEnabled = false;

                    MessageBox.Show("Logging disabled!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    ShopConnector.LoggingEnabled = true;

                    MessageBox.Show("Logging enabled!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                
            }
        }

        #endregion

        #region btn_del_row_Click
        private void btn_del_row_Click(object sender, EventArgs e)
        {
            // The grid uses full-row selection and does not allow deleting rows directly, so this
            // button is the only way to drop scanned items.
            if (dg_Data.SelectedRows.Count > 0) {    
                 
                foreach(DataGridViewRow row in dg_Data.SelectedRows)
                {
                    // Column 2 holds the item number, which is used to remove the matching barcode
                    // from the data that will be sent.
                    string item_id = dg_Data.Rows[row.Index].Cells[2].Value.ToString();

                    _TransferData.removeBarcode(item_id);
                    // Über die gebundene Zeile löschen: Monos Rows.RemoveAt lässt sie in der DataTable stehen.
                    ((DataRowView)row.DataBoundItem).Delete();
                }
            }
        }
        #endregion
        
        private void dg_Data_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }
    }
}
