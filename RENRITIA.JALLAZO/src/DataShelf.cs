/*
 * Holds one shelving filter's settings (cutoff frequency, gain, bypass) and an identifier, with a
 * one-entry mask per setting for presets. The property setters send a command only when the value
 * changes and __NoFire is false, and they mark the preset as changed unless __NoPresetValueChanged
 * is set. IsHigh picks the starting cutoff and is streamed with the settings.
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
   class DataShelf : CDataBase
   {
      #region Mask

      /// <summary>
      /// Each setting has a single mask flag at index 0, all on by default.
      /// </summary>
      void InitMask()
      {
         Mask_Cutoff_Frequency = new bool[1];
         Mask_Gain = new bool[1];
         Mask_Bypass = new bool[1];
         
         TurnAllMask(true);
      }

      public override void TurnAllMask(bool on)
      {
         Mask_Cutoff_Frequency[0] = on;
         Mask_Gain[0] = on;
         Mask_Bypass[0] = on;
      }
      #endregion
      #region Preset

      public override CDataBase ClonePresetFromMe()
      {
         // The settings are value types or a string, so the shallow copy is enough; only the mask
         // arrays get fresh copies.
         DataShelf ret = (DataShelf)this.MemberwiseClone();
         ret.IsPreset = true;

         ret.CopyMaskFrom(this);
         return ret;
      }

      public override void RestoreMeToMain(CDataBase coredata)
      {
         DataShelf core = (DataShelf)coredata;
         // Writes the backing fields directly, so restoring sends no commands and does not set
         // PresetValueChanged on the main data.
         if (Mask_Cutoff_Frequency[0]) core._Cutoff_Frequency = Cutoff_Frequency;
         if (Mask_Gain[0]) core._Gain = Gain;
         if (Mask_Bypass[0]) core._Bypass = Bypass;
      }

      public override void CopyMaskFrom(CDataBase dataPreset)
      {
         DataShelf p = (DataShelf)dataPreset;
         Mask_Cutoff_Frequency = Util.CloneBools(p.Mask_Cutoff_Frequency);
         Mask_Gain = Util.CloneBools(p.Mask_Gain);
         Mask_Bypass = Util.CloneBools(p.Mask_Bypass);
         MaskOn = p.MaskOn;
      }
      #endregion

      #region Init
      public bool[] Mask_Cutoff_Frequency;
      public bool[] Mask_Gain;
      public bool[] Mask_Bypass;

      public bool IsHigh;

      private decimal _Cutoff_Frequency;
      public decimal Cutoff_Frequency
      {
         get { return _Cutoff_Frequency; }
         set
         {
            // Equal values are ignored, so repeated assignment neither fires a command nor marks
            // the preset changed.
            if (_Cutoff_Frequency != value)
            {
               _Cutoff_Frequency = value;
               if (!__NoFire) FireCmd(2247, DT._float, value);
               if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
         }
      }

      private decimal _Gain;
      public decimal Gain
      {
         get { return _Gain; }
         set
         {
            if (_Gain != value)
            {
               _Gain = value;
               if (!__NoFire) FireCmd(2253, DT._float, value);
               if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
         }
      }

      private bool _Bypass;
      public bool Bypass
      {
         get { return _Bypass; }
         set
         {
            if (_Bypass != value)
            {
               _Bypass = value;
               if (!__NoFire) FireCmd(74, DT._bool, value);
               if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
         }
      }

      public string Channel_Identifier;

      public DataShelf(CModule module, bool isHigh)
         : base(module)
      {
         // Set during construction so the default cutoff assignment below sends no command.
         __NoFire = true;


         /// Build data Table
         TField f;

         // Sample rate is shown but not editable; cutoff has bounds 20 and 20000 with steps of 200
         // and two decimals, gain has bounds -27 and 9 with steps of 0.1 and one decimal.
         f = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "", MyNumericDataType.decimal1, 0, 0);
         f.EditorEnabled = false;
         f = DataTbl.Fields.AddNumericField("Cutoff Frequency", "", MyNumericDataType.hz, 20, 20000);
         f.EditorIncrement = 200;
         f.DecimalCount = 2;
         f = DataTbl.Fields.AddNumericField("Filter Gain (dB)", "", MyNumericDataType.hz, -27, 9);
         f.EditorIncrement = 0.1M;
         f.DecimalCount = 1;

         /// Build Data Properties
         IsHigh = isHigh;

         // True gives a starting cutoff of 80, false gives 16000; this goes through the setter,
         // while Gain and Bypass are set on their backing fields.
         if (IsHigh)
            Cutoff_Frequency = 80;
         else
            Cutoff_Frequency = 16000;

         _Gain = default(decimal);
         _Bypass = false;
         Channel_Identifier = "";


         InitMask();
         __NoFire = false;
      }

      public override bool ReadDSP(BinaryReader rd, CReadArgs e)
      {
         if (!base.ReadDSP(rd, e)) return false;

         // Reads through the setters, so differing values can fire commands unless __NoFire is
         // set. The order matches WriteDSP: base data, IsHigh, cutoff, gain, bypass, then the
         // identifier for device files.
         IsHigh = rd.ReadBoolean();
         Cutoff_Frequency = rd.ReadDecimal();
         Gain = rd.ReadDecimal();
         Bypass = rd.ReadBoolean();
         if (e.RWType == lbeRWType.DeviceFile)
         {
            Channel_Identifier = rd.ReadString();
         }

         return true;
      }

      public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
      {
         base.WriteDSP(wt, e);

         wt.Write(IsHigh);
         wt.Write(_Cutoff_Frequency);
         wt.Write(_Gain);
         wt.Write(_Bypass);
         if (e.RWType == lbeRWType.DeviceFile)
         {
            wt.Write(Channel_Identifier);
         }

         return true;
      }

      #endregion


      /// <summary>
      /// The single identifier serves every index on both sides.
      /// </summary>
      public override string GetInputIdentifier(int nIndex)
      {
         return Channel_Identifier;
      }

      public override string GetOutputIdentifier(int nIndex)
      {
         return GetInputIdentifier(nIndex);
      }


      public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
      {
         base.CheckingLinkSignal(sender, e);
         // Passes a signal only straight through: link 0 to 0 passes, link 0 to 1 is cancelled.
         if (e.InputLinkIndex == e.OutputLinkIndex)
            e.Cancel = false;
         else
            e.Cancel = true;
      }
   }
}
