/*
 * Lets the user compare the versions reported by a connected device with those read from a chosen
 * firmware file, then sends the file to the device. Browsing, pressing Enter in the path box or
 * clicking the validate button all lead to LoadFile, which clears the file tree and calls
 * ReadValidateFile; that calls ParseFirmware, which reads the file into FirmwareFile and fills
 * treeFile. IsFileValid and the Upgrade button's enabled state follow the result of the last
 * parse. On Upgrade, CreatePartOther and CreatePartMCU turn the parsed FirmwareFile into two byte
 * packages and hand them, with Client, to FormUpdateFirmwareProgress, so both depend on a
 * successful parse first.
 */
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using RENRITIA.JALLAZO;
using Firmware.Upgrade;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using RENRITIA.Utils;
using System;
using System.Drawing;

namespace RENRITIA.Upgrade.GALRELOR
{
    public partial class FormUpdateFirmware : DevExpress.XtraEditors.XtraForm
    {       
        /// <summary>
        /// Has to be assigned by the caller before the form is shown, because the Load handler
        /// dereferences it without a null check.
        /// </summary>
        public CClient Client = null;        
       
        /// <summary>
        /// One instance is reused for every file load; ParseFirmware fills it and the two Create
        /// methods read from it.
        /// </summary>
        CFirmwareFile FirmwareFile = new CFirmwareFile();
        /// <summary>
        /// Gate for btnUpdate_Click; it is set only by ReadValidateFile, so editing the path text
        /// disables the button but does not reset this flag.
        /// </summary>
        bool IsFileValid = false;

        public FormUpdateFirmware()
        {
            InitializeComponent();
        }

        private void FormUpdateFirmware_Load(object sender, EventArgs e)
        {    
            // Clears this Client flag before requesting device info; the versions shown in
            // treeDevice come in through the public UpdateDeviceInfo.
            Client.IsShowDeviceInfoDlg = false;
            Client.CmdSender.SendGetDeviceInfo();
            treeDevice.ExpandAll();
            treeFile.ExpandAll();
        }

