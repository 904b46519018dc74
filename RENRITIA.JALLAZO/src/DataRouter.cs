/*
 * Stores an N-input by M-output on/off crosspoint matrix for a signal router, with names and
 * identifiers for both sides, and exposes it to matrix views through IMatrixModuleData. Channels
 * may be grouped: the channel count taken from nPara makes adjacent physical channels one mono,
 * stereo or multichannel group, and the Calc methods convert between the group indexes used by the
 * view and the physical indexes used by On. CheckingLinkSignal lets a signal through only where
 * its crosspoint is on. Presets clone On and are restored crosspoint by crosspoint through
 * SetCheck, which leaves at most one input on per output.
 */
using System;
using System.IO;

using RENRITIA.DrawLib;
using RENRITIA.Utils;
using Node;

namespace RENRITIA.JALLAZO
{
   [Serializable]
   partial class DataRouter : CDataBase, IMatrixModuleData
   {
      #region Mask

      void InitMask()
      {
         TurnAllMask(true);
      }

      /// <summary>
      /// There is no per-entry mask, so resizing or toggling the mask does nothing and
      /// RestoreMeToMain applies every crosspoint.
      /// </summary>
      public override void ResizeMask()
      {
      }

      public override void TurnAllMask(bool on)
      {
      }
      #endregion
      #region Preset

      public override CDataBase ClonePresetFromMe()
      {
         DataRouter ret = (DataRouter)this.MemberwiseClone();
         ret.IsPreset = true;

         // On is cloned with the preset as owner so crosspoint edits on the preset do not reach
         // the main matrix; the name arrays stay shared after MemberwiseClone.
         ret.On = On.Clone(ret);

         ret.CopyMaskFrom(this);
         return ret;
      }

      public override void RestoreMeToMain(CDataBase coredata)
      {
         DataRouter core = (DataRouter)coredata;
         // Rows are applied in ascending order, so when the preset has several inputs on for one
         // output the highest row wins. Example: column 2 on at rows 0 and 3 leaves only row 3 on
         // in core.
         for (int n = 0; n < N; n++)
         {
            for (int m = 0; m < M; m++)
            {
               SetCheck(core, n, m, On[n, m]);
            }
         }
      }

      /// <summary>
      /// Switching a crosspoint on turns off every other input in the same column; switching one
      /// off touches nothing else.
      /// </summary>
      void SetCheck(DataRouter router, int r, int c, bool on)
      {
         router.On[r, c] = on;
         if (on)
         {
            for (int i = 0; i < router.N; i++)
            {
               if (i != r)
               {
                  if (router.On[i, c])
                  {
                     router.On[i, c] = false;
                  }
               }
            }
         }
      }

      public override void CopyMaskFrom(CDataBase dataPreset)
      {
         DataRouter p = (DataRouter)dataPreset;
         MaskOn = p.MaskOn;
      }
      #endregion

      #region Init



      public int N;
      public int M;
      public string IndexBy;
      public string[] Inputs;
      public string[] Outputs;
      public int InputsIndex;
      public int OutputsIndex;
      public Boolss On;
      public string[] InputIdentifier;
      public string[] OutputIdentifier;

      /// <summary>
      /// Physical channel counts; the _Mix variants give group counts.
      /// </summary>
      public int InputCount { get { return N; } }
      /// <summary>
      /// Integer division drops any remainder: N = 8 in stereo gives 4, N = 10 with four channels
      /// per group gives 2.
      /// </summary>
      public int InputCount_Mix
      {
         get
         {
            switch (ChannelType)
            {
               case EnumChannelType.Mono: return N;
               case EnumChannelType.Stereo: return N / 2;
               case EnumChannelType.MultiChannel: return N / m_ChannelCount;
               default: return N;
            }
         }
      }
      public int OutputCount { get { return M; } }
      public int OutputCount_Mix
      {
         get
         {
            switch (ChannelType)
            {
               case EnumChannelType.Mono: return M;
               case EnumChannelType.Stereo: return M / 2;
               case EnumChannelType.MultiChannel: return M / m_ChannelCount;
               default: return M;

            }
         }
      }

      public EnumChannelType ChannelType
      {
         get
         {
            // Without a module the router reports Mono whatever the stored count.
            if (Module == null) return EnumChannelType.Mono;

            if (!(m_ChannelCount > 1))
               return EnumChannelType.Mono;
            else if (m_ChannelCount == 2)
               return EnumChannelType.Stereo;
            else
               return EnumChannelType.MultiChannel;
         }
      }

