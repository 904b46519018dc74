/*
 * Dialog that lets the user pick a firmware image for the connected device and start its upgrade.
 * When first shown, it scans a FirmwareFiles folder beside the executable for .bin files and keeps
 * only those whose header device type equals the client's. It binds that list to the file tree,
 * and the user can add more files by hand. Client must be assigned before the form is shown.
 * Upgrade re-reads the chosen file in full, checks its size and CRC, asks for confirmation, splits
 * the payload into indexed parts and hands them to a progress dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using RENRITIA.Utils;
using System.Text;
using DevExpress.XtraEditors;

namespace RENRITIA.Upgrade.JALLAZO
{
    public class FormUpdateFirmware : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be set before the form is shown: the Shown handler sends a device-info request
        /// through it, and AddFile reads its server's device type to filter files.
        /// </summary>
        public CClient Client;


        /// <summary>
        /// One candidate firmware image. ReadBasicInfo fills only the header fields needed for
        /// listing; LoadFirmwareFile later fills Description and Content and sets Valid after a
        /// full size and CRC check.
        /// </summary>
        class FirmwareFileInfo
        {
            public string FileName { get; set; }
            public string Path { get; set; }
            public string Directory { get; set; }

            /// <summary>
            /// Becomes true only when ParseFirmwareFileContent passes both the size and CRC checks.
            /// </summary>
            public bool Valid;

            public int DeviceType;
            public string Version { get; set; }
            public string Description;

            /// <summary>
            /// Payload after the 144-byte header. This is what gets split into parts and sent to
            /// the device.
            /// </summary>
            public byte[] Content;

            /// <summary>
            /// Returns null for a missing file or a size outside 144 bytes to 100 MB. An empty path
            /// throws before the try block, so that exception reaches the caller rather than the
            /// error box.
            /// </summary>
            public static FirmwareFileInfo ReadBasicInfo(string filePath)
            {
                if (string.IsNullOrEmpty(filePath))
                    throw new Exception("Firmware file name can't be empty.");

                if (!File.Exists(filePath))
                    return null;

                FileStream fs = null;
                try
                {
                    FileInfo info = new FileInfo(filePath);
                    if (info.Length < 144)
                    {
                        return null;//too small
                    }
                    if (info.Length > 100 * 1024 * 1024)
                    {
                        return null;
                    }

                    fs = info.OpenRead();
                    // Only the first 16 bytes are read: enough for the device type at offset 8 and
                    // the version at offset 12. Size and CRC are not checked until
                    // LoadFirmwareFile.
                    byte[] fileData = new byte[16];
                    int readed = fs.Read(fileData, 0, fileData.Length);
                    // A short read is treated as failure rather than retried.
                    if (fileData.Length != readed)
                        return null;

                    FirmwareFileInfo fileInfo = ParseBasicInfo(fileData);
                    if (fileInfo != null)
                    {
                        fileInfo.Path = filePath;
                        fileInfo.FileName = info.Name;
                        fileInfo.Directory = info.DirectoryName;
                    }
                    return fileInfo;
                }
                catch (Exception ex)
                {
                    // Any I/O error is reported to the user here and turned into a null result, so
                    // callers see it the same as an unusable file.
                    CMsgBox.MsgBoxErr(ex.ToString(), "Error loading firmware file");
                    return null;
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
            }

            private static FirmwareFileInfo ParseBasicInfo(byte[] fileData)
            {

                FirmwareFileInfo info = new FirmwareFileInfo();
                info.DeviceType = BitConverter.ToInt32(fileData, 8);
                info.Version = Util.VersionBytesToStr(fileData, 12);

                return info;
            }

            /// <summary>
            /// Re-reads the whole file from Path at upgrade time, so validation reflects the file
            /// as it is now, not as it was when listed. Fails with false under the same size limits
            /// as ReadBasicInfo.
            /// </summary>
            public bool LoadFirmwareFile()
            {
                if (string.IsNullOrEmpty(Path))
                    throw new Exception("Firmware file name can't be empty.");

                if (!File.Exists(Path))
                    return false;

                FileStream fs = null;
                try
                {
                    FileInfo info = new FileInfo(Path);
                    if (info.Length < 144)
                    {
                        return false;//too small
                    }
                    if (info.Length > 100 * 1024 * 1024)
                    {
                        return false;
                    }

                    fs = info.OpenRead();
                    byte[] fileData = new byte[info.Length];
                    int readed = fs.Read(fileData, 0, fileData.Length);
                    if (fileData.Length != readed)
                        return false;

                    return ParseFirmwareFileContent(fileData);
                }
                catch (Exception ex)
                {
                    CMsgBox.MsgBoxErr(ex.ToString(), "Error loading firmware file");
                    return false;
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
            }
            /// <summary>
            /// Header layout as used here: stored total length at 0, CRC at 4, device type at 8,
            /// version at 12, description text in bytes 16 to 111, payload from 144. For a
            /// 1000-byte file, the CRC covers the 992 bytes from offset 8, and Content gets 856
            /// bytes.
            /// </summary>
            private bool ParseFirmwareFileContent(byte[] fileData)
            {
                int fileSize = BitConverter.ToInt32(fileData, 0);
                // A stored length that disagrees with the actual file length rejects the file
                // before the CRC is computed.
                if (fileData.Length != fileSize)
                    return false;

                uint crc32 = BitConverter.ToUInt32(fileData, 4);
                uint calc = CRC.CRC32Mcu(fileData, 8, fileSize - 8);
                if (calc != crc32)
                    return false;

                DeviceType = BitConverter.ToInt32(fileData, 8);
                Version = Util.VersionBytesToStr(fileData, 12);
                Description = Encoding.UTF8.GetString(fileData, 16, 96);
                Content = new byte[fileSize - 144];
                Array.Copy(fileData, 144, Content, 0, Content.Length);
                Valid = true;

                return Valid;
            }

        }


        /// <summary>
        /// Bound as the file tree's data source. Entries are only appended and never removed, so
        /// list positions stay stable.
        /// </summary>
        List<FirmwareFileInfo> _FirmwareFiles = new List<FirmwareFileInfo>();



        byte[] ImageData;

        private SimpleButton btnUpdate;
        private DevExpress.XtraEditors.GroupControl groupDevice;
        private DevExpress.XtraTreeList.TreeList treeDevice;
        private DevExpress.XtraTreeList.Columns.TreeListColumn deviceColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn deviceVerColumn;
        private DevExpress.XtraEditors.GroupControl groupFile;
        private DevExpress.XtraTreeList.TreeList treeFile;
        private DevExpress.XtraTreeList.Columns.TreeListColumn fileNameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn versionColumn;
        private SimpleButton btnAdd;
        private SimpleButton btnCancel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn directoryhColumn;
        private System.ComponentModel.IContainer components = null;


        public FormUpdateFirmware()
        {
            InitializeComponent();
        }

        private void FormUpdateFirmware_Load(object sender, EventArgs e)
        {

        }


        private void FormUpdateFirmware_Shown(object sender, EventArgs e)
        {
            // The list is filled before it is bound, so the first display already shows the
            // scanned files.
            FillFirmwareFileTree();
            treeFile.DataSource = _FirmwareFiles;

            treeDevice.ExpandAll();
            treeFile.ExpandAll();

            //Query Device Info
            Client.SendGetDeviceInfo();
        }

        private void FillFirmwareFileTree()
        {
            FillCurrentDirectoryFirmwareFiles();
        }

        private void FillCurrentDirectoryFirmwareFiles()
        {
            string location = SafeGetFirmwarePath();
            // Only the top folder is searched. Files that fail the header read or the device-type
            // match are skipped without a message.
            string[] fileNames = Directory.GetFiles(location, "*.bin", SearchOption.TopDirectoryOnly);
            for (int i = 0; i < fileNames.Length; i++)
            {
                string path = fileNames[i];
                AddFile(path);
            }
            treeFile.RefreshDataSource();
        }

        /// <summary>
        /// Folder creation errors are swallowed, and the path is returned either way.
        /// </summary>
        private string SafeGetFirmwarePath()
        {
            // SafePath guarantees a trailing separator, so the folder name is appended straight
            // onto the startup path.
            string loc = SafePath(Application.StartupPath) + "FirmwareFiles";
            try
            {
                if (!Directory.Exists(loc))
                {
                    Directory.CreateDirectory(loc);
                }
            }
            catch (Exception)
            {
            }
            return SafePath(loc);
        }

        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise it appends a separator when
        /// one is missing, for example "C:\App" becomes "C:\App\".
        /// </summary>
        public string SafePath(string sPath)
        {
            if (string.IsNullOrEmpty(sPath))
                return "";
            else if (sPath[sPath.Length - 1] == Path.DirectorySeparatorChar)
                return sPath;
            else
                return sPath + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Returns true for a file already listed too, because AddInfoNoRepeat silently ignores a
        /// path that is already present. Files whose header device type differs from the client's
        /// are rejected.
        /// </summary>
        private bool AddFile(string filePath)
        {
            FirmwareFileInfo info = FirmwareFileInfo.ReadBasicInfo(filePath);
            if (info != null && info.DeviceType == (int)Client.Server.Manager.DeviceType)
            {
                AddInfoNoRepeat(info);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Duplicates are detected by exact, case-sensitive comparison of the full path string.
        /// </summary>
        private void AddInfoNoRepeat(FirmwareFileInfo info)
        {
            bool findIt = false;
            foreach (FirmwareFileInfo item in _FirmwareFiles)
            {
                if (item.Path == info.Path)
                {
                    findIt = true;
                    break;
                }
            }
            if (!findIt)
                _FirmwareFiles.Add(info);
        }

        /// <summary>
        /// Upgrade is enabled only while a file row has focus. The designer starts it disabled.
        /// </summary>
        private void UpdateBtnStatus()
        {
            btnUpdate.Enabled = treeFile.FocusedNode != null;
        }
        #region Event tream
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string filePath = SelectFile();
            if (string.IsNullOrEmpty(filePath))
            {
                CMsgBox.MsgBoxErr("Please select firmware file!");
            }
            else if (!File.Exists(filePath))
            {
                CMsgBox.MsgBoxErr("File not exist!");
            }
            else if (AddFile(filePath))
            {
                treeFile.RefreshDataSource();
                // Focuses the last row, which is where AddInfoNoRepeat appends a new file.
                treeFile.MoveLast();
                UpdateBtnStatus();
            }
            else
            {
                CMsgBox.MsgBoxErr("Invalid firmware file!");
            }
        }

        private string SelectFile()
        {
            string sFile = string.Empty;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "Firmware files (*.bin)|*.bin|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                sFile = openFileDialog1.FileName;

            openFileDialog1.Dispose();
            return sFile;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Checks the connection before any file work, so a disconnected device never triggers
            // reading the file.
            if (Client == null || Client.TcpNotConnected)
            {
                CMsgBox.MsgBoxErr("Device not found!");
                return;
            }
            if (treeFile.FocusedNode == null || treeFile.FocusedNode.Id < 0)
                return;

            // The handler treats the focused node's Id as an index into _FirmwareFiles, matching
            // the order in which the bound list was filled.
            int index = treeFile.FocusedNode.Id;
            FirmwareFileInfo info = _FirmwareFiles[index];
            if (!info.LoadFirmwareFile())
            {
                CMsgBox.MsgBoxErr("Invalid firmware file!");
                return;
            }

            DialogResult ret = DevExpress.XtraEditors.XtraMessageBox.Show(
                this,
                "Do you really want to upgrade firmware?",
                "Confirm",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (ret == DialogResult.No)
                return;

            // Runs only after the full validation and the user's Yes.
            NewMethod(info.Content);
        }

        /// <summary>
        /// Splits the payload and shows the progress dialog modally with those parts. This form
        /// closes only when the progress dialog ends with OK. A null from CreateParts ends quietly,
        /// and any exception is shown as a generic upgrade error.
        /// </summary>
        private void NewMethod(byte[] content)
        {
            try
            {
                byte[][] parts = CreateParts(content);
                if (parts == null)
                    return;
                FormUpdateFirmwareProgress form = new FormUpdateFirmwareProgress();
                form.Client = Client;
                form.DataParts = parts;
                form.ShowDialog();
                form.Dispose();
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    this.Close();
                }
            }
            catch (Exception)
            {
                CMsgBox.MsgBoxErr("Error upgrading firmware.");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Writes to row 0 (version) and row 1 (description), created in that order in
        /// InitializeComponent. Null inputs become empty strings, and a cell is set only when its
        /// text changes.
        /// </summary>
        private void UpdateVersion(DevExpress.XtraTreeList.TreeList tree, string firmwareVer, string firmwareDesc)
        {
            if (firmwareVer == null)
                firmwareVer = "";
            if (firmwareDesc == null)
                firmwareDesc = "";

            if (((string)tree.Nodes[0].GetValue(deviceVerColumn)) != firmwareVer)
                tree.Nodes[0].SetValue(deviceVerColumn, firmwareVer);

            if (((string)tree.Nodes[1].GetValue(deviceVerColumn)) != firmwareDesc)
                tree.Nodes[1].SetValue(deviceVerColumn, firmwareDesc);
        }

        /// <summary>
        /// Ignores info for any serial number other than Client.DeviceSN, so replies about other
        /// devices don't overwrite this display.
        /// </summary>
        public void UpdateDeviceInfo(string deviceSN, string firmwareVer, string firmwareDesc)
        {
            if (Client.DeviceSN != deviceSN)
                return;
            DisplayDeviceSN(deviceSN);
            UpdateVersion(treeDevice, firmwareVer, firmwareDesc);
        }

        public void DisplayDeviceSN(string deviceSN)
        {
            groupDevice.Text = ("Device SN:   " + deviceSN);
        }

        /// <summary>
        /// Every part starts with two bytes: its zero-based index, then the total count. For 10000
        /// bytes with 4000-byte chunks, count is (10000 + 3999) / 4000 = 3. That gives two
        /// 4002-byte parts plus a last part of 2000 + 2 bytes with header bytes 2 and 3.
        /// </summary>
        private byte[][] CreateParts(byte[] data)
        {
            List<byte[]> parts = new List<byte[]>();
            // For JALLAZO the chunk size is larger than any file passing the 100 MB limit, so that
            // model always gets a single part.
            int dataLength = Client.Server.Manager.DeviceType == EnumDeviceType.JALLAZO ? 1000000000 : 4000;
            // Rounds up the division, so a partial final chunk still counts as a part.
            int count = (data.Length + dataLength - 1) / (dataLength);
            // Each part stores its index and the total count in one byte each, so more than 255
            // parts can't be encoded. On this path null is returned and the upgrade is not started.
            if (count > 255)
            {
                CMsgBox.MsgBox("Too many parts:" + count);
                return null;
            }
            //前面的固定长度，最后一个部分长度可变
            for (int i = 0; i < count - 1; i++)
            {
                byte[] buf = new byte[dataLength + 2];
                buf[0] = (byte)(i);
                buf[1] = (byte)(count);
                Array.Copy(data, i * dataLength, buf, 2, dataLength);
                parts.Add(buf);
            }
            {
                // The final part takes whatever remains after the full-size chunks. When the data
                // divides evenly, it is a full chunk.
                int len = data.Length - (count - 1) * dataLength;
                byte[] buf = new byte[len + 2];
                buf[0] = (byte)(count - 1);
                buf[1] = (byte)(count);
                Array.Copy(data, (count - 1) * dataLength, buf, 2, len);
                parts.Add(buf);
            }
            return parts.ToArray();
        }

        private void treeFile_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            UpdateBtnStatus();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides the controls, it creates the two unbound device-tree rows that
        /// UpdateVersion addresses by position, and binds the file tree columns to the FileName,
        /// Version and Directory properties.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUpdateFirmware));
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.groupDevice = new DevExpress.XtraEditors.GroupControl();
            this.treeDevice = new DevExpress.XtraTreeList.TreeList();
            this.deviceColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.deviceVerColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupFile = new DevExpress.XtraEditors.GroupControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.treeFile = new DevExpress.XtraTreeList.TreeList();
            this.fileNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.versionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.directoryhColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupDevice)).BeginInit();
            this.groupDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFile)).BeginInit();
            this.groupFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFile)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new System.Drawing.Point(63, 316);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(93, 31);
            this.btnUpdate.TabIndex = 28;
            this.btnUpdate.Text = "Upgrade";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // groupDevice
            // 
            this.groupDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDevice.Controls.Add(this.treeDevice);
            this.groupDevice.Location = new System.Drawing.Point(12, 12);
            this.groupDevice.Name = "groupDevice";
            this.groupDevice.Size = new System.Drawing.Size(462, 73);
            this.groupDevice.TabIndex = 49;
            this.groupDevice.Text = "Device ID:";
            // 
            // treeDevice
            // 
            this.treeDevice.ActiveFilterEnabled = false;
            this.treeDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeDevice.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.deviceColumn,
            this.deviceVerColumn});
            this.treeDevice.FixedLineWidth = 1;
            this.treeDevice.Location = new System.Drawing.Point(5, 23);
            this.treeDevice.Name = "treeDevice";
            this.treeDevice.BeginUnboundLoad();
            this.treeDevice.AppendNode(new object[] {
            "Firmware Version",
            ""}, -1);
            this.treeDevice.AppendNode(new object[] {
            "Firmware Description",
            null}, -1);
            this.treeDevice.EndUnboundLoad();
            this.treeDevice.OptionsBehavior.AllowCopyToClipboard = false;
            this.treeDevice.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeDevice.OptionsBehavior.AutoChangeParent = false;
            this.treeDevice.OptionsBehavior.AutoSelectAllInEditor = false;
            this.treeDevice.OptionsBehavior.Editable = false;
            this.treeDevice.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeDevice.OptionsLayout.AddNewColumns = false;
            this.treeDevice.OptionsMenu.EnableColumnMenu = false;
            this.treeDevice.OptionsMenu.EnableFooterMenu = false;
            this.treeDevice.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeDevice.OptionsView.EnableAppearanceEvenRow = true;
            this.treeDevice.OptionsView.EnableAppearanceOddRow = true;
            this.treeDevice.OptionsView.ShowButtons = false;
            this.treeDevice.OptionsView.ShowColumns = false;
            this.treeDevice.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeDevice.OptionsView.ShowIndicator = false;
            this.treeDevice.OptionsView.ShowRoot = false;
            this.treeDevice.Size = new System.Drawing.Size(452, 44);
            this.treeDevice.TabIndex = 51;
            // 
            // deviceColumn
            // 
            this.deviceColumn.Caption = "treeListColumn1";
            this.deviceColumn.FieldName = "treeListColumn1";
            this.deviceColumn.MinWidth = 52;
            this.deviceColumn.Name = "deviceColumn";
            this.deviceColumn.Visible = true;
            this.deviceColumn.VisibleIndex = 0;
            // 
            // deviceVerColumn
            // 
            this.deviceVerColumn.Caption = "treeListColumn2";
            this.deviceVerColumn.FieldName = "treeListColumn2";
            this.deviceVerColumn.Name = "deviceVerColumn";
            this.deviceVerColumn.Visible = true;
            this.deviceVerColumn.VisibleIndex = 1;
            // 
            // groupFile
            // 
            this.groupFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupFile.Controls.Add(this.btnAdd);
            this.groupFile.Controls.Add(this.treeFile);
            this.groupFile.Location = new System.Drawing.Point(12, 105);
            this.groupFile.Name = "groupFile";
            this.groupFile.Size = new System.Drawing.Size(462, 193);
            this.groupFile.TabIndex = 50;
            this.groupFile.Text = "Firmware Files";
            // 
            // btnAdd
            // 
            this.btnAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnAdd.Location = new System.Drawing.Point(5, 23);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(139, 24);
            this.btnAdd.TabIndex = 52;
            this.btnAdd.Text = "Select Firmware File...";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // treeFile
            // 
            this.treeFile.ActiveFilterEnabled = false;
            this.treeFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeFile.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.fileNameColumn,
            this.versionColumn,
            this.directoryhColumn});
            this.treeFile.FixedLineWidth = 1;
            this.treeFile.Location = new System.Drawing.Point(5, 53);
            this.treeFile.Name = "treeFile";
            this.treeFile.OptionsBehavior.AllowCopyToClipboard = false;
            this.treeFile.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeFile.OptionsBehavior.AutoChangeParent = false;
            this.treeFile.OptionsBehavior.AutoSelectAllInEditor = false;
            this.treeFile.OptionsBehavior.Editable = false;
            this.treeFile.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeFile.OptionsLayout.AddNewColumns = false;
            this.treeFile.OptionsMenu.EnableColumnMenu = false;
            this.treeFile.OptionsMenu.EnableFooterMenu = false;
            this.treeFile.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeFile.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeFile.OptionsView.ShowRoot = false;
            this.treeFile.Size = new System.Drawing.Size(452, 135);
            this.treeFile.TabIndex = 51;
            this.treeFile.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeFile_FocusedNodeChanged);
            // 
            // fileNameColumn
            // 
            this.fileNameColumn.Caption = "FileName";
            this.fileNameColumn.FieldName = "FileName";
            this.fileNameColumn.MinWidth = 52;
            this.fileNameColumn.Name = "fileNameColumn";
            this.fileNameColumn.Visible = true;
            this.fileNameColumn.VisibleIndex = 0;
            this.fileNameColumn.Width = 200;
            // 
            // versionColumn
            // 
            this.versionColumn.Caption = "Version";
            this.versionColumn.FieldName = "Version";
            this.versionColumn.Name = "versionColumn";
            this.versionColumn.OptionsColumn.FixedWidth = true;
            this.versionColumn.Visible = true;
            this.versionColumn.VisibleIndex = 1;
            this.versionColumn.Width = 70;
            // 
            // directoryhColumn
            // 
            this.directoryhColumn.Caption = "Directory";
            this.directoryhColumn.FieldName = "Directory";
            this.directoryhColumn.Name = "directoryhColumn";
            this.directoryhColumn.Visible = true;
            this.directoryhColumn.VisibleIndex = 2;
            this.directoryhColumn.Width = 200;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnCancel.Location = new System.Drawing.Point(222, 316);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 31);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormUpdateFirmware
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(486, 355);
            this.Controls.Add(this.groupFile);
            this.Controls.Add(this.groupDevice);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormUpdateFirmware";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrade Firmware";
            this.Load += new System.EventHandler(this.FormUpdateFirmware_Load);
            this.Shown += new System.EventHandler(this.FormUpdateFirmware_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.groupDevice)).EndInit();
            this.groupDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFile)).EndInit();
            this.groupFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeFile)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
