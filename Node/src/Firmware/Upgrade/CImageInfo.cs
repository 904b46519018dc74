/*
 * Describes an image: a fixed binary header followed by its payload bytes. LoadFromFile first
 * fills the type, release time and version from the file name through GenerateImageInfo. It then
 * loads the payload either as raw bytes or, for .ldr files, by turning text lines into binary.
 * Write emits the header and then the payload, recomputing ImageCheckCode first. Read consumes the
 * same layout and rejects the image when the stored code differs from a fresh CRC32Mcu, which
 * GetMyCRC computes by reusing Write in RWUserDefined mode, where the header is skipped and only
 * the payload is covered.
 */
namespace Firmware.Upgrade
{
    using Node;
    using Node.Comm;
    using RENRITIA.Utils;
    using System;
    using System.IO;
    using System.Text;

    public class CImageInfo : IReadWrite
    {
        /// <summary>
        /// Leading token of a valid image file name; GetImageType builds its prefixes from the same
        /// text followed by an underscore.
        /// </summary>
        public const string C_ImageFileStart = "GALRELOR";
        /// <summary>
        /// Payload byte count; Read rejects zero or negative values, and Write emits the payload
        /// only when this is positive.
        /// </summary>
        public int ImageLength;
        /// <summary>
        /// CRC32Mcu of the payload alone, refreshed by every header-writing Write and checked by
        /// Read.
        /// </summary>
        public uint ImageCheckCode;
        public int DeviceType;
        public short ImageType;
        /// <summary>
        /// Four version numbers in display order; GetImageVersion prints element 0 first.
        /// </summary>
        public byte[] ImageVersion = new byte[4];
        public int ImageReleaseTime;
        /// <summary>
        /// Serialized verbatim as ten single bytes between the release time and the description.
        /// </summary>
        public byte[] Reserved = new byte[10];
        public CFixedString ImageDescription = new CFixedString(0x60, Encoding.UTF8);
        public byte[] ImageData = null;

        /// <summary>
        /// DeviceType defaults to 1; GetDeviceType turns it into an lbeImageDeviceType name, and
        /// ParseOutFileName leaves it unchanged.
        /// </summary>
        public CImageInfo()
        {
            this.DeviceType = 1;
        }

