using System;
using System.IO;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Source selector data for N inputs. _Selected_Source holds a 1-based input number, and 0
    /// means no input is selected.
    /// </summary>
    [Serializable()]
    class DataSource : CDataBase
    {
        public bool[] Mask_Level_dB;
        public bool[] Mask_Selected_Source;

        public int N;
        public int T;
        public bool EnableLogic;

        public int ChannelIndex;
        public string[] Channel;

        /// <summary>
        /// The field is public, so assigning to it directly skips the device command and
        /// PresetValueChanged.
        /// </summary>
        public byte _Selected_Source;

        public Decimals Level_dB;

        public string[] Source_Label;
        public string[] InputIdentifier;
        public string OutputIdentifier;
#if JALLAZO
        // The JALLAZO source selection can switch stereo pairs.
        protected bool m_IsStereoChannels;
        public bool IsStereoChannels { get { return m_IsStereoChannels; } }
#endif

        private void InitMask()
        {
            this.Mask_Level_dB = new bool[N];
            this.Mask_Selected_Source = new bool[1];
            TurnAllMask(true);
        }

        public override void ResizeMask()
        {
            if (N != Mask_Level_dB.Length)
            {
                RENRITIA.Utils.Util.ResizeTo(ref Mask_Level_dB, N, true);
            }
        }

        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < N; i++)
            {
                Mask_Level_dB[i] = on;
            }

            Mask_Selected_Source[0] = on;
        }

        #region ICloneable
        public override CDataBase ClonePresetFromMe()
        {
            DataSource clone = (DataSource)this.MemberwiseClone();

            clone.IsPreset = true;
            clone.Level_dB = Level_dB.Clone(clone);

            clone.CopyMaskFrom(this);

            return clone;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataSource obj = (DataSource)coredata;

            for (int i = 0; i < N; i++)
            {
                if (Mask_Level_dB[i]) obj.Level_dB[i] = Level_dB[i];
            }

            // Writes the field of the main data directly, so a recalled selection is not sent to
            // the device from here.
            if (Mask_Selected_Source[0]) obj._Selected_Source = Selected_Source;
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataSource obj = (DataSource)dataPreset;

            Mask_Level_dB = RENRITIA.Utils.Util.CloneBools(obj.Mask_Level_dB);
            Mask_Selected_Source = RENRITIA.Utils.Util.CloneBools(obj.Mask_Selected_Source);
            this.MaskOn = obj.MaskOn;
        }
        #endregion

        public byte Selected_Source
        {
            get { return _Selected_Source; }
            set
            {
                if (_Selected_Source != value)
                {
                    _Selected_Source = value;
                    // The value is sent as DT._sbyte although the property is a byte.
                    if (!__NoFire) FireCmd(3601, DT._sbyte, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public DataSource(CModule module, int n, int t)
            : base(module)
        {
            this.__NoFire = true;

            this.DataTbl.Fields.AddNumericField("Level (dB)", "", Node.Comm.MyNumericDataType.Float, -100, 12);

            this.N = n;
            this.T = t;
            // Logic is enabled only when T is greater than 0.
            this.EnableLogic = this.T > 0;

            
            
            this.ChannelIndex = 0;
            this.Channel = new string[n];

            this.Level_dB = new Decimals(N, this, 2710, DT._float);
            
            this.Source_Label = new string[n];
            this.InputIdentifier = new string[N];

            this._Selected_Source = 0;

            for (int i = 0; i < n; i++)
            {
                this.Channel[i] = "Channel " + (i + 1).ToString();
                this.Source_Label[i] = "Source" + (i + 1).ToString();

                this.InputIdentifier[i] = (i + 1).ToString();
            }

            this.OutputIdentifier = "1";
            
            InitMask();
            
            this.__NoFire = false;
        }

        public override void ResizeCoreData()
        {
            int n = this.Module.ModuleProto.nIn;
            // Unlike DataSignal, this method always resizes and always clears the selection to 0,
            // even when the input count has not changed.
            EnableLogic = this.Module.ModuleProto.nTop > 0;

            RENRITIA.Utils.Util.ResizeTo(ref Channel, n, "Channel X");
            // New level entries start at 0 dB.
            Level_dB.ResizeTo(n, 0);

            RENRITIA.Utils.Util.ResizeTo(ref this.Source_Label, n, "SourceX");

            RENRITIA.Utils.Util.ResizeTo(ref this.InputIdentifier, n, "X");

            N = n;

            _Selected_Source = 0;

            this.ChannelIndex = 0;
        }

        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            N = rd.ReadInt32();
            T = rd.ReadInt32();
            // EnableLogic is stored next to T, so a loaded value does not have to match T > 0.
            EnableLogic = rd.ReadBoolean();

            if (e.RWType == Node.lbeRWType.All)
            {
                ChannelIndex = rd.ReadInt32();
                Channel = Node.ReadWriteHelper.ReadStringArray(rd);
            }

            // The selection is set through the property while loading, so the command is sent
            // unless firing is held back.
            Selected_Source = rd.ReadByte();
            Level_dB.ReadDSP(rd, e);

            if (e.RWType == Node.lbeRWType.All)
            {
                // InputIdentifier and OutputIdentifier are not stored. After a load they keep
                // their values from the constructor or the last resize.
                Source_Label = Node.ReadWriteHelper.ReadStringArray(rd);
            }

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            wt.Write(T);
            wt.Write(EnableLogic);

            if (e.RWType == Node.lbeRWType.All)
            {
                wt.Write(ChannelIndex);
                Node.ReadWriteHelper.WriteStringArray(wt, Channel);
            }

            wt.Write(_Selected_Source);
            Level_dB.WriteDSP(wt, e);

            if (e.RWType == Node.lbeRWType.All)
            {
                Node.ReadWriteHelper.WriteStringArray(wt, Source_Label);
            }

            return true;
        }

        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);

            // Only the link from the selected input passes, and only in 1-based form: a selection
            // of 2 lets input index 1 through. A selection of 0 compares with -1 and blocks every
            // input.
            if (e.InputLinkIndex != _Selected_Source - 1)
            {
                e.Cancel = true;
            }
        }

        public override string GetInputIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < InputIdentifier.Length) return InputIdentifier[nIndex]; else return "";
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return this.OutputIdentifier;
        }
    }
}