      private int m_ChannelCount = 0;
      public int ChannelCount
      {
         get
         {
            // Clamps the stored count to at least 1 and writes it back, so divisions made through
            // this getter never divide by zero.
            if (m_ChannelCount < 1) m_ChannelCount = 1;
            return m_ChannelCount;
         }
      }

      public DataRouter(CModule module, int n, int m, int nPara)
         : base(module)
      {
         __NoFire = true;

         N = n;
         M = m;
         // nPara sets how many physical channels form one group; values below 1 mean mono.
         m_ChannelCount = nPara;
         if (m_ChannelCount < 1) m_ChannelCount = 1;

         IndexBy = "Outputs";
         InputsIndex = 0;
         OutputsIndex = 0;

         Inputs = new string[N];
         Outputs = new string[M];

         InputIdentifier = new string[N];
         OutputIdentifier = new string[M];
         On = new Boolss(n, m, this, 3434);

         for (int i = 0; i < N; i++)
         {
            Inputs[i] = "Input " + (i + 1).ToString();
            InputIdentifier[i] = (i + 1).ToString();
         }
         for (int i = 0; i < M; i++)
         {
            Outputs[i] = "Output " + (i + 1).ToString();
            OutputIdentifier[i] = (i + 1).ToString();
         }
         for (int r = 0; r < N; r++)
         {
            for (int c = 0; c < M; c++)
            {
               On[r, c] = false;
            }
         }

         InitMask();
         __NoFire = false;
      }



      public override void ResizeCoreData()
      {
         // Unlike the other resize methods this runs even when the sizes match, re-reads nPara and
         // clears every crosspoint, so any existing routing is lost.
         __NoFire = true;

         int n = Module.ModuleProto.nIn;
         int m = Module.ModuleProto.nOut;
         m_ChannelCount = Module.ModuleProto.nPara;
         if (m_ChannelCount < 1) m_ChannelCount = 1;

         Util.ResizeTo(ref Inputs, n, "Input X");
         Util.ResizeTo(ref InputIdentifier, n, "X");

         Util.ResizeTo(ref Outputs, m, "Output X");
         Util.ResizeTo(ref OutputIdentifier, m, "X");

         On.ResizeTo(n, m, false);

         N = n;
         M = m;
         InputsIndex = 0;
         OutputsIndex = 0;

         for (int i = 0; i < N; i++)
         {
            for (int j = 0; j < M; j++)
            {
               On[i, j] = false;
            }
         }
         __NoFire = false;
      }

      public override bool ReadDSP(BinaryReader rd, CReadArgs e)
      {
         if (!base.ReadDSP(rd, e)) return false;
         // Layout: base data, N, M, for device files IndexBy and the Inputs and Outputs names,
         // both index fields, the On matrix, then for device files both identifier arrays;
         // WriteDSP must match. The channel count is not in the stream, so it keeps the value from
         // the constructor or ResizeCoreData.
         N = rd.ReadInt32();
         M = rd.ReadInt32();
         if (e.RWType == lbeRWType.DeviceFile)
         {
            IndexBy = rd.ReadString();
            Inputs = ReadWriteHelper.ReadStringArray(rd);
            Outputs = ReadWriteHelper.ReadStringArray(rd);
         }
         InputsIndex = rd.ReadInt32();
         OutputsIndex = rd.ReadInt32();
         On.ReadDSP(rd, e);
         if (e.RWType == lbeRWType.DeviceFile)
         {
            InputIdentifier = ReadWriteHelper.ReadStringArray(rd);
            OutputIdentifier = ReadWriteHelper.ReadStringArray(rd);
         }

         return true;
      }

      public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
      {
         base.WriteDSP(wt, e);
         wt.Write(N);
         wt.Write(M);
         if (e.RWType == lbeRWType.DeviceFile)
         {
            wt.Write(IndexBy);
            ReadWriteHelper.WriteStringArray(wt, Inputs);
            ReadWriteHelper.WriteStringArray(wt, Outputs);
         }
         wt.Write(InputsIndex);
         wt.Write(OutputsIndex);
         On.WriteDSP(wt, e);
         if (e.RWType == lbeRWType.DeviceFile)
         {
            ReadWriteHelper.WriteStringArray(wt, InputIdentifier);
            ReadWriteHelper.WriteStringArray(wt, OutputIdentifier);
         }

         return true;
      }

      #endregion


