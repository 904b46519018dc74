/*
 * Holds per-channel RMS meter settings (hold time, a hold flag and an indefinite-hold flag) plus
 * display names and identifiers for N channels, and moves them between the main data, presets and
 * a binary stream. ClonePresetFromMe gives a preset its own value lists and mask, and
 * RestoreMeToMain copies back only the entries whose mask flag is set. N is the shared size:
 * ResizeCoreData resizes the data to the module's input count, and ResizeMask compares the masks
 * against N, so it has effect only after N has changed. ReadDSP must consume fields in exactly the
 * order WriteDSP produces them.
 */
using System;
using System.IO;
using System.Collections.Generic;

using RENRITIA.DrawLib;
using RENRITIA.Utils;
using Node;
using Node.Comm;

namespace RENRITIA.JALLAZO
{
   [Serializable]
   class DataRMS : CDataBase
   {
      #region Mask

      /// <summary>
      /// Gives each of the three settings one mask flag per channel, all on, so a fresh preset
      /// restores every value.
      /// </summary>
      void InitMask()
      {
         Mask_Hold_Time_ms = new bool[N];
         Mask_RMS_Hold = new bool[N];
         Mask_Indefinite_RMS_Hold = new bool[N];
         TurnAllMask(true);
      }

      public override void ResizeMask()
      {
         // Acts only when the count differs; the mask arrays are grown or cut to N with true as
         // the fill argument, so added channels are restored by default.
         if (!(N == Mask_Hold_Time_ms.Length))
         {
            Util.ResizeTo(ref Mask_Hold_Time_ms, N, true);
            Util.ResizeTo(ref Mask_RMS_Hold, N, true);
            Util.ResizeTo(ref Mask_Indefinite_RMS_Hold, N, true);
         }
      }

      public override void TurnAllMask(bool on)
      {
         for (int i = 0; i < N; i++)
         {
            Mask_Hold_Time_ms[i] = on;
            Mask_RMS_Hold[i] = on;
            Mask_Indefinite_RMS_Hold[i] = on;
         }
      }
      #endregion
      #region Preset

      public override CDataBase ClonePresetFromMe()
      {
         // MemberwiseClone copies references, so the three value lists are cloned onto the new
         // object; the name arrays and Status stay shared with the source.
         DataRMS ret = (DataRMS)this.MemberwiseClone();
         ret.IsPreset = true;

         ret.Hold_Time_ms = Hold_Time_ms.Clone(ret);
         ret.RMS_Hold = RMS_Hold.Clone(ret);
         ret.Indefinite_RMS_Hold = Indefinite_RMS_Hold.Clone(ret);

         ret.CopyMaskFrom(this);
         return ret;
      }

      public override void RestoreMeToMain(CDataBase coredata)
      {
         DataRMS core = (DataRMS)coredata;
         // Loops over the preset's N, so core must have at least that many entries. Example: with
         // Mask_RMS_Hold[1] false, core keeps its own RMS_Hold[1] while the other masked values
         // are overwritten.
         for (int i = 0; i < N; i++)
         {
            if (Mask_Hold_Time_ms[i]) core.Hold_Time_ms[i] = Hold_Time_ms[i];
            if (Mask_RMS_Hold[i]) core.RMS_Hold[i] = RMS_Hold[i];
            if (Mask_Indefinite_RMS_Hold[i]) core.Indefinite_RMS_Hold[i] = Indefinite_RMS_Hold[i];
         }
      }

      public override void CopyMaskFrom(CDataBase dataPreset)
      {
         DataRMS p = (DataRMS)dataPreset;
         // Fresh copies, so later mask edits on either object do not reach the other.
         Mask_Hold_Time_ms = Util.CloneBools(p.Mask_Hold_Time_ms);
         Mask_RMS_Hold = Util.CloneBools(p.Mask_RMS_Hold);
         Mask_Indefinite_RMS_Hold = Util.CloneBools(p.Mask_Indefinite_RMS_Hold);
         MaskOn = p.MaskOn;
      }
      #endregion

