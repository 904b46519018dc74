/*
 * Adds a stereo mode to the source-selector data of DataSource. When the module parameter is
 * positive, inputs are treated as left/right pairs, the selection picks a pair, and link checking
 * and labels work in pair terms. The stereo flag is derived from the parameter in the constructor
 * and in ResizeCoreData, and it also travels in the DSP stream. Pair k covers physical inputs 2k
 * and 2k+1.
 */
using System;
using System.Linq;
using Node;
using RENRITIA.Utils;
using System.IO;
using System.Runtime.CompilerServices;

namespace RENRITIA.JALLAZO
{
    [Serializable]
    class DataSourceStereo : DataSource
    {
        /// <summary>
        /// Two physical channels per pair; used both as the divisor for the pair count and as the
        /// stride for pair-to-physical mapping.
        /// </summary>
        private const int C_Stereo_Output_Count = 2;

        #region Fields

        /// <summary>
        /// Right channel of the selection. Selected_Source_Stereo sets it, but it is not part of
        /// the DSP stream.
        /// </summary>
        private byte _Selected_Source_Right;

        #endregion

        #region Constructor
        public DataSourceStereo(CModule module, int n, int t, int nPara)
            : base(module, n, t)
        {
            this.__NoFire = true;

            // Writes nPara into the module's prototype, so ResizeCoreData later reads the same
            // value back.
            module.ModuleProto.nPara = nPara;

            // Any positive nPara selects stereo mode; zero or a negative value keeps the base
            // behaviour.
            m_IsStereoChannels = nPara > 0;

            this.__NoFire = false;
        }
        #endregion

        #region Override
        public override void ResizeCoreData()
        {
            base.ResizeCoreData();
            int nPara = Module.ModuleProto.nPara;// get from module config, there are two parameters:
            // nin = 4 nout = 5 nPara = 0: 3 stereo channels; nPara = 1 : 2 stereo channels, 1 mono channel.
            m_IsStereoChannels = nPara > 0;
        }

        public int InputCount_Stereo
        {
            get
            {
                // Integer division drops an odd leftover channel: N=5 gives 2 pairs.
                return N / C_Stereo_Output_Count;
            }
        }

        public int CalcStereoInputIndex(int nInputIndex)
        {
            // Physical 3 maps to pair 1, and CalcInputIndex maps pair 1 back to its left channel,
            // physical 2.
            return nInputIndex / C_Stereo_Output_Count;
        }

        public int CalcInputIndex(int nStereoInputIndex)
        {
            return C_Stereo_Output_Count * nStereoInputIndex;
        }
      
        //--------Input--------------------------
        // Level_dB
        public decimal GetLevel_dB_Stereo(int nStereoInputIndex)
        {
            // Reads and writes only the pair's left-channel level.
            int index = CalcInputIndex(nStereoInputIndex);
            return Level_dB[index];
        }

        public void SetLevel_dB_Stereo(int nStereoInputIndex, decimal value)
        {
            int index = CalcInputIndex(nStereoInputIndex);
            Level_dB[index] = value;
            // In the Stereo Source Module, it is not necessary to Set the equal value in a pair of audio channels.
        }

        public String GetSource_Label_Stereo(int nStereoInputIndex)//of the display group
        {
            // Labels and channel names are indexed by pair number directly, with no physical
            // conversion.
            return Source_Label[nStereoInputIndex];
        }

        public void SetSource_Label_Stereo(int nStereoInputIndex, String value)
        {
            Source_Label[nStereoInputIndex] = value;
        }

        public string GetChannel_Stereo(int nStereoInputIndex)
        {
            return Channel[nStereoInputIndex];
        }

        public void SetChannel_Stereo(int nStereoInputIndex, String value)
        {
            Channel[nStereoInputIndex] = value;
        }

        public byte Selected_Source_Left
        {
            get
            {
                return _Selected_Source;
            }
            set
            {
                _Selected_Source = value;
            }
        }

        public byte Selected_Source_Right
        {
            get
            {
                return _Selected_Source_Right;
            }
            set
            {
                _Selected_Source_Right = value;
            }
        }

        // Selected_Source
        public byte Selected_Source_Stereo
        {
            get
            {
                return _Selected_Source;
            }
            set
            {
                // Sets the left value through the base Selected_Source property and stores value +
                // 1 as the right; the byte cast wraps 255 to 0.
                Selected_Source = value;
                _Selected_Source_Right = (byte)(value + 1);
            }
        }

        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            // Must match WriteDSP: N, T, EnableLogic, stereo flag, Estimate-only ChannelIndex and
            // Channel, selected source byte, levels, Estimate-only labels. Only the left selection
            // is read back.
            N = rd.ReadInt32();
            T = rd.ReadInt32();

            EnableLogic = rd.ReadBoolean();
            m_IsStereoChannels = rd.ReadBoolean();

            if (e.RWType == lbeRWType.Estimate)
            {
                ChannelIndex = rd.ReadInt32();
                Channel = ReadWriteHelper.ReadStringArray(rd);
            }

            Selected_Source = rd.ReadByte();

            Level_dB.ReadDSP(rd, e);

            if (e.RWType == lbeRWType.Estimate)
            {
                Source_Label = ReadWriteHelper.ReadStringArray(rd);
            }
                      
            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            wt.Write(T);

            wt.Write(EnableLogic);
            wt.Write(m_IsStereoChannels);

            if (e.RWType == lbeRWType.Estimate)
            {
                wt.Write(ChannelIndex);
                ReadWriteHelper.WriteStringArray(wt, Channel);
            }

            wt.Write(_Selected_Source);

            Level_dB.WriteDSP(wt, e);

            if (e.RWType == lbeRWType.Estimate)
            {
                ReadWriteHelper.WriteStringArray(wt, Source_Label);
            }

            return true;
        }

        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            if (this.m_IsStereoChannels)
            {
                // In stereo mode the base check is skipped. The input's pair must equal the
                // 1-based selection minus one, and its side (0 left, 1 right) must match the
                // output index. With selection 2, inputs 2 and 3 pass, input 2 only to output 0
                // and input 3 only to output 1; a passing link leaves Cancel as it arrived.
                int nInOffset = e.InputLinkIndex % 2;
                int nInIndex = (e.InputLinkIndex - nInOffset) / 2;
                if (nInIndex != this._Selected_Source - 1)
                {
                    e.Cancel = true;
                    return;
                }
                if (nInOffset != e.OutputLinkIndex) e.Cancel = true;
            }
            else
            {
                base.CheckingLinkSignal(sender, e);
            }
        }

        public override string GetInputIdentifier(int nIndex)
        {
            if (this.m_IsStereoChannels)
            {
                // Index 3 gives offset 1 and pair (3-1)/2 + 1 = 2, so "Input 2 Right".
                int nOffset = nIndex % 2;
                int nIndex_In1 = (nIndex - nOffset) / 2 + 1;
                string sChannel = nOffset == 0 ? " Left" : " Right";
                return "Input " + nIndex_In1.ToString() + sChannel;
            }
            else
            {
                return base.GetInputIdentifier(nIndex);
            }            
        }
        
        public override string GetOutputIdentifier(int nIndex)
        {
            if (this.m_IsStereoChannels)
            {
                // Stereo mode has a single output pair: index 0 is Left and every other index is
                // Right.
                if (nIndex == 0)
                    return "Output 1 Left";
                else
                    return "Output 1 Right";
            }
            else
            {
                return base.GetOutputIdentifier(nIndex);
            }
        }
        #endregion
       
    }
}
