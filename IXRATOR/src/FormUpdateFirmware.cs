/*
 * Shows the connected device's component versions next to those of a chosen firmware file, and
 * hands the file to an upgrade progress dialog as two byte packets. Loading the form asks the
 * client for device info, and the device tree is filled only when UpdateDeviceInfo is called.
 * Picking a file, pressing Enter in the path box or clicking Validate runs LoadFile, then
 * ReadValidateFile, then ParseFirmware, which fills the shared FirmwareFile and the file tree.
 * Upgrade is enabled only after a successful parse, and any edit to the path disables it again.
 * btnUpdate_Click then builds both packets from that same FirmwareFile.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data;
using System.IO;

using RENRITIA.Utils;
using Node;
using Firmware.Upgrade;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace IXRATOR
{
    /// <summary>
    /// Dialog to upgrade the device firmware.
    /// </summary>
    public partial class FormUpdateFirmware : XtraForm
    {
        /// <summary>
        /// Must be assigned before the form is shown, because the Load handler and UpdateDeviceInfo
        /// use it with no null check.
        /// </summary>
        public CClient      Client;

        /// <summary>
        /// Holds the last parsed file. CreatePartOther and CreatePartMCU read from it, so they rely
        /// on ParseFirmware having succeeded.
        /// </summary>
        private CFirmwareFile FirmwareFile = new CFirmwareFile();

        /// <summary>
        /// Set only by ReadValidateFile. btnUpdate_Click checks it as a second guard beside the
        /// button's Enabled state.
        /// </summary>
        bool IsFileValid = false;

        // ====================================================================
        // Constructor
        // ====================================================================

        public FormUpdateFirmware()
        {
            InitializeComponent();
        }

        // ====================================================================
        // Methods
        // ====================================================================

        ////////////////////////////////////////////////////////////////////////
        // Private methods
        ////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Get device info.
        /// </summary>
        void FormUpdateFirmware_Load(object sender, EventArgs e)
        {
            Client.IsShowDeviceInfoDlg = false;
            // No versions are read here. The device tree stays empty until UpdateDeviceInfo
            // supplies them.
            Client.CmdProcessor.SendGetDeviceInfo();

            // The device tree hides expand buttons and both trees block double-click expansion, so
            // this is what makes the four component rows visible.
            this.treeDevice.ExpandAll();
            this.treeFile.ExpandAll();
        }
        
        private void editFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Filter = "Firmware file (*.*)|*.*";
            dlgOpen.FilterIndex = 1;
            // Cancelling leaves the path and the file tree unchanged.
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                // Setting Text raises TextChanged, which clears the file tree and disables Upgrade
                // before LoadFile parses the new path.
                this.editFile.Text = dlgOpen.FileName;

                LoadFile();
            }
            dlgOpen.Dispose();
        }

        private void editFile_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                LoadFile();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            LoadFile();
        }

        private void editFile_TextChanged(object sender, EventArgs e)
        {
            // Any edit invalidates the earlier parse, so the user must validate again before
            // upgrading.
            this.btnUpdate.Enabled = false;

            UpdateVer(this.treeFile, "", "", "", "", "");
        }

        private void LoadFile()
        {
            // Clearing first means a failed parse leaves the tree showing "No firmware" instead of
            // the previous file's versions.
            UpdateVer(this.treeFile, "", "", "", "", "");

            this.btnUpdate.Enabled = false;

            ReadValidateFile();
        }

        private void ReadValidateFile()
        {
            string fileUpdate = this.editFile.Text.Trim();
            if (fileUpdate.Length == 0)
            {
                CMsgBox.MsgBoxErr("Please select firmware file!");
            }
            else if (!File.Exists(fileUpdate))
            {
                CMsgBox.MsgBoxErr("File not exist!");
            }
            else
            {
                IsFileValid = ParseFirmware(fileUpdate);
                this.btnUpdate.Enabled = IsFileValid;
                if (!IsFileValid)
                {
                    CMsgBox.MsgBoxErr("Invalid firmware file!");
                }
                else if (!this.treeFile.Visible)
                {
                    // Runs only on the first successful parse, since treeFile is visible
                    // afterwards. The file group grows from 56 to 169, the buttons move from y 227
                    // to 342 and the form height becomes 417 to make room for the tree.
                    this.groupFile.Height = 169;
                    this.btnUpdate.Location = new System.Drawing.Point(this.btnUpdate.Location.X, 342);
                    this.btnCancel.Location = new System.Drawing.Point(this.btnCancel.Location.X, 342);
                    this.treeFile.Dock = DockStyle.Bottom;
                    this.treeFile.Visible = true;
                    this.Height = 417;
                }
            }
        }

        /// <summary>
        /// An empty verFirmware resets the top row to "No firmware" and blanks the four child rows.
        /// Otherwise each row in the second column is written only when its text differs. Child
        /// rows 0 to 3 are AEC-DSP, PP-DSP, FPGA and MCU, matching the nodes added in
        /// InitializeComponent.
        /// </summary>
        private void UpdateVer(DevExpress.XtraTreeList.TreeList tree, string verFirmware, string verAEC, string verDSP, string verFPGA, string verMCU)
        {
            if (string.IsNullOrEmpty(verFirmware))
            {
                tree.Nodes[0].SetValue(this.fileVerColumn, "No firmware");
                tree.Nodes[0].Nodes[0].SetValue(this.fileVerColumn, "");
                tree.Nodes[0].Nodes[1].SetValue(this.fileVerColumn, "");
                tree.Nodes[0].Nodes[2].SetValue(this.fileVerColumn, "");
                tree.Nodes[0].Nodes[3].SetValue(this.fileVerColumn, "");
            }
            else
            {
                if ((string)tree.Nodes[0].GetValue(this.fileVerColumn) != verFirmware)
                    tree.Nodes[0].SetValue(this.fileVerColumn, verFirmware);
                if ((string)tree.Nodes[0].Nodes[0].GetValue(this.fileVerColumn) != verAEC)
                    tree.Nodes[0].Nodes[0].SetValue(this.fileVerColumn, verAEC);
                if ((string)tree.Nodes[0].Nodes[1].GetValue(this.fileVerColumn) != verDSP)
                    tree.Nodes[0].Nodes[1].SetValue(this.fileVerColumn, verDSP);
                if ((string)tree.Nodes[0].Nodes[2].GetValue(this.fileVerColumn) != verFPGA)
                    tree.Nodes[0].Nodes[2].SetValue(this.fileVerColumn, verFPGA);
                if ((string)tree.Nodes[0].Nodes[3].GetValue(this.fileVerColumn) != verMCU)
                    tree.Nodes[0].Nodes[3].SetValue(this.fileVerColumn, verMCU);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (!IsFileValid)
                return;

            // Checked at click time rather than at load, because the connection can close while
            // the dialog is open.
            if (Client == null ||
                Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device not found!");
                return;
            }

            DialogResult ret = XtraMessageBox.Show(this, "Do you really want to upgrade firmware?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ret == DialogResult.No)
                return;

            try
            {
                FormUpdateFirmwareProgress dlg = new FormUpdateFirmwareProgress();
                dlg.Client = Client;
                // Both packets are built before the progress dialog appears, so an exception while
                // building them lands in the catch below and no dialog is shown.
                dlg.DataPartOther = CreatePartOther();
                dlg.DataPartMCU = CreatePartMCU();
                dlg.ShowDialog();
                dlg.Dispose();
                if (dlg.DialogResult == DialogResult.OK)
                {
                    // This dialog closes only when the progress dialog reports OK. Any other
                    // result leaves it open for another try.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr("Error upgrading firmware.");
            }
        }

        /// <summary>
        /// Info for any device other than the client's current DeviceID is ignored, so the form
        /// never shows another device's versions.
        /// </summary>
        public void UpdateDeviceInfo(string deviceID, string verFirmware, string verAEC, string verDSP, string verFPGA, string verMCU)
        {
            // Check for dirty
            if (Client.DeviceID != deviceID)
                return;

            DisplayDeviceID(deviceID);
            UpdateVer(this.treeDevice, verFirmware, verAEC, verDSP, verFPGA, verMCU);
        }

        public void DisplayDeviceID(string deviceID)
        {
            this.groupDevice.Text = "Device ID:   " + deviceID;
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Firmware

        /// <summary>
        /// Expects at least four image entries in the order AEC, DSP, FPGA, MCU. Any exception,
        /// such as an unreadable file or too few entries, returns false and leaves the file tree as
        /// it was.
        /// </summary>
        public bool ParseFirmware(string sFirmwareFile)
        {
            try
            {
                BinaryReader rw = new BinaryReader(File.Open(sFirmwareFile, FileMode.Open));
                CReadArgs read = new CReadArgs(rw, lbeRWType.lbeRWType_Device, null);
                FirmwareFile.Read(rw, read);
                rw.Close();

                string verFirmware = Util.VersionBytesToStr(FirmwareFile.FirmwareVersion);
                string verAEC = Util.VersionBytesToStr(FirmwareFile.ImageInfoList[0].ImageVersion);
                string verDSP = Util.VersionBytesToStr(FirmwareFile.ImageInfoList[1].ImageVersion);
                string verFPGA = Util.VersionBytesToStr(FirmwareFile.ImageInfoList[2].ImageVersion);
                string verMCU = Util.VersionBytesToStr(FirmwareFile.ImageInfoList[3].ImageVersion);

                UpdateVer(this.treeFile, verFirmware, verAEC, verDSP, verFPGA, verMCU);

                return true;
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Packet layout: a tag byte of 1, a four-byte length at offset 1, a four-byte CRC at
        /// offset 5, then the header from offset 9, followed by the first three images, each padded
        /// to an even length. Example: image lengths 1001, 2000 and 3 pad to 1002, 2000 and 4, so
        /// length = 640 + 3006 = 3646 and the buffer holds 3647 bytes. The offsets written are then
        /// 12, 1010 and 3006.
        /// </summary>
        public byte[] CreatePartOther()
        {
            int lenAEC = FirmwareFile.ImageInfoList[0].ImageLength;
            int lenDSP = FirmwareFile.ImageInfoList[1].ImageLength;
            int lenFPGA = FirmwareFile.ImageInfoList[2].ImageLength;

            int newLenAEC = lenAEC + (lenAEC % 2);
            int newLenDSP = lenDSP + (lenDSP % 2);
            int newLenFPGA = lenFPGA + (lenFPGA % 2);

            int length = 640 + newLenAEC + newLenDSP + newLenFPGA;
            // The extra byte accounts for the tag byte, which comes before the span that length
            // counts.
            byte[] buf = new byte[length + 1];

            MemoryStream mem = new MemoryStream(buf);
            BinaryWriter wt = new BinaryWriter(mem);
            CWriteArgs write = new CWriteArgs(wt, lbeRWType.lbeRWType_Device);
            wt.Write((byte)1);

            wt.Write(length);
            // Bytes 5 to 8 are skipped and stay zero until the CRC is written at the end.
            wt.BaseStream.Position = 9;

            wt.Write(FirmwareFile.DeviceType);
            wt.Write(FirmwareFile.FirmwareVersion);
            FirmwareFile.FirmwareDescription.Write(wt, write);
            wt.Write(FirmwareFile.FirmwareReleaseTime);
            // All four image records go into the header, including the MCU one, even though the
            // MCU data travels in the other packet.
            for (int i = 0; i < 4; i++)
            {
                WriteImageInfo(FirmwareFile.ImageInfoList[i], wt, write);
            }

            int posAEC = 12;
            int posDSP = posAEC + newLenAEC - 4;
            int posFPGA = posDSP + newLenDSP - 4;
            wt.Write(posAEC);
            wt.Write(posDSP);
            wt.Write(posFPGA);

            wt.Write(FirmwareFile.ImageInfoList[0].ImageData);
            // Skipping one byte after an odd-length image leaves a zero pad byte from the array
            // initialisation, so the next image starts where newLenAEC predicts.
            if (lenAEC % 2 == 1)
                wt.BaseStream.Position++;
            wt.Write(FirmwareFile.ImageInfoList[1].ImageData);
            if (lenDSP % 2 == 1)
                wt.BaseStream.Position++;
            wt.Write(FirmwareFile.ImageInfoList[2].ImageData);

            // The CRC has to be computed after everything else is written, because it covers the
            // data from offset 9 onward. It is stored in the slot reserved at offset 5.
            wt.BaseStream.Position = 5;
            uint check = CRC.CRC32Mcu(buf, 9, length - 9);
            wt.Write(check);

            wt.Flush();
            wt.Close();
            mem.Dispose();

            return buf;
        }

        /// <summary>
        /// Same framing as CreatePartOther, but with tag 2 and no header. The CRC covers the
        /// unpadded image data. Example: an image of 4097 bytes pads to 4098, newLength is 4106 and
        /// the buffer holds 4107 bytes. Only 4106 bytes are written, so the trailing bytes stay
        /// zero.
        /// </summary>
        public byte[] CreatePartMCU()
        {
            int length = FirmwareFile.ImageInfoList[3].ImageLength;
            if (length % 2 == 1) length++;
            int newLength = 8 + length;
            byte[] buf = new byte[newLength + 1];

            MemoryStream mem = new MemoryStream(buf);
            BinaryWriter wt = new BinaryWriter(mem);
            CWriteArgs write = new CWriteArgs(wt, lbeRWType.lbeRWType_Device);
            wt.Write((byte)2);

            wt.Write(newLength);
            uint check = CRC.CRC32Mcu(FirmwareFile.ImageInfoList[3].ImageData);
            wt.Write(check);
            wt.Write(FirmwareFile.ImageInfoList[3].ImageData);

            wt.Flush();
            wt.Close();
            mem.Dispose();

            return buf;
        }

        /// <summary>
        /// The write order here sets the record layout inside the CreatePartOther header, so
        /// reordering these calls changes every later offset.
        /// </summary>
        private void WriteImageInfo(CImageInfo imageInfo, BinaryWriter wt, CWriteArgs e)
        {
            wt.Write(imageInfo.ImageLength);
            wt.Write(imageInfo.ImageCheckCode);
            wt.Write(imageInfo.DeviceType);
            wt.Write(imageInfo.ImageType);
            wt.Write(imageInfo.ImageVersion);
            imageInfo.ImageDescription.Write(wt, e);
            wt.Write(imageInfo.ImageReleaseTime);
            wt.Write(imageInfo.Reserved);
        }


        /// <summary>
        /// Reads four ASCII digits at offset and joins the two pairs as numbers, so "0203" becomes
        /// "2.3". Non-digit text or a buffer that is too short returns an empty string.
        /// </summary>
        private string ToVersion(byte[] buf, int offset)
        {
            try
            {
                string str = Encoding.ASCII.GetString(buf, offset, 4);
                return int.Parse(str.Substring(0, 2)).ToString() + "." + int.Parse(str.Substring(2, 2)).ToString();
            }
            catch (Exception ex)
            {
            }

            return "";
        }
        #endregion Firmware
    }
}