      public override string GetInputIdentifier(int nIndex)
      {
         // Every channel of a group shows the identifier of the group's first physical channel;
         // out-of-range indexes give an empty string.
         if (nIndex >= 0 && nIndex < InputIdentifier.Length)
         {
            if (!(ChannelCount > 1))
               return "Input " + InputIdentifier[nIndex];
            else if (ChannelCount == 2)
            {
               // Stereo example: nIndex 5 gives remainder 1 and group (5 - 1) / 2 = 2, whose first
               // input is 4, so the result is "Input " plus InputIdentifier[4] plus " Right".
               int nMod = nIndex % 2;
               int nMixChannelIndex = CalcMixInputIndex(nIndex);
               string sIdentifier = "Input " + InputIdentifier[CalcInputIndex(nMixChannelIndex)];
               if (nMod == 0)
                  return sIdentifier + " Left";
               else
                  return sIdentifier + " Right";
            }
            else
            {
               // Example with four channels per group: nIndex 6 gives remainder 2 and group 1,
               // whose first input is 4, so the suffix is " Channel 3".
               int nMod = nIndex % ChannelCount;
               int nMixChannelIndex = CalcMixInputIndex(nIndex);
               string sIdentifier = "Input " + InputIdentifier[CalcInputIndex(nMixChannelIndex)];
               string sChannelNumber = " Channel " + (nMod + 1).ToString();
               return sIdentifier + sChannelNumber;
            }
         }
         else
            return "";
      }

      public override string GetOutputIdentifier(int nIndex)
      {
         // Mirrors GetInputIdentifier over OutputIdentifier, with the same grouping and Left/Right
         // or Channel suffixes.
         if (nIndex >= 0 && nIndex < OutputIdentifier.Length)
         {
            if (!(ChannelCount > 1))
               return "Output " + OutputIdentifier[nIndex];
            else if (ChannelCount == 2)
            {
               int nMod = nIndex % 2;
               int nMixChannelIndex = CalcMixOutputIndex(nIndex);
               string sIdentifier = "Output " + OutputIdentifier[CalcOutputIndex(nMixChannelIndex)];
               if (nMod == 0)
                  return sIdentifier + " Left";
               else
                  return sIdentifier + " Right";
            }
            else
            {
               int nMod = nIndex % ChannelCount;
               int nMixChannelIndex = CalcMixOutputIndex(nIndex);
               string sIdentifier = "Output " + OutputIdentifier[CalcOutputIndex(nMixChannelIndex)];
               string sChannelNumber = " Channel " + (nMod + 1).ToString();
               return sIdentifier + sChannelNumber;
            }
         }
         else
            return "";
      }


      public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
      {
         base.CheckingLinkSignal(sender, e);
         // Link indexes are physical channels, so grouping plays no part here; the link passes
         // only when its crosspoint is on.
         bool bOn = On[e.InputLinkIndex, e.OutputLinkIndex];
         if (bOn) e.Cancel = false;
         else e.Cancel = true;
      }

      /// <summary>
      /// Maps a physical index to its group: with two channels per group, 0 and 1 give 0, and 2 and
      /// 3 give 1. For non-negative input this equals integer division.
      /// </summary>
      public int CalcMixInputIndex(int nInputIndex)
      {
         if (!(ChannelCount > 1))
            return nInputIndex;
         else
         {
            int nMod = nInputIndex % ChannelCount;
            return (nInputIndex - nMod) / ChannelCount;
         }
      }

      /// <summary>
      /// Gives the first physical channel of a group: group 3 with two channels per group gives 6.
      /// </summary>
      public int CalcInputIndex(int nMixInputIndex)
      {
         return nMixInputIndex * ChannelCount;
      }

      public int CalcMixOutputIndex(int nOutputIndex)
      {
         if (!(ChannelCount > 1))
            return nOutputIndex;
         else
         {
            int nMod = nOutputIndex % ChannelCount;
            return (nOutputIndex - nMod) / ChannelCount;
         }
      }

      public int CalcOutputIndex(int nMixOutputIndex)
      {
         return nMixOutputIndex * ChannelCount;
      }

      #region IMatrixModuleData 成員

      /// <summary>
      /// Pan has no meaning for a router: reads give 0 and writes are discarded.
      /// </summary>
      public decimal GetInput_I_Pan(int nIndex)
      {
         return 0;
      }

      public void SetInput_I_Pan(int nIndex, decimal value)
      {
      }

