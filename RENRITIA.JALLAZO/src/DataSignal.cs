/*
 * Holds a per-channel level threshold in dB for N channels, with names, identifiers and a boolean
 * Status per channel, and moves it between the main data, presets and a binary stream. Presets get
 * their own Threshold_dB copy and restore only channels whose mask flag is set. ResizeCoreData
 * follows the module's input count, and ResizeMask compares against N, so it has effect only after
 * N has changed.
 */
using System;
using System.IO;

using RENRITIA.DrawLib;
using RENRITIA.Utils;
using Node;
using Node.Comm;

namespace RENRITIA.JALLAZO
{
   [Serializable]
   class DataSignal : CDataBase 
   {
      #region Mask

      void InitMask()
      {
         Mask_Threshold_dB = new bool[N];

         TurnAllMask(true);
      }

      public override void ResizeMask()
      {
         // Acts only when the count differs; added slots get true as the fill argument, so new
         // channels are restored by default.
         if (!(N == Mask_Threshold_dB.Length))
         {
            Util.ResizeTo(ref Mask_Threshold_dB, N, true);
         }
      }

      public override void TurnAllMask(bool on)
      {
         for (int i = 0; i < N; i++)
         {
            Mask_Threshold_dB[i] = on;
         }
      }
      #endregion
      #region Preset

      public override CDataBase ClonePresetFromMe()
      {
         DataSignal ret = (DataSignal)this.MemberwiseClone();
         ret.IsPreset = true;
         // Threshold_dB is cloned onto the preset; the names and Status stay shared after
         // MemberwiseClone.
         ret.Threshold_dB = Threshold_dB.Clone(ret);
         ret.CopyMaskFrom(this);
         return ret;
      }

      public override void RestoreMeToMain(CDataBase coredata)
      {
         DataSignal core = (DataSignal)coredata;
         // Walks the preset's N channels, so core needs at least as many; a channel with its mask
         // off keeps core's threshold.
         for (int i = 0; i < N; i++)
         {
            if (Mask_Threshold_dB[i]) core.Threshold_dB[i] = Threshold_dB[i];
         }
      }

      public override void CopyMaskFrom(CDataBase dataPreset)
      {
         DataSignal p = (DataSignal)dataPreset;
         Mask_Threshold_dB = Util.CloneBools(p.Mask_Threshold_dB);
         MaskOn = p.MaskOn;
      }
      #endregion


      #region Init

      public bool[] Mask_Threshold_dB;

      public int N;
      public int ChannelIndex;
      public string[] Channel;
      public Decimals Threshold_dB;
      public string[] Meter_Label;
      public string[] Channel_Identifier;

      public bool[] Status;

      public DataSignal(CModule module, int n)
         : base(module)
      {
         __NoFire = true;

         TField f;
         // The threshold editor's bounds are -64 and 30.
         f = DataTbl.Fields.AddNumericField("Threshold (dBu)", "", MyNumericDataType.hz, -64, 30);

         N = n;
         ChannelIndex = 0;
         Channel = new string[n];
         Threshold_dB = new Decimals(N, this, 3474, DT._float);
         Meter_Label = new string[n];
         Channel_Identifier = new string[n];

         Status = new bool[n];
         for (int i = 0; i < n; i++)
         {
            Channel[i] = "Channel " + (i + 1).ToString();
            Meter_Label[i] = "Chan " + (i + 1).ToString();
            Channel_Identifier[i] = (i + 1).ToString();

            Status[i] = false;
         }

         InitMask();
         __NoFire = false;
      }



      public override void ResizeCoreData()
      {
         // Nothing changes when N already equals the module's input count; ChannelIndex is reset
         // because the old selection may be out of range.
         int n = Module.ModuleProto.nIn;
         if (!(N == n))
         {
            Util.ResizeTo(ref Channel, n, "Channel X");
            Threshold_dB.ResizeTo(n);
            Util.ResizeTo(ref Meter_Label, n, "Chan X");
            Util.ResizeTo(ref Channel_Identifier, n, "X");
            Util.ResizeTo(ref Status, n, false);
            ChannelIndex = 0;
            N = n;
         }
      }

      public override bool ReadDSP(BinaryReader rd, CReadArgs e)
      {
         if (!base.ReadDSP(rd, e)) return false;

         // Layout: base data, N, for device files ChannelIndex and Channel, Threshold_dB, then for
         // device files Meter_Label and Channel_Identifier; WriteDSP writes the same order.
         N = rd.ReadInt32();
         if (e.RWType == lbeRWType.DeviceFile) { ChannelIndex = rd.ReadInt32(); Channel = ReadWriteHelper.ReadStringArray(rd); }

         Threshold_dB.ReadDSP(rd, e);
         if (e.RWType == lbeRWType.DeviceFile)
         {
            Meter_Label = ReadWriteHelper.ReadStringArray(rd);
            Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
         }

         return true;
      }

      public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
      {
         base.WriteDSP(wt, e);

         wt.Write(N);
         if (e.RWType == lbeRWType.DeviceFile) 
         {
            wt.Write(ChannelIndex); 
            ReadWriteHelper.WriteStringArray(wt, Channel);
         }
         
         Threshold_dB.WriteDSP(wt, e);
         if (e.RWType == lbeRWType.DeviceFile)
         {
            ReadWriteHelper.WriteStringArray(wt, Meter_Label);
            ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
         }

         return true;
      }

      #endregion

      public override string GetInputIdentifier(int nIndex)
      {
         // Indexes outside the array give an empty string; outputs share the input identifiers.
         if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
            return Channel_Identifier[nIndex];
         else
            return "";
      }

      public override string GetOutputIdentifier(int nIndex)
      {
         return GetInputIdentifier(nIndex);
      }

   }
}