        /// <summary>
        /// A missing file is ignored without an exception, leaving the object unchanged. The name
        /// is parsed before the file is opened, so a badly named file fails without being read. A
        /// name containing .ldr after its first character, ignoring case, is read as text; any
        /// other name is read as raw bytes. An empty result throws after loading.
        /// </summary>
        public void LoadFromFile(string sImageFile, string sImageFileNoPath)
        {
            if (File.Exists(sImageFile))
            {
                BinaryReader reader = null;
                try
                {
                    this.ParseOutFileName(sImageFileNoPath);
                    if (sImageFileNoPath.IndexOf(".ldr", StringComparison.CurrentCultureIgnoreCase) > 0)
                    {
                        this.ImageData = this.GetLDRFileData(sImageFile, sImageFileNoPath);
                        this.ImageLength = this.ImageData.Length;
                    }
                    else
                    {
                        reader = new BinaryReader(File.Open(sImageFile, FileMode.Open));
                        this.ImageLength = (int) reader.BaseStream.Length;
                        if (this.ImageLength > 0)
                        {
                            this.ImageData = reader.ReadBytes(this.ImageLength);
                        }
                        reader.Close();
                        reader = null;
                    }
                    if (this.ImageLength <= 0)
                    {
                        throw new Exception(sImageFileNoPath + " file is empty.");
                    }
                }
                catch (Exception exception)
                {
                    // Closes the raw-file reader when the failure came after it was opened, then
                    // passes the exception on.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Turns a text file into bytes: commas are stripped from each line, lines still at least 5
        /// characters long go to WriteSixteenNumberText, which writes into the memory stream, and
        /// shorter lines are skipped. Any failure is rethrown with the zero-based index of the line
        /// being processed, so a fault on the first line reports row 0.
        /// </summary>
        private byte[] GetLDRFileData(string sImageFile, string sImageFileNoPath)
        {
            byte[] buffer;
            FileStream @object = new FileStream(sImageFile, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(@object);
            MemoryStream ms = new MemoryStream();
            BinaryWriter writeStream = new BinaryWriter(ms);
            CWriteArgs e = new CWriteArgs(writeStream, lbeRWType.RWFileStream);
            int num = 0;
            string str = reader.ReadLine();
            try
            {
                while (str != null)
                {
                    str = Util.RemoveChars(str, ",");
                    if (str.Length >= 5)
                    {
                        ReadWriteHelper.WriteSixteenNumberText(writeStream, str);
                    }
                    str = reader.ReadLine();
                    num++;
                }
            }
            catch (Exception)
            {
                throw new Exception("Error on Row: " + num.ToString() + " in file " + sImageFileNoPath);
            }
            // The position is read before closing, because closing the writer also closes the
            // memory stream.
            int position = (int) writeStream.BaseStream.Position;
            writeStream.Flush();
            writeStream.Close();
            // GetBuffer returns the stream's whole internal array, which can be longer than what
            // was written, so it is trimmed; for example 37 written bytes in a 256-byte array
            // yield a new 37-byte array.
            byte[] inArray = ms.GetBuffer();
            ms.Dispose();
            ms = null;
            if (inArray.Length == position)
            {
                buffer = inArray;
            }
            else
            {
                buffer = new byte[position];
                Array.Copy(inArray, buffer, position);
            }
            return buffer;
        }

        /// <summary>
        /// Returns true when the name parses; an invalid name surfaces as the exception from
        /// GenerateImageInfo rather than as false.
        /// </summary>
        public static bool CheckValided(string sImageFileName)
        {
            CImageInfo info = GenerateImageInfo(sImageFileName);
            return true;
        }

        public static CImageInfo GenerateImageInfo(string sImageFileName)
        {
            char[] separator = new char[] { '_' };
            CImageInfo info = new CImageInfo();
            string str = "The format of ImageInfo file[" + sImageFileName + "] is not right!";
            info.ImageType = (short) GetImageType(sImageFileName);
            // A type value of 4 is refused before any further parsing.
            if (info.ImageType == 4)
            {
                throw new Exception(str);
            }
            // Only the text from the last dot on is dropped, and a dot at position 0 is kept.
            int index = sImageFileName.LastIndexOf('.');
            if (index > 0)
            {
                sImageFileName = sImageFileName.Substring(0, index);
            }
            string[] strArray2 = sImageFileName.Split(separator);
            if (strArray2.Length == 7)
            {
                string text = strArray2[2];
                info.ImageReleaseTime = (int) UtilStrings.TxtToNum(text);
                DateTime time = UtilStrings.IntToDate(info.ImageReleaseTime);
                string str3 = strArray2[3];
                int startIndex = 4;
                string[] myVersion = new string[4];
                // A one-character part 3 means the major number sits in the following part, which
                // moves the remaining parts one place right.
                if (str3.Length == 1)
                {
                    myVersion[0] = strArray2[4];
                    startIndex = 5;
                }
                else
                {
                    if (str3.Length < 2)
                    {
                        throw new Exception("The version of ImageInfo file[" + sImageFileName + "] is not right!");
                    }
                    myVersion[0] = str3.Substring(1, str3.Length - 1);
                    startIndex = 4;
                }
                for (int j = startIndex; j < (startIndex + 3); j++)
                {
                    myVersion[(j - startIndex) + 1] = strArray2[j];
                }
                // Each part must be numeric and at most 255, so the byte casts below keep the
                // value exactly.
                for (int k = 0; k < myVersion.Length; k++)
                {
                    if (!UtilStrings.IsNumeric(myVersion[k]) || !(UtilStrings.TxtToNum(myVersion[k]) <= 255.0))
                    {
                        throw new Exception("The version of ImageInfo file[" + sImageFileName + "] is not right!");
                    }
                }
                info.SetImageVersion((byte) UtilStrings.TxtToNum(myVersion[0]), (byte) UtilStrings.TxtToNum(myVersion[1]), (byte) UtilStrings.TxtToNum(myVersion[2]), (byte) UtilStrings.TxtToNum(myVersion[3]));
                return info;
            }
            throw new Exception(str);
        }

        /// <summary>
        /// Matches by prefix "GALRELOR_" plus the enum name for values 0 to 3; the first match wins,
        /// so a name that is a prefix of another must come earlier.
        /// </summary>
        public static lbeImageType GetImageType(string sImageFileName)
        {
            string str = C_ImageFileStart;
            for (int i = 0; i <= 3; i++)
            {
                lbeImageType type = (lbeImageType) i;
                str = "GALRELOR_" + type.ToString();
                // The length test keeps Substring from throwing on names shorter than the prefix.
                if (sImageFileName.Length >= str.Length)
                {
                    if (sImageFileName.Substring(0, str.Length) == str)
                    {
                        return type;
                    }
                }
            }
            return lbeImageType.Unknown;
        }

        public void SetImageVersion(byte V0, byte V1, byte V2, byte V3)
        {
            this.ImageVersion[0] = V0;
            this.ImageVersion[1] = V1;
            this.ImageVersion[2] = V2;
            this.ImageVersion[3] = V3;
        }

        public string GetImageVersion()
        {
            string str = "V";
            byte num = this.ImageVersion[0];
            byte num2 = this.ImageVersion[1];
            byte num3 = this.ImageVersion[2];
            byte num4 = this.ImageVersion[3];
            str = str + num.ToString() + "." + num2.ToString();
            if ((num3.ToString() == "0") && (num4.ToString() != "0"))
            {
                return (str + "." + num3.ToString() + "." + num4.ToString());
            }
            if ((num3.ToString() != "0") && (num4.ToString() == "0"))
            {
                return (str + "." + num3.ToString());
            }
            if ((num3.ToString() != "0") && (num4.ToString() != "0"))
            {
                str = str + "." + num3.ToString() + "." + num4.ToString();
            }
            return str;
        }

        public string GetDeviceType()
        {
            return ((lbeImageDeviceType)this.DeviceType).ToString();
        }

        public string GetImageType()
        {
            return ((lbeImageType)this.ImageType).ToString();
        }

        public void SetImageFileDesc(string sImageFileDesc)
        {
            this.ImageDescription.Text = sImageFileDesc;
        }

        /// <summary>
        /// Copies only the type, release time and version from the parsed name; DeviceType,
        /// description and payload keep their current values.
        /// </summary>
        public void ParseOutFileName(string sImageFileName)
        {
            CImageInfo info = GenerateImageInfo(sImageFileName);
            this.ImageType = info.ImageType;
            this.ImageReleaseTime = info.ImageReleaseTime;
            this.SetImageVersion(info.ImageVersion[0], info.ImageVersion[1], info.ImageVersion[2], info.ImageVersion[3]);
        }

        /// <summary>
        /// Reads the layout that Write emits: length, check code, device type, image type, four
        /// version bytes, release time, ten reserved bytes, the fixed-length description, then
        /// ImageLength payload bytes. A non-positive length clears the payload and throws. The
        /// check code is compared with a fresh CRC only after the payload is read.
        /// </summary>
        public bool Read(BinaryReader rd, CReadArgs e)
        {
            this.ImageLength = rd.ReadInt32();
            this.ImageCheckCode = rd.ReadUInt32();
            this.DeviceType = rd.ReadInt32();
            this.ImageType = rd.ReadInt16();
            ReadWriteFixedLengthArray.ReadByteArray(rd, this.ImageVersion);
            this.ImageReleaseTime = rd.ReadInt32();
            for (int i = 0; i < this.Reserved.Length; i++)
            {
                this.Reserved[i] = rd.ReadByte();
            }
            this.ImageDescription.Read(rd, e);
            if (this.ImageLength <= 0)
            {
                this.ImageData = null;
                throw new Exception("ImageLength is 0.");
            }
            this.ImageData = rd.ReadBytes(this.ImageLength);
            if (this.ImageCheckCode != this.GetMyCRC())
            {
                throw new Exception("ImageCheckCode is not equal to the calculated result.");
            }
            return true;
        }

        /// <summary>
        /// Computes CRC32Mcu over what Write emits in RWUserDefined mode, which is the payload
        /// alone, trimmed from the memory stream's internal array to the written length as in
        /// GetLDRFileData.
        /// </summary>
        private uint GetMyCRC()
        {
            byte[] inArray;
            MemoryStream ms = new MemoryStream();
            BinaryWriter writeStream = new BinaryWriter(ms);
            CWriteArgs e = new CWriteArgs(writeStream, lbeRWType.RWUserDefined, null);
            this.Write(writeStream, e);
            int position = (int) writeStream.BaseStream.Position;
            writeStream.Flush();
            writeStream.Close();
            byte[] buffer = ms.GetBuffer();
            ms.Dispose();
            ms = null;
            if (buffer.Length == position)
            {
                inArray = buffer;
            }
            else
            {
                inArray = new byte[position];
                Array.Copy(buffer, inArray, position);
            }
            return CRC.CRC32Mcu(inArray);
        }

        /// <summary>
        /// In any mode but RWUserDefined, the check code is recomputed from the current payload
        /// before the header is written, so the stored code matches the data that follows. The
        /// payload is written in full from ImageData, and only when ImageLength is positive.
        /// </summary>
        public bool Write(BinaryWriter wt, CWriteArgs e)
        {
            if (e.RWType != lbeRWType.RWUserDefined)
            {
                this.ImageCheckCode = this.GetMyCRC();
                wt.Write(this.ImageLength);
                wt.Write(this.ImageCheckCode);
                wt.Write(this.DeviceType);
                wt.Write(this.ImageType);
                ReadWriteFixedLengthArray.WriteByteArray(wt, this.ImageVersion);
                wt.Write(this.ImageReleaseTime);
                for (int i = 0; i < this.Reserved.Length; i++)
                {
                    wt.Write(this.Reserved[i]);
                }
                this.ImageDescription.Write(wt, e);
            }
            if (this.ImageLength > 0)
            {
                wt.Write(this.ImageData, 0, this.ImageData.Length);
            }
            return true;
        }
    }
}
