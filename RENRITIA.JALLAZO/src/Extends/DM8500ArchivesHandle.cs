using System;
using System.ComponentModel;

namespace RENRITIA.JALLAZO.Extends
{
    public class TMpdFile
    {
        string m_FullFileName = "";
        string m_FileTitle = "";
        string m_ErrorMsg = "";
        long m_FileSize = 0;
        public bool IsHandledOK = false;

        public TMpdFile( string sFullFileName)
        {
            m_FullFileName = sFullFileName;
        }
        public string FullFileName
        {
            get
            {
                return m_FullFileName;
            }
        }
        public void RefreshFileInfo()
        {
            if (String.IsNullOrEmpty(FileTitle))
            {
                System.IO.FileInfo oFileInfo = new System.IO.FileInfo(m_FullFileName);
                FileTitle = oFileInfo.Name;
                FileSizeLong = oFileInfo.Length;
            }
        }

        public string FileTitle
        {
            get
            {
                return m_FileTitle;
            }
            set
            {
               m_FileTitle = value;
            }
        }

        public long FileSizeLong
        {
            get
            {
                return m_FileSize;
            }
            set
            {
                m_FileSize = value;
            }
        }


        public double FileSize
        {
            get
            {
                return Math.Round(m_FileSize / 1024.0 / 1024.0,2);
            }
        }


         public string ErrorMsg
        {
            get
            {
                return m_ErrorMsg;
            }
            set
            {
                m_ErrorMsg = value;
            }
        }
    }


    public class TMpdFileList : BindingList<TMpdFile>
    {
        private int m_CurrentIndex = 0;
        public int HandlingFileCount
        {
            get
            {
                return m_CurrentIndex;
            }
            set
            {
                m_CurrentIndex = value;
            }
        }




        public void AddFileNames( string[] FileNames)
        {
            foreach (string sFile in FileNames)
            {

                TMpdFile oPaintArchive = new TMpdFile( sFile);
                if (this.Count == 0)  oPaintArchive.RefreshFileInfo();

                this.Add(oPaintArchive);
            }
        }

        public TMpdFile AddFileName( string sFileName)
        {

            TMpdFile oPaintArchive = new TMpdFile( sFileName )
            {
                FileTitle = sFileName
            };

            this.Add(oPaintArchive);

            return oPaintArchive;

        }

        public string DirName = ""; // for pull
        public string SaveAsPath = ""; // for pull
        public byte CopyOrCut = 1;
        public int HandledFileCount = 0; // 已处理好的文件
    }


    public class TPullingFileInfo
    {
        public int WholeCount = 0;
        public int LoopCount = 0;
        public int Remain = 0;
        public int MinDataSize = 0;
        public int PackageID = 0;
        public System.IO.FileStream Stream = null;
        public System.IO.BinaryWriter BinWriter = null;
        public string FileName = "";
        public string SaveAsPath = "";

        public void CloseFile()
        {
            try
            {
                if (Stream != null) Stream.Flush();
                if (BinWriter != null) BinWriter.Flush();

                if (Stream != null)
                {
                    Stream.Close();
                    Stream.Dispose();
                    Stream = null;
                }
                if (BinWriter != null)
                {
                    BinWriter.Close();
                    BinWriter.Dispose();
                    BinWriter = null;
                }

                FileName = "";
                SaveAsPath = "";
            }
            catch (Exception)
            {
            }
        }

        public bool FileIsOpened
        {
            get
            {
                return ((BinWriter != null) && (Stream != null));
            }
        }

        public bool OpenFileForWrite(string sSaveAsPath, string sDirName, string sFileTitle)
        {
            CloseFile();

            bool bResult = true;
            SaveAsPath = sSaveAsPath;

            string sDirPath = SafePath(sSaveAsPath) + sDirName;
            if (MakeDir(sDirPath))
            {
                string sFullFileName = SafePath(sDirPath) + sFileTitle;

                System.IO.FileStream oFilestream = null;
                System.IO.BinaryWriter oBinWriter = null;
                try
                {
                    oFilestream = new System.IO.FileStream(sFullFileName, System.IO.FileMode.Create);
                    oBinWriter = new System.IO.BinaryWriter(oFilestream);
                }
                catch (Exception)
                {
                    bResult = false;
                }

                Stream = oFilestream;
                BinWriter = oBinWriter;
                FileName = sFullFileName;
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        public bool WriteBuffer(byte[] arrBytes, int nDataSize, int nPackageID)
        {
            if (FileIsOpened)
            {
                BinWriter.Write(arrBytes, 0, nDataSize);
                return true;
            }
            else return false;
        }

        public static string SafePath(string sPath)
        {
            if (String.IsNullOrEmpty(sPath)) return "";
            if (sPath[sPath.Length - 1] == '\\') return sPath;
            return sPath + "\\";
        }

        public static bool MakeDir(string dirName)
        {
            if (String.IsNullOrEmpty(dirName)) return false;
            if (System.IO.Directory.Exists(dirName)) return true;

            bool bResult = true;
            try
            {
                System.IO.Directory.CreateDirectory(dirName);
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }
    }




}