      #region Init

      public bool[] Mask_Hold_Time_ms;
      public bool[] Mask_RMS_Hold;
      public bool[] Mask_Indefinite_RMS_Hold;

      public int N;
      public int ChannelIndex;
      public string[] Channel;
      public Decimals Hold_Time_ms;
      public Bools RMS_Hold;
      public Bools Indefinite_RMS_Hold;
      public string[] Meter_Label;
      public string[] Channel_Identifier;

      public float[] Status;
      public List<CTimeValue>[] HistoryStatus;

      public DataRMS(CModule module, int n)
         : base(module)
      {
         // Suppresses command firing while the defaults are written through the value lists;
         // cleared again at the end.
         __NoFire = true;

         TField f;
         f = DataTbl.Fields.AddNumericField("Hold Time (ms)", "", MyNumericDataType.hz, 0, 2000);

         N = n;
         ChannelIndex = 0;
         Channel = new string[n];
         Hold_Time_ms = new Decimals(N, this, 2386, DT._float);
         RMS_Hold = new Bools(N, this, 3402, DT._bool);
         Indefinite_RMS_Hold = new Bools(N, this, 2450, DT._bool);

         Meter_Label = new string[n];
         Channel_Identifier = new string[n];

         Status = new float[n];
         for (int i = 0; i < n; i++)
         {
            Channel[i] = "Channel " + (i + 1).ToString();
            Hold_Time_ms[i] = 0;
            RMS_Hold[i] = false;
            Indefinite_RMS_Hold[i] = false;
            Meter_Label[i] = "Chan " + (i + 1).ToString();
            Channel_Identifier[i] = (i + 1).ToString();
            Status[i] = -100;

         }

         InitMask();
         __NoFire = false;
      }



      public override void ResizeCoreData()
      {
         // Channel count follows the module's input count, and nothing changes when it already
         // matches N. ChannelIndex is reset because the old selection may fall outside the new
         // size.
         int n = Module.ModuleProto.nIn;
         if (!(N == n))
         {
            Util.ResizeTo(ref Channel, n, "Channel X");
            Hold_Time_ms.ResizeTo(n);
            RMS_Hold.ResizeTo(n, false);
            Indefinite_RMS_Hold.ResizeTo(n, false);
            Util.ResizeTo(ref Meter_Label, n, "Chan X");
            Util.ResizeTo(ref Channel_Identifier, n, "X");
            Util.ResizeTo(ref Status, n, -100);

            ChannelIndex = 0;
            N = n;
         }
      }

      public override bool ReadDSP(BinaryReader rd, CReadArgs e)
      {
         if (!base.ReadDSP(rd, e)) return false;

         // Layout: base data, N, then for device files ChannelIndex and the Channel names, the
         // three value lists, and for device files Meter_Label and Channel_Identifier; WriteDSP
         // writes the same order. In other read types the name arrays are left as they were.
         N = rd.ReadInt32();
         if (e.RWType == lbeRWType.DeviceFile) { ChannelIndex = rd.ReadInt32(); Channel = ReadWriteHelper.ReadStringArray(rd); }

         Hold_Time_ms.ReadDSP(rd, e);
         RMS_Hold.ReadDSP(rd, e);
         Indefinite_RMS_Hold.ReadDSP(rd, e);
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
         if (e.RWType == lbeRWType.DeviceFile) { wt.Write(ChannelIndex); ReadWriteHelper.WriteStringArray(wt, Channel); }

         Hold_Time_ms.WriteDSP(wt, e);
         RMS_Hold.WriteDSP(wt, e);
         Indefinite_RMS_Hold.WriteDSP(wt, e);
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
         // Out-of-range indexes, including negatives, give an empty string; output identifiers are
         // the same strings.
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