      // A router only switches crosspoints: it has no input or output switches, gains or delays.
      public bool GetInput_I(int nIndex) { return false; }
      public void SetInput_I(int nIndex, bool value) { }
      public decimal GetInput_I_Level_dB(int nIndex) { return 0; }
      public void SetInput_I_Level_dB(int nIndex, decimal value) { }
      public bool GetOutput_I(int nIndex) { return false; }
      public void SetOutput_I(int nIndex, bool value) { }
      public decimal GetOutput_I_Level_dB(int nIndex) { return 0; }
      public void SetOutput_I_Level_dB(int nIndex, decimal value) { }
      public decimal GetLevel_dB(int nRowIndex, int nColumnIndex) { return 0; }
      public void SetLevel_dB(int nRowIndex, int nColumnIndex, decimal value) { }
      public bool GetDelay_State(int nRowIndex, int nColumnIndex) { return false; }
      public void SetDelay_State(int nRowIndex, int nColumnIndex, bool value) { }
      public decimal GetDelay(int nRowIndex, int nColumnIndex) { return 0; }
      public void SetDelay(int nRowIndex, int nColumnIndex, decimal value) { }

      /// <summary>
      /// Row and column are group indexes; only the crosspoint between the first channels of each
      /// group is read. Example: stereo row 1, column 0 reads On[2, 0].
      /// </summary>
      public bool GetLevel_State(int nRowIndex, int nColumnIndex)
      {
         int nInputChannelIndex = CalcInputIndex(nRowIndex);
         int nOutputChannelIndex = CalcOutputIndex(nColumnIndex);

         return On[nInputChannelIndex, nOutputChannelIndex];
      }

      public void SetLevel_State(int nRowIndex, int nColumnIndex, bool value)
      {
         // Outside run mode, or with no module, the whole group block is set; in run mode only the
         // first-channel crosspoint changes.
         bool bSetAll = true;
         if (Module != null)
            bSetAll = !Module.View.RunMode;

         int nInputChannelIndex = CalcInputIndex(nRowIndex);
         int nOutputChannelIndex = CalcOutputIndex(nColumnIndex);

         On[nInputChannelIndex, nOutputChannelIndex] = value;

         int nChannelCount = ChannelCount;
         // Fills a ChannelCount by ChannelCount block from the first channels, skipping cells past
         // the matrix edge. Stereo row 1, column 0 sets (2,0), (2,1), (3,0) and (3,1). Other
         // inputs in the column are left as they are, unlike SetCheck.
         if (bSetAll && nChannelCount > 1)
         {
            int n = On.GetRowsCount();
            int m = On.GetColumnsCount();
            for (int i = 0; i < nChannelCount; i++)
            {
               for (int j = 0; j < nChannelCount; j++)
               {
                  if (nInputChannelIndex + i < n && nOutputChannelIndex + j < m)
                  {
                     On[nInputChannelIndex + i, nOutputChannelIndex + j] = value;
                  }
               }
            }
         }
      }

      /// <summary>
      /// The flag is ignored; the only table is On.
      /// </summary>
      public Boolss GetMainBoolss(bool tableIsLevel = true)
      {
         return On;
      }

      #endregion

      /// <summary>
      /// nIndex is a group index; the identifier of its first physical channel is read, and a
      /// result outside the array gives an empty string.
      /// </summary>
      public string GetInput_I_Identifier(int nIndex)
      {
         int inputChannelIndex = CalcInputIndex(nIndex);

         if (inputChannelIndex >= 0 && inputChannelIndex < InputIdentifier.Length)
         {
            return InputIdentifier[inputChannelIndex];
         }
         else return "";
      }

      /// <summary>
      /// Writes only the identifier of the group's first channel; out-of-range indexes are ignored.
      /// </summary>
      public void SetInput_I_Identifier(int nIndex, string value)
      {
         int inputChannelIndex = CalcInputIndex(nIndex);

         if (inputChannelIndex >= 0 && inputChannelIndex < InputIdentifier.Length)
         {
            InputIdentifier[inputChannelIndex] = value;
         }
      }

      /// <summary>
      /// Same group mapping on the output identifiers; the setter ignores out-of-range indexes.
      /// </summary>
      public string GetOutput_I_Identifier(int nIndex)
      {
         int outputChannelIndex = CalcOutputIndex(nIndex);

         if (outputChannelIndex >= 0 && outputChannelIndex < OutputIdentifier.Length)
         {
            return OutputIdentifier[outputChannelIndex];
         }
         else return "";
      }

      public void SetOutput_I_Identifier(int nIndex, string value)
      {
         int outputChannelIndex = CalcOutputIndex(nIndex);

         if (outputChannelIndex >= 0 && outputChannelIndex < OutputIdentifier.Length)
         {
            OutputIdentifier[outputChannelIndex] = value;
         }
      }
   }

}