        /// <summary>
        /// A cancelled dialog leaves the path and the file tree as they were.
        /// </summary>
        private void editFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();             
            fileDlg.Filter = "Firmware file (*.*)|*.*";
            fileDlg.FilterIndex = 1;          
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                editFile.Text = fileDlg.FileName;              
                LoadFile();
            }
            fileDlg.Dispose();
        }

        private void editFile_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Return triggers a load; other keystrokes reach TextChanged, which clears the
            // file tree and disables Upgrade.
            if (e.KeyCode == Keys.Return)
                LoadFile();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            LoadFile();            
        }      

        private void editFile_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the path invalidates what was parsed, so Upgrade stays off until the
            // file is loaded again.
            btnUpdate.Enabled = false;           
            UpdateVer(treeFile, "", "", "", "", "");  
        }

        private void LoadFile()
        {
            UpdateVer(treeFile, "", "", "", "", "");
            btnUpdate.Enabled = false;
            ReadValidateFile();
        }

        private void ReadValidateFile()
        {
            string sFile = editFile.Text.Trim();
            if (sFile.Length == 0)
            {
                CMsgBox.MsgBoxErr("Please select firmware file!");
                return;
            }
            if (!File.Exists(sFile))
            {
                CMsgBox.MsgBoxErr("File not exist!");
                return;
            }

            // A parse that fails partway can leave FirmwareFile partly filled, which is why the
            // enabled state of Upgrade follows this result.
            IsFileValid = ParseFirmware(sFile);
            btnUpdate.Enabled = IsFileValid;
            if (!IsFileValid)
            {
                CMsgBox.MsgBoxErr("Invalid firmware file!");                
                                
            }
            else if (!treeFile.Visible)
            {
                // Runs only the first time a file parses, when treeFile is still hidden: the group
                // grows to 169, both buttons move to y 342 and the form to height 417 to make room
                // for the docked tree.
                groupFile.Height = 169;
                btnUpdate.Location = new Point(btnUpdate.Location.X, 342);
                btnCancel.Location = new Point(btnCancel.Location.X, 342);
                
                treeFile.Dock = DockStyle.Bottom;
                treeFile.Visible = true;
                this.Height = 417;               
                
            }
        }

        /// <summary>
        /// Node 0 is the overall firmware. verAEC goes to child 0, verDSP to child 1, verFPGA to
        /// child 2 and verMCU to child 3. An empty verFirmware clears every row instead.
        /// </summary>
        private void UpdateVer(TreeList tree, string verFirmware, string verAEC, string verDSP, string verFPGA, string verMCU)
        {
            // An empty verFirmware shows the text No firmware on the top row; each of the four
            // child rows is blanked, whatever the other arguments hold.
            if (string.IsNullOrEmpty(verFirmware))
            {
                tree.Nodes[0].SetValue(fileVerColumn, "No firmware");
                tree.Nodes[0].Nodes[0].SetValue(fileVerColumn, "");
                tree.Nodes[0].Nodes[1].SetValue(fileVerColumn, "");
                tree.Nodes[0].Nodes[2].SetValue(fileVerColumn, "");
                tree.Nodes[0].Nodes[3].SetValue(fileVerColumn, "");
            }
            else
            {
                // Each cell is written only when its current value differs, so a repeated report
                // with the same versions changes nothing.
                if ((string)tree.Nodes[0].GetValue(fileVerColumn) != verFirmware)
                    tree.Nodes[0].SetValue(fileVerColumn, verFirmware);           
                if ((string)tree.Nodes[0].Nodes[0].GetValue(fileVerColumn) != verAEC)
                    tree.Nodes[0].Nodes[0].SetValue(fileVerColumn, verAEC);
                if ((string)tree.Nodes[0].Nodes[1].GetValue(fileVerColumn) != verDSP)
                    tree.Nodes[0].Nodes[1].SetValue(fileVerColumn, verDSP);
                if ((string)tree.Nodes[0].Nodes[2].GetValue(fileVerColumn) != verFPGA)
                    tree.Nodes[0].Nodes[2].SetValue(fileVerColumn, verFPGA);
                if ((string)tree.Nodes[0].Nodes[3].GetValue(fileVerColumn) != verMCU)
                    tree.Nodes[0].Nodes[3].SetValue(fileVerColumn, verMCU);
            }  
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (!IsFileValid)
                return;

            // Checked here rather than at load time, so a connection that closes while the dialog
            // is open is caught before any packages are built.
            if (Client == null || Client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device not found!");
                return;
            }

            DialogResult res = XtraMessageBox.Show(this, "Do you really want to upgrade firmware?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.No)
                return;

            try
            {
                FormUpdateFirmwareProgress frm = new FormUpdateFirmwareProgress();
                frm.Client = Client;
                frm.DataPartOther = CreatePartOther();
                frm.DataPartMCU = CreatePartMCU();       
                frm.ShowDialog();
                frm.Dispose();

                // The dialog closes only when the progress form ends with OK; any other result
                // leaves it open so the user can retry.
                if (frm.DialogResult == DialogResult.OK)
                {
                    this.Close();
                }
            }
            catch (Exception)
            {
                // Also catches exceptions from CreatePartOther and CreatePartMCU, for example a
                // write that runs past the fixed-size buffer.
                CMsgBox.MsgBoxErr("Error upgrading firmware.");
            }
        }

        public void UpdateDeviceInfo(string deviceID, string verFirmware, string verAEC, string verDSP, string verFPGA, string verMCU)
        {
            // Reports for any other device ID are ignored, so the tree shows only the connected
            // device.
            if (Client.DeviceID != deviceID)
                return;
            DisplayDeviceID(deviceID);
            // The argument order here is AEC then DSP, which matches UpdateVer's parameter
            // order.
            UpdateVer(treeDevice, verFirmware, verAEC, verDSP, verFPGA, verMCU);
        }

        public void DisplayDeviceID(string deviceID)
        {
            groupDevice.Text = "Device ID:   " + deviceID;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
      

        public bool ParseFirmware(string sFirmwareFile)
        {
            try
            {
                // Reads little-endian 32-bit fields; any failure while reading, or an
                // ImageInfoList with fewer than four entries, ends in the catch and returns false.
                BinaryReader br = new BinaryReader(File.Open(sFirmwareFile, FileMode.Open));
                Node.CReadArgs r = new Node.CReadArgs(br, Node.lbeRWType.bit32_little, null);                
                FirmwareFile.Read(br, r);                
                br.Close();

                string ver_main = Util.VersionBytesToStr(FirmwareFile.FirmwareVersion);
                string ver_aec = Util.VersionBytesToStr(FirmwareFile.ImageInfoList[0].ImageVersion);
                string ver_dsp = Util.VersionBytesToStr(FirmwareFile.ImageInfoList[1].ImageVersion);
                string ver_fpga = Util.VersionBytesToStr(FirmwareFile.ImageInfoList[2].ImageVersion);
                string ver_mcu = Util.VersionBytesToStr(FirmwareFile.ImageInfoList[3].ImageVersion);              

                UpdateVer(treeFile, ver_main, ver_aec, ver_dsp, ver_fpga, ver_mcu);          
                return true;
            }
            catch (Exception)
            {
                
            }

            return false;
        }      

        public byte[] CreatePartOther()
        {          
            int len_aec = FirmwareFile.ImageInfoList[0].ImageLength;
            int len_dsp = FirmwareFile.ImageInfoList[1].ImageLength;
            int len_fpga = FirmwareFile.ImageInfoList[2].ImageLength;          
          
            // Each image length is rounded up to an even number: 1001 becomes 1002, while 1000
            // stays 1000.
            int part_aec_len = len_aec + len_aec %2;
            int part_dsp_len = len_dsp + len_dsp % 2;
            int part_fpga_len = len_fpga + len_fpga % 2;

            // Example: AEC 1001, DSP 2000 and FPGA 300 bytes give 640 + 1002 + 2000 + 300 = 3942.
            int part_len = 640 + part_aec_len + part_dsp_len + part_fpga_len;

            // The MemoryStream wraps this array and cannot grow, so any write past its end throws.
            byte[] buf = new byte[part_len + 1];       
            
            MemoryStream ms = new MemoryStream(buf);
            BinaryWriter wt = new BinaryWriter(ms);
            Node.CWriteArgs w = new Node.CWriteArgs(wt, Node.lbeRWType.bit32_little);

            // Layout: byte 0 is the part tag, bytes 1 to 4 hold part_len, bytes 5 to 8 are left
            // for the CRC, and the header fields start at byte 9.
            wt.Write((byte)0x01);
            wt.Write(part_len);
            wt.BaseStream.Position = 9;
            wt.Write(FirmwareFile.DeviceType);
            wt.Write(FirmwareFile.FirmwareVersion);
            FirmwareFile.FirmwareDescription.Write(wt, w);
            wt.Write(FirmwareFile.FirmwareReleaseTime);

            // Writes the info blocks of all four images, MCU included, though only the first three
            // images' data follow in this part.
            for (int i = 0; i < 4; i++)
            {
                WriteImageInfo(FirmwareFile.ImageInfoList[i], wt, w);
            }

            // With part_aec_len 1002 and part_dsp_len 2000, offset_dsp is 12 + 1002 - 4 = 1010 and
            // offset_fpga is 1010 + 2000 - 4 = 3006.
            int offset_aec = 12;
            int offset_dsp = offset_aec + part_aec_len - 4;
            int offset_fpga = offset_dsp + part_dsp_len - 4;           
            wt.Write(offset_aec);
            wt.Write(offset_dsp);
            wt.Write(offset_fpga);
           
            wt.Write(FirmwareFile.ImageInfoList[0].ImageData);
            // Skipping a byte leaves a zero pad, since the freshly allocated buffer is
            // zero-filled, and matches the even length used in part_len.
            if (len_aec%2 == 1)
                wt.BaseStream.Position++;

            wt.Write(FirmwareFile.ImageInfoList[1].ImageData);
            if (len_dsp % 2 == 1)
                wt.BaseStream.Position++;

            wt.Write(FirmwareFile.ImageInfoList[2].ImageData);
          
            // The CRC is written last because it covers the data written above: part_len - 9 bytes
            // starting at byte 9, so it stops before the last byte of buf.
            wt.BaseStream.Position = 5;
            uint crc = CRC.CRC32Mcu(buf, 9, part_len - 9);
            wt.Write(crc);

            wt.Flush();
            // Closing the writer also closes the stream, but buf remains a plain array and is
            // returned intact.
            wt.Close();
            ms.Dispose();            
            return buf;            
        }

        public byte[] CreatePartMCU()
        {
            int len_mcu = FirmwareFile.ImageInfoList[3].ImageLength;
            // Example: 501 bytes round to 502, so part_len is 510 and buf is 511 bytes; 9 header
            // bytes plus 501 data bytes are written, leaving the rest zero.
            if (len_mcu % 2 == 1)
                len_mcu++;

            int part_len = 8 + len_mcu;
            byte[] buf = new byte[part_len + 1];

            MemoryStream ms = new MemoryStream(buf);
            BinaryWriter wt = new BinaryWriter(ms);
            Node.CWriteArgs w = new Node.CWriteArgs(wt, Node.lbeRWType.bit32_little);

            wt.Write((byte)0x02);
            wt.Write(part_len);

            // Unlike CreatePartOther, the CRC here covers only the MCU image data as stored,
            // without the pad byte.
            uint crc32 = CRC.CRC32Mcu(FirmwareFile.ImageInfoList[3].ImageData);
            wt.Write(crc32);
            wt.Write(FirmwareFile.ImageInfoList[3].ImageData);
            wt.Flush();
            wt.Close();
            ms.Dispose();
            return buf;
        }

        /// <summary>
        /// The write order sets the layout of each info block; each field's width depends on its
        /// declared type.
        /// </summary>
        private void WriteImageInfo(CImageInfo imageInfo, BinaryWriter wt, Node.CWriteArgs e)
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
        /// Reads four ASCII characters and parses the first and last pair as numbers, so 0102 at
        /// the offset gives 1.2; any parse or range error returns an empty string.
        /// </summary>
        private string ToVersion(byte[] buf, int offset)
        {
            try
            {
            string ver = System.Text.Encoding.ASCII.GetString(buf, offset, 4);            
                return int.Parse(ver.Substring(0, 2)).ToString() + "." + int.Parse(ver.Substring(2, 2)).ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
