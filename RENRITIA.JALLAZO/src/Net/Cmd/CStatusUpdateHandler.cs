/*
 * Decodes binary status reports from the device and writes the values into the core data of the
 * matching design module, then refreshes that module's dialog if it is open. HandleStatusUpdate
 * looks the module up by instance ID and picks a per-type handler from its ModuleProto.ModuleType.
 * Each handler first checks the attribute code and payload length it expects, reads floats, ints
 * or bit masks at fixed offsets from cmd starting at offset, and converts levels with Util.DB10 or
 * Util.DB20. Most handlers then call UpdateStatus on the form in module.ControlDlg. The AEC
 * handler instead queues a CStatusItem on the design view's StatusUpdateCenter, and the room
 * combiner handler marshals its refresh onto the form's thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENRITIA.StatusUpdate;
using System.Diagnostics;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO.Net.Cmd
{
    /// <summary>
    /// Stateless apart from the client reference, so one instance can serve every incoming report;
    /// all per-module state lives in each module's CoreData.
    /// </summary>
    public class CStatusUpdateHandler
    {
        /// <summary>
        /// Source of the current DesignView, which is used to resolve modules by instance ID and,
        /// for AEC reports, to reach the StatusUpdateCenter queue.
        /// </summary>
        RENRITIA.JALLAZO.CClient Client;

        #region constructor
        /// <summary>
        /// Keeps only the client reference. The design view is read from it on every report rather
        /// than cached, so a view opened or replaced later is still picked up.
        /// </summary>
        public CStatusUpdateHandler(RENRITIA.JALLAZO.CClient client)
        {
            this.Client = client;
        }

        #endregion

        #region status request

        /// <summary>
        /// Entry point for one status report. cmd holds the raw bytes, the payload starts at offset
        /// and is len bytes long, and attrType tells the handler which kind of report it is.
        /// </summary>
        public void HandleStatusUpdate(int instanceID, int attrType, byte[] cmd, int offset, int len)
        {
            // Reports that arrive while no design view is loaded are dropped, because there is no
            // module to update.
            if (Client.DesignView == null) return;

            // A report for an instance ID that is not in the current design is ignored silently.
            CModule modReturn = Client.DesignView.FindModuleById(instanceID);

            if (modReturn == null) return;

            // Module types with no branch below fall through and the report is discarded. Every
            // handler also rejects reports whose attribute code or length it does not expect, so a
            // mismatch never throws here.
            if (modReturn.ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
            {
                StatusUpdateDMInput(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.DM_AEC)
            {
                StatusUpdateDMAec(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.USB_Input)
            {
                StatusUpdateUSBInput(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.USB_Output)
            {
                StatusUpdateUSBOutput(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
            {
                StatusUpdateRoomCombiner(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
            {
                StatusUpdateAutoMixerGainSharing(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
            {
                StatusUpdateFeedback(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler)
            {
                StatusUpdateLeveler(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter)
            {
                StatusUpdateCompLimiter(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate)
            {
                StatusUpdateNoiseGate(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC)
            {
                StatusUpdateANC(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
            {
                StatusUpdateAGC(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
            {
                StatusUpdateSourceSelection(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection_Stereo)
            {
                StatusUpdateSourceSelectionStereo(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec || modReturn.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged
                || modReturn.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp || modReturn.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
            {
                // The four level control variants share one handler. Inside it, ganging decides
                // how many values are read.
                StatusUpdateLevel(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Control_Mute || modReturn.ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged)
            {
                StatusUpdateMute(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present)
            {
                StatusUpdateSigPresent(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Meter_Logic)
            {
                StatusUpdateMeterLogic(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Meter_Peak)
            {
                StatusUpdatePeak(modReturn, attrType, cmd, offset, len);
            }
            else if (modReturn.ModuleProto.ModuleType == EnumModuleType.Meter_RMS)
            {
                StatusUpdateRMS(modReturn, attrType, cmd, offset, len);
            }
        }

        

        /// <summary>
        /// Ten-channel input peak report: exactly 40 bytes, made up of ten consecutive 4-byte
        /// floats, one for each channel.
        /// </summary>
        private void StatusUpdateDMInput(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3613) return;
            // 40 = 10 channels × 4 bytes. Any other size is treated as a different or damaged
            // report.
            if (len != 40) return;

            var dataDmInput = (DataDmInput)(module.CoreData);

            float[] peakVal = new float[10];

            for (int i = 0; i < 10; i++)
            {
                // The return value of CheckNaN is not tested here, so whatever value it produces
                // for a channel is stored even when the check reports a problem.
                Util.CheckNaN(cmd, offset + i * 4, "JALLAZO Input Peak[" + i.ToString() + "] status", out peakVal[i]);
            }

            // All ten values are decoded into a local array before Peak is touched, so the
            // decoding loop never leaves Peak half written.
            for (int i = 0; i < 10; i++)
            {
                dataDmInput.Peak[i] = peakVal[i];
            }

            FormDmInput formDmInput = (FormDmInput)(module.ControlDlg);

            // The dialog may never have been opened, or may already be closed. Only a live form is
            // refreshed; the core data is updated either way.
            if (formDmInput != null && !formDmInput.IsDisposed)
            {
                formDmInput.UpdateStatus();
            }
        }

        /// <summary>
        /// AEC report covering several channels, made of fixed 25-byte records: one byte of channel
        /// index followed by six 4-byte floats. The parsed records update the module's data and are
        /// also queued for the design view.
        /// </summary>
        private void StatusUpdateDMAec(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            // Accepts the six attribute codes from 3605 through 3610 inclusive.
            if (attrType < 3605 || attrType >= 3611) return;

            // Record size: 1 index byte + 6 floats × 4 bytes = 25.
            int nSize = 25;
            // get out channels
            Debug.Assert(module.ModuleProto.nIn == module.ModuleProto.nOut);
            // The assert expects equal input and output counts, and the input count caps how many
            // records are applied.
            int nChInputs = module.ModuleProto.nIn;

            // Only a payload of exactly 4 records (100 bytes) is processed. Any other length
            // leaves the module untouched and queues nothing.
            bool lenValid = (len == 4 * nSize);

            if (lenValid)
            {
                List<AecStatus> aecStatusList = new List<AecStatus>();

                // With len fixed at 100, len / nSize is 4. A 2-channel AEC therefore applies only
                // the first 2 records, and a 6-channel AEC applies all 4.
                int nReports = Math.Min(nChInputs, len / nSize);

                for (int i = 0; i < nReports; ++i)
                {

                    // Record i starts at offset + 25·i. For example, record 2 begins 50 bytes into
                    // the payload.
                    int aecStatusOffset = offset + nSize * i;
                    byte[] aecStatusBytes = new byte[nSize];
                    // The record is copied into its own buffer so that ParseAecStatus can use
                    // fixed offsets from zero.
                    System.Array.Copy(cmd, aecStatusOffset, aecStatusBytes, 0, aecStatusBytes.Length);

                    // update aec status 
                    AecStatus aecStatus = ParseAecStatus(aecStatusBytes);            
                    // The core data is updated per record, in report order, before the whole list
                    // is queued.
                    UpdateAecStatus(module, aecStatus);
                    aecStatusList.Add(aecStatus);

                    // Channel 0's values are echoed to the console for every report.
                    if (aecStatus.ChannelIndex == 0)
                        Util.PrintConsole(aecStatus.ERL + "  " + aecStatus.ERLE + "  " + aecStatus.Mic + "  " + aecStatus.Out + "  " + aecStatus.Ref + "  " + aecStatus.TER);

                }


                // The parsed records are bundled with the module and attribute code, so whatever
                // consumes StatusUpdateCenter gets the same values that were written into the core
                // data.
                CStatusItem item = new CStatusItem(module, attrType, aecStatusList.ToArray());

                Client.DesignView.StatusUpdateCenter.Add(item);

            }

        }


        /// <summary>
        /// Turns one 25-byte AEC record into an AecStatus. The raw floats are read first and then
        /// replaced in place by their dB-converted values.
        /// </summary>
        private AecStatus ParseAecStatus(byte[] data)
        {
            AecStatus ret;
            ret = new AecStatus();

            // The channel index is a single unsigned byte, so it ranges from 0 to 255.
            ret.ChannelIndex = data[0];

            // The six floats sit at byte offsets 1, 5, 9, 13, 17 and 21, each following directly
            // after the previous one.
            Util.CheckNaN(data, 1, "AEC Ref[" + ret.ChannelIndex.ToString() + "] status", out ret.Ref);
            Util.CheckNaN(data, 5, "AEC Mic[" + ret.ChannelIndex.ToString() + "] status", out ret.Mic);
            Util.CheckNaN(data, 9, "AEC Out[" + ret.ChannelIndex.ToString() + "] status", out ret.Out);
            Util.CheckNaN(data, 13, "AEC ERL[" + ret.ChannelIndex.ToString() + "] status", out ret.ERL);
            Util.CheckNaN(data, 17, "AEC ERLE[" + ret.ChannelIndex.ToString() + "] status", out ret.ERLE);
            Util.CheckNaN(data, 21, "AEC TER[" + ret.ChannelIndex.ToString() + "] status", out ret.TER);

            // Ref, Mic and Out get the same +27 offset used by the ANC, AGC and meter handlers.
            // ERL, ERLE and TER are converted with DB10 and no offset.
            ret.Ref = 27 + Util.DB10(ret.Ref);
            ret.Mic = 27 + Util.DB10(ret.Mic);
            ret.Out = 27 + Util.DB10(ret.Out);
            ret.ERL = Util.DB10(ret.ERL);
            ret.ERLE = Util.DB10(ret.ERLE);
            ret.TER = Util.DB10(ret.TER);

            return ret;
        }

        /// <summary>
        /// Passes one parsed record to the module's DataDmAec, which decides what to store for that
        /// channel.
        /// </summary>
        private void UpdateAecStatus(CModule module, AecStatus aecStatus)
        {

            DataDmAec data = (DataDmAec)(module.CoreData);


            // The cast yields null when CoreData is null, and this check makes that case a no-op.
            if (data != null)
                data.UpdateAecStatus(aecStatus);
        }


        /// <summary>
        /// USB input report of exactly 10 bytes: two 4-byte peak floats, then one connected byte
        /// and one streaming byte.
        /// </summary>
        private void StatusUpdateUSBInput(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3632) return;
            // 10 = 2 floats × 4 bytes + 2 flag bytes.
            if (len != 10) return;

            var dataUSBInput = (DataUSBInput)(module.CoreData);

            float[] peakVal = new float[2];

            for (int i = 0; i < 2; i++)
            {
                // Peak floats are read at offset+0 and offset+4. As in the DM input handler, a
                // CheckNaN failure does not stop the value from being stored.
                Util.CheckNaN(cmd, offset + i * 4, "USB Peak[" + i.ToString() + "] status", out peakVal[i]);
            }

            for (int i = 0; i < 2; i++)
            {
                dataUSBInput.Peak[i] = peakVal[i];
            }
            // Any non-zero flag byte counts as true, so 0x01 and 0xFF both mean connected.
            dataUSBInput.Connected = (cmd[offset + 8] != 0);
            dataUSBInput.Streaming = (cmd[offset + 9] != 0);

            // The local is named formDmInput, but it holds the USB input dialog.
            FormUSBInput formDmInput = (FormUSBInput)(module.ControlDlg);

            if (formDmInput != null && !formDmInput.IsDisposed)
            {
                formDmInput.UpdateStatus();
            }

        }


        /// <summary>
        /// USB output report of exactly 2 bytes: a connected flag followed by a streaming flag,
        /// each true when non-zero.
        /// </summary>
        private void StatusUpdateUSBOutput(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3633) return;
            if (len != 2) return;

            var dataUSBOutput = (DataUSBOutput)(module.CoreData);

            // Byte 0 is connected and byte 1 is streaming. This is the same order as the two
            // trailing bytes of the USB input report.
            dataUSBOutput.Connected = (cmd[offset] != 0);
            dataUSBOutput.Streaming = (cmd[offset + 1] != 0);

            FormUSBOutput formDmInput = (FormUSBOutput)(module.ControlDlg);

            if (formDmInput != null && !formDmInput.IsDisposed)
            {
                formDmInput.UpdateStatus();
            }
        }


        /// <summary>
        /// Gain-sharing automixer report: one 4-byte float per input, converted with DB20 into
        /// Status.
        /// </summary>
        private void StatusUpdateAutoMixerGainSharing(CModule module, int attrType, byte[] cmd, int offset, int len)
        {

            // Every attribute code from 4361 upward is accepted, not just one value.
            if (attrType < 4361) return;
            if (len % 4 != 0) return; // not divide by 4
            if (len > 128) return; // > 32 inputs


            // The payload size must be a multiple of 4 and at most 128 bytes. The number of floats
            // actually read comes from dataGS.N, not from len.
            var dataGS = (DataAutoGainSharing)(module.CoreData);

            int N = dataGS.N;

            float[] dataVal = new float[N];

            // The first pass only decodes. A single failed value returns before any Status entry
            // is written, so a bad report never leaves the meters partly updated.
            for (int i = 0; i < N; i++)
            {
                if (!Util.CheckNaN(cmd, offset + 4 * i,
                    "GS AutoMixer[" + i.ToString() + "] status",
                    out dataVal[i]))
                {
                    Log.Error("Error GS AutoMixer status, discard!");
                    return;
                }
            }

            for (int i = 0; i < N; i++)
            {
                // The second pass converts each linear value with DB20 and stores it. It runs only
                // after every value has passed the first pass.
                float val = Util.DB20(dataVal[i]);

                Log.Debug("GS AutoMixer status(" + i.ToString() + "): " + val.ToString());

                dataGS.Status[i] = val;
            }

            FormAutoMixerGainSharing dlg = (FormAutoMixerGainSharing)(module.ControlDlg);

            if (dlg != null && !dlg.IsDisposed)
            {
                // Only the meter sub-form is refreshed. If that sub-form is not open, nothing is
                // redrawn, although Status has already been updated.
                if (dlg.FormMeter != null)
                    dlg.FormMeter.UpdateStatus();
            }

        }

        /// <summary>
        /// Room combiner report. It is parsed field by field into local arrays and committed to
        /// DataRoomCombiner only after the whole payload decodes, so a bad float anywhere leaves
        /// the core data unchanged.
        /// </summary>
        private void StatusUpdateRoomCombiner(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            // Only attribute 4150 is handled; the length check follows below.
            if (attrType != 4150) return; // Room Combiner

            var data = (DataRoomCombiner)(module.CoreData);

            // The room count from the core data sizes every per-room block. The device must report
            // the same count the design holds, otherwise the length check fails.
            int nRoom = data.RoomCount;

            // Eight per-room blocks of 4 bytes make 32·nRoom, plus 8 for the two mute masks, plus
            // one or two wall words. For example, 4 rooms and 20 walls give 8 + 128 + 4 = 140
            // bytes; 4 rooms and 40 walls give 144.
            int szPayload = 8 + 32 * nRoom + (data.WallCount <= 32 ? 4 : 8);

            string sDebug = "";

            // The exact size is required because every later read uses a fixed offset derived from
            // nRoom.
            if (len != szPayload) return;

            {
                // val is shared by all the float reads below and always holds the value most
                // recently decoded.
                float val;

                // LevelOut
                decimal[] levelOut = new decimal[nRoom];
                // Block 1 holds one output level float per room, converted with DB20 and stored as
                // decimal.
                for (int i = 0; i < nRoom; i++)
                {
                    if (!Util.CheckNaN(cmd, offset + 4 * i,
                        "RoomCombiner status LevelOut[" + i.ToString() + "]  ",
                        out val))
                    {
                        Log.Error("Error RoomCombiner status, discard!");
                        return;
                    }

                    // Only LevelOut and LevelSource are converted with DB20. The Max/Min blocks
                    // further down are stored as the raw floats.
                    levelOut[i] = (decimal)Util.DB20(val);

                    sDebug += Environment.NewLine + "LevelOut" + (i+1).ToString() + " = "
                        + Util.BytesToHex(cmd, offset + 4 * i, 4) + " = " + val.ToString()
                        + " = DB " + levelOut[i].ToString();
                }
                // offset is advanced past each block so that the next block's reads start at zero
                // within it. After LevelOut and LevelSource, offset has moved 8·nRoom bytes.
                offset += 4 * nRoom;

                // LevelSource
                decimal[] levelSrc = new decimal[nRoom];
                for (int i = 0; i < nRoom; i++)
                {
                    if (!Util.CheckNaN(cmd, offset + 4 * i,
                        "RoomCombiner status LevelSource[" + i.ToString() + "]  ",
                        out val))
                    {
                        Log.Error("Error RoomCombiner status, discard!");
                        return;
                    }

                    levelSrc[i] = (decimal)Util.DB20(val);

                    sDebug += Environment.NewLine + "LevelSource" + (i + 1).ToString() + " = "
                        + Util.BytesToHex(cmd, offset + 4 * i, 4) + " = " + val.ToString()
                        + " = DB " + levelSrc[i].ToString();
                }

                offset += 4 * nRoom;

                // MuteOut
                bool[] muteOut = new bool[nRoom];
                // Mute states arrive as a 32-bit mask in which bit i belongs to room i. A mask of
                // 0b0101 mutes rooms 1 and 3 (indexes 0 and 2).
                int state1 = BitConverter.ToInt32(cmd, offset);
                for (int i = 0; i < data.RoomCount; i++)
                {
                    // Bits at or above RoomCount are ignored. Rooms beyond 32 would need bits the
                    // mask does not have.
                    muteOut[i] = (((state1 >> i) & 1) > 0);
                }
                sDebug += Environment.NewLine + "MuteOut = " + Util.BytesToHex(cmd, offset, 4);

                offset += 4;

                // MuteSource
                bool[] muteSrc = new bool[nRoom];
                int state2 = BitConverter.ToInt32(cmd, offset);
                for (int i = 0; i < data.RoomCount; i++)
                {
                    muteSrc[i] = (((state2 >> i) & 1) > 0);
                }
                sDebug += Environment.NewLine + "MuteSource = " + Util.BytesToHex(cmd, offset, 4);

                offset += 4;

                // Source
                int[] src = new int[nRoom];
                // Each room's selected source is read as a 32-bit integer and stored unchanged.
                for (int i=0; i<nRoom; ++i)
                {
                    src[i] = BitConverter.ToInt32(cmd, offset + 4 * i);
                    sDebug += Environment.NewLine + "Source" + (i + 1).ToString() + " = " + Util.BytesToHex(cmd, offset + 4 * i, 4);
                }
                offset += 4 * nRoom;


                // RoomGroup
                int[] roomGroup = new int[nRoom];
                // Each room's group number is read as a 32-bit integer. Rooms sharing a value
                // appear to be combined, but the meaning is left to DataRoomCombiner.
                for (int i = 0; i < nRoom; ++i)
                {
                    roomGroup[i] = BitConverter.ToInt32(cmd, offset + 4 * i);
                    sDebug += Environment.NewLine + "RoomGroup" + (i + 1).ToString() + " = " + Util.BytesToHex(cmd, offset + 4 * i, 4);
                }
                offset += 4 * nRoom;

                // WallState1
                int wallState1 = BitConverter.ToInt32(cmd, offset);
                // The first wall word is always present. The second one is present only when
                // WallCount exceeds 32, which matches the extra 4 bytes allowed in szPayload.
                sDebug += Environment.NewLine + "WallState1 = " + Util.BytesToHex(cmd, offset, 4);
                offset += 4;

                // WallState2
                if (data.WallCount > 32)
                {
                    int wallState2 = BitConverter.ToInt32(cmd, offset);
                    sDebug += Environment.NewLine + "WallState2 = " + Util.BytesToHex(cmd, offset, 4);
                    offset += 4;

                    data.WallState2 = wallState2;
                }

                // LevelOutMax
                decimal[] levelOutMax = new decimal[nRoom];
                // The four limit blocks (LevelOutMax, LevelOutMin, LevelSourceMax, LevelSourceMin)
                // follow the wall words in this fixed order, each with one float per room.
                for (int i = 0; i < nRoom; i++)
                {
                    if (!Util.CheckNaN(cmd, offset + 4 * i,
                        "RoomCombiner status LevelOutMax[" + i.ToString() + "]  ",
                        out val))
                    {
                        Log.Error("Error RoomCombiner status, discard!");
                        return;
                    }

                    // Stored without DB conversion, unlike LevelOut and LevelSource.
                    levelOutMax[i] = (decimal)val;

                    sDebug += Environment.NewLine + "LevelOutMax" + (i + 1).ToString() + " = "
                        + Util.BytesToHex(cmd, offset + 4 * i, 4) + " = " + val.ToString();
                }
                offset += 4 * nRoom;

                // LevelOutMin
                decimal[] levelOutMin = new decimal[nRoom];
                for (int i = 0; i < nRoom; i++)
                {
                    if (!Util.CheckNaN(cmd, offset + 4 * i,
                        "RoomCombiner status LevelOutMin[" + i.ToString() + "]  ",
                        out val))
                    {
                        Log.Error("Error RoomCombiner status, discard!");
                        return;
                    }

                    levelOutMin[i] = (decimal)val;

                    sDebug += Environment.NewLine + "LevelOutMin" + (i + 1).ToString() + " = "
                        + Util.BytesToHex(cmd, offset + 4 * i, 4) + " = " + val.ToString();
                }
                offset += 4 * nRoom;

                // LevelSourceMax
                decimal[] levelSrcMax = new decimal[nRoom];
                for (int i = 0; i < nRoom; i++)
                {
                    if (!Util.CheckNaN(cmd, offset + 4 * i,
                        "RoomCombiner status LevelSourceMax[" + i.ToString() + "]  ",
                        out val))
                    {
                        Log.Error("Error RoomCombiner status, discard!");
                        return;
                    }

                    levelSrcMax[i] = (decimal)val;

                    sDebug += Environment.NewLine + "LevelSourceMax" + (i + 1).ToString() + " = "
                        + Util.BytesToHex(cmd, offset + 4 * i, 4) + " = " + val.ToString();
                }
                offset += 4 * nRoom;

                // LevelSourceMin
                decimal[] levelSrcMin = new decimal[nRoom];
                for (int i = 0; i < nRoom; i++)
                {
                    if (!Util.CheckNaN(cmd, offset + 4 * i,
                        "RoomCombiner status LevelSourceMin[" + i.ToString() + "]  ",
                        out val))
                    {
                        Log.Error("Error RoomCombiner status, discard!");
                        return;
                    }

                    levelSrcMin[i] = (decimal)val;

                    sDebug += Environment.NewLine + "LevelSourceMin" + (i + 1).ToString() + " = "
                        + Util.BytesToHex(cmd, offset + 4 * i, 4) + " = " + val.ToString();
                }
                offset += 4 * nRoom;

                // The hex dump logged here includes every field read so far, so a mismatched
                // layout can be checked against the raw bytes.
                Log.Debug(sDebug);


                // update coredata
                data.LevelOut = levelOut;
                // Each field is replaced by a new array rather than filled in place. WallState2
                // was already stored above, and only when present.
                data.LevelSource = levelSrc;
                data.MuteOut = muteOut;
                data.MuteSource = muteSrc;
                data.Source = src;
                data.RoomGroup = roomGroup;
                data.WallState1 = wallState1;

                data.LevelOutMax = levelOutMax;
                data.LevelOutMin = levelOutMin;
                data.LevelSourceMax = levelSrcMax;
                data.LevelSourceMin = levelSrcMin;

                // When the dialog is open, the UI is refreshed from the new core data. When it is
                // closed, the data's cell representation is updated directly instead, so the next
                // time the dialog opens it shows the new values.
                FormRoomCombiner formRoomCombiner = (FormRoomCombiner)(module.ControlDlg);

                if (formRoomCombiner != null
                    && !formRoomCombiner.IsDisposed)
                {
                    // Invoke runs the refresh on the thread that owns the form. The status report
                    // may arrive on another thread, and WinForms controls must be updated on their
                    // own thread.
                    formRoomCombiner.Invoke(new MethodInvoker(formRoomCombiner.UpdateUIFromCoreData));

                    // 如果正在打开编辑房间的窗口，需要更新UI状态
                    foreach (FormRoomCombinerEditRoom edit in formRoomCombiner.EditRooms)
                    {
                        // Each open edit-room window is refreshed the same way, through its own
                        // Invoke.
                        edit.Invoke(new MethodInvoker(edit.UpdateUIFromCoreData));
                    }
                }
                else
                {
                    data.UpdateCellsDataDirectly();
                }

                // The backup is taken after the new state is committed. The property-changed event
                // then tells listeners that the module changed.
                data.BackupData();
                module.RaiseModulePropertyChanged();
            }
        }
        /// <summary>
        /// Feedback suppressor report: a list of 14-byte band records, each holding an int16 band
        /// index and three floats for frequency, level and bandwidth. Bands missing from the report
        /// are reset to defaults.
        /// </summary>
        private void StatusUpdateFeedback(CModule module, int attrType, byte[] cmd, int offset, int len)
        {

            // Only attribute 3619 is handled.
            if (attrType != 3619) return;

            // The length must be a whole number of records. An empty payload passes and gives
            // nBands = 0, so every unfixed band is reset.
            if (len % 14 != 0) return;

            // For example, len = 42 gives 3 records.
            int nBands = len / 14;

            var dataFeedback = (DataFeedback)(module.CoreData);

            int[] index = new int[nBands];
            float[] frequency = new float[nBands];
            float[] level = new float[nBands];
            float[] bandwidth = new float[nBands];

            for (int i=0; i<nBands; i++)
            {
                // Each record starts with a little-endian int16 band index, followed by floats at
                // +2, +6 and +10.
                index[i] = BitConverter.ToInt16(cmd, offset + 14 * i + 0);


                // Any undecodable float discards the whole report before the core data is changed.
                if (!Util.CheckNaN(cmd, offset + 14 * i + 2,
                    "Feedback[" + i.ToString() + "] status",
                    out frequency[i]))
                {
                    Log.Error("Error Feedback status, discard!");
                    return;
                }

                                
                if (!Util.CheckNaN(cmd, offset + 14 * i + 6,
                    "Feedback[" + i.ToString() + "] status",
                    out level[i]))
                {
                    Log.Error("Error Feedback status, discard!");
                    return;
                }

                if (!Util.CheckNaN(cmd, offset + 14 * i + 10,
                    "Feedback[" + i.ToString() + "] status",
                    out bandwidth[i]))
                {
                    Log.Error("Error Feedback status, discard!");
                    return;
                }

            }

            // A single out-of-range field in any record rejects the whole report.
            bool valid = true;
            for (int i=0; i<nBands; i++)
            {
                int j = index[i];
                // Accepts indexes from 0 up to dataFeedback.N inclusive.
                if (j < 0 || j > dataFeedback.N) // index overflow
                {
                    valid = false; break;
                }
                // The frequency must be between 16 and 24000, the level between -30 and 0, and the
                // bandwidth between 0 and 4, all inclusive.
                if (frequency[i] < 16 || frequency[i] > 24000) // freq
                {
                    valid = false; break;
                }
                if (level[i] < -30 || level[i] > 0) // level
                {
                    valid = false; break;
                }
                if (bandwidth[i] < 0 || bandwidth[i] > 4) // bandwidth
                {
                    valid = false; break;
                }
            }
            if (!valid) return;

            // Walks the module's bands rather than the report's records, so each band is either
            // filled from the report or reset.
            for (int i = 0; i < dataFeedback.N; ++i)
            {
                // With Fix_All set, no band is changed at all.
                if (dataFeedback.Fix_All) break;
                // A fixed band keeps its current values even if the report contains it.
                if (dataFeedback.Fix_Band[i]) continue;
                
                // Looks up the record that carries this band. When an index appears more than
                // once, the first record wins. For example, with indexes {2, 0}, band 0 takes
                // record 1, band 2 takes record 0, and band 1 is reset.
                int j = Array.IndexOf(index, i);

                if (j >= 0)
                {
                    dataFeedback.Center_Frequence_HZ.SetValueWithoutEvent(i, (decimal)frequency[j]);
                    dataFeedback.Filter_Gain_dB.SetValueWithoutEvent(i, (decimal)level[j]);
                    dataFeedback.Bandwidth_octaves.SetValueWithoutEvent(i, (decimal)bandwidth[j]);
                }
                else
                {
                    // A band not present in the report gets 1000 Hz, 0 dB and 0.5 octave.
                    dataFeedback.Center_Frequence_HZ.SetValueWithoutEvent(i, 1000);
                    dataFeedback.Filter_Gain_dB.SetValueWithoutEvent(i, 0);
                    dataFeedback.Bandwidth_octaves.SetValueWithoutEvent(i, 0.5M);

                }
             
            }

            FormFeedback formFeedback = (FormFeedback)(module.ControlDlg);
            if (formFeedback != null && !formFeedback.IsDisposed)
            {
                formFeedback.UpdateStatus();
            }
        }

        /// <summary>
        /// Leveler report: one 4-byte float per channel, converted with DB20 into Status.
        /// </summary>
        private void StatusUpdateLeveler(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3614) return;

            var dataLeveler = (DataLeveler)(module.CoreData);

            // Channels are filled in order while at least 4 unread bytes remain. For example, with
            // 3 channels and len = 8, channels 0 and 1 are updated and channel 2 keeps its old
            // value.
            int nChannels = dataLeveler.ChannelCount;

            int actualLen = len;

            // At least one channel's value must be present.
            if (len < 4) return;

            for (int i = 0; i < nChannels; i++)
            {
                // Once the payload runs out, the remaining iterations do nothing.
                if (actualLen >= 4)
                {
                    float val = 0;
                    if (!Util.CheckNaN(cmd, offset,
                        "Leveler status", out val))
                    {
                        Log.Error("Error Leveler status, discard!");
                        return;
                    }

                    offset += 4; actualLen -= 4;

                    // Each channel is stored as soon as it decodes. A later failure returns after
                    // earlier channels have already been written.
                    dataLeveler.Status[i] = Util.DB20(val);

                }
            }

            FormLeveler formLeveler = (FormLeveler)(module.ControlDlg);
            if (formLeveler != null && !formLeveler.IsDisposed)
            {
                formLeveler.UpdateStatus();
            }
        }

        /// <summary>
        /// Compressor/limiter report. It uses the same layout and the same partial-payload
        /// behaviour as the leveler handler.
        /// </summary>
        private void StatusUpdateCompLimiter(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3615) return;


            var dataComplimiter = (DataComplimiter)(module.CoreData);

            int nChannels = dataComplimiter.ChannelCount;

            int actualLen = len;

            // The payload must hold at least one channel. Extra bytes beyond ChannelCount × 4 are
            // ignored.
            if (len < 4) return;

            for (int i = 0; i < nChannels; i++)
            {
                if (actualLen >= 4)
                {
                    float val = 0;
                    if (!Util.CheckNaN(cmd, offset,
                        "Complimiter Status", out val))
                    {
                        Log.Error("Error Complimiter Status, discard!");
                        return;
                    }

                    offset += 4; actualLen -= 4;

                    dataComplimiter.Status[i] = Util.DB20(val);

                }
            }

            FormCompLimiter formCompLimiter = (FormCompLimiter)(module.ControlDlg);
            if (formCompLimiter != null && !formCompLimiter.IsDisposed)
            {
                formCompLimiter.UpdateStatus();
            }
        }

        /// <summary>
        /// Noise gate report. It uses the same per-channel float layout, the same DB20 conversion
        /// and the same partial-payload behaviour as the leveler.
        /// </summary>
        private void StatusUpdateNoiseGate(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3616) return;

            var dataNoiseGate = (DataNoiseGate)(module.CoreData);

            int nChannels = dataNoiseGate.ChannelCount;

            int actualLen = len;

            if (len < 4) return;

            for (int i = 0; i < nChannels; i++)
            {
                if (actualLen >= 4)
                {
                    float val = 0;
                    if (!Util.CheckNaN(cmd, offset,
                        "NoiseGate Status", out val))
                    {
                        Log.Error("Error NoiseGate Status, discard!");
                        return;
                    }

                    offset += 4; actualLen -= 4;

                    dataNoiseGate.Status[i] = Util.DB20(val);

                }
            }

            FormNoiseGate formNoiseGate = (FormNoiseGate)(module.ControlDlg);
            if (formNoiseGate != null && !formNoiseGate.IsDisposed)
            {
                formNoiseGate.UpdateStatus();
            }
        }

        /// <summary>
        /// ANC report of exactly 12 bytes: three floats for program level, ambient level and gain.
        /// </summary>
        private void StatusUpdateANC(CModule module, int attrType, byte[] cmd, int offset, int len)
        {

            if (attrType != 3617) return;
            // 12 = 3 floats × 4 bytes.
            if (len != 12) return;

            var dataAnc = (DataAnc)(module.CoreData);

            float val1 = 1e-12f, val2 = 1e-12f, val3 = 1e-12f;

            Util.CheckNaN(cmd, offset, "ANC Program status",
                out val1);
            Util.CheckNaN(cmd, offset + 4, "ANC Amb status",
                out val2);
            Util.CheckNaN(cmd, offset + 8, "ANC Gain status",
                out val3);

            // The two levels are converted with DB10 plus the 27 offset, while the gain is
            // converted with DB20 and no offset.
            dataAnc.Program_Status = 27 + Util.DB10(val1);
            dataAnc.Amb_Status = 27 + Util.DB10(val2);
            dataAnc.Gain_Status = Util.DB20(val3);

            FormAnc formAnc = (FormAnc)(module.ControlDlg);
            if (formAnc != null && !formAnc.IsDisposed)
            {
                formAnc.UpdateStatus();
            }

        }

        /// <summary>
        /// AGC report of exactly 24 bytes: floats at 0, 4, 8, 12 and 20, with a 32-bit flag word at
        /// 16.
        /// </summary>
        private void StatusUpdateAGC(CModule module, int attrType, byte[] cmd, int offset, int len)
        {

            if (attrType != 4161) return;
            // 24 = 5 floats + 1 flag word, each 4 bytes.
            if (len != 24) return;

            var dataAgc = (DataAgc)(module.CoreData);


            // 因为abs(dB(0)) = 240和abs(dB(-inf)) = 240，所以取一个中值
            float val1 = 1e-12f, val2 = 1e-12f, val3 = 1e-12f, val4 = 1e-12f, val5 = 1e-12f;

            Util.CheckNaN(cmd, offset, "AGC Input_Level_Status",
                out val1);
            Util.CheckNaN(cmd, offset + 4, "AGC Gain_Status",
                out val2);
            Util.CheckNaN(cmd, offset + 8, "AGC Noise_Floor_Status",
                out val3);
            Util.CheckNaN(cmd, offset + 12, "AGC SNR_Status",
                out val4);
            Util.CheckNaN(cmd, offset + 20, "AGC Side_Chain_Status",
                out val5);

            // The flag word sits between the SNR float and the side-chain float, which is why the
            // side-chain read above uses offset + 20.
            int state = BitConverter.ToInt32(cmd, offset + 16);

            // Bit 0 marks AGC as active only when the magnitude of Gain_Status is at least 0.01.
            // Gain_Status is assigned a few lines below, so this test sees the value from the
            // previous report.
            dataAgc.AGC_Active_Status = ((state & 1) > 0) && (Math.Abs(dataAgc.Gain_Status) >= 0.01);
            dataAgc.Limiter_Active_Status = ((state & 2) > 0);

            dataAgc.Input_Level_Status = 27 + Util.DB10(val1);
            dataAgc.Gain_Status = Util.DB20(val2);
            dataAgc.Noise_Floor_Status = 27 + Util.DB10(val3);
            dataAgc.SNR_Status = Util.DB10(val4);
            // Side_Chain_Status is the raw float plus 27, with no DB conversion, unlike the other
            // levels.
            dataAgc.Side_Chain_Status = 27 + val5;

            FormAgc formAgc = (FormAgc)(module.ControlDlg);
            if (formAgc != null && !formAgc.IsDisposed)
            {
                formAgc.UpdateStatus();
                // The advanced sub-form, when open, is refreshed along with the main dialog.
                if (formAgc.FormAdv != null)
                    formAgc.FormAdv.UpdateStatus();
            }
        }

        /// <summary>
        /// Mono source selector report: a 32-bit mask whose lowest set bit picks the source.
        /// </summary>
        private void StatusUpdateSourceSelection(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3635) return;
            if (len != 4) return;

           
            var dataSource = (DataSource)(module.CoreData);

            // The mask is read as unsigned so that bit 31 can be tested with the same shift as the
            // lower bits.
            uint data = BitConverter.ToUInt32(cmd, offset);

            // When the module is set to stereo channels, the mask is not applied. The
            // property-changed event and the dialog refresh still run.
            if (!dataSource.IsStereoChannels)
            {
                // Stays at -1 when no bit among the first N is set.
                sbyte selectIndex = -1;
                for (int i = 0; i < dataSource.N; i++)
                {
                    if ((data >> i & 1U) == 1U)
                    {
                        selectIndex = (sbyte)i;
                        break;
                    }
                }
                // Stored 1-based with 0 meaning none. A mask of 0b0100 gives index 2 and a
                // selection of 3; a zero mask gives 0.
                dataSource._Selected_Source = (byte)(selectIndex + 1);
                
            }
 
            // Raised so that anything bound to the module sees the new selection.
            module.RaiseModulePropertyChanged();

            Log.Debug("SourceSelection STATUS_REPORT = "
                + dataSource.Selected_Source.ToString());

            FormSource formSource = (FormSource)(module.ControlDlg);
            if (formSource != null && !formSource.IsDisposed)
            {
                formSource.UpdateStatus();
            }
        }

        /// <summary>
        /// Stereo source selector report. It decodes the same 32-bit lowest-set-bit mask as the
        /// mono handler and writes a left/right pair.
        /// </summary>
        private void StatusUpdateSourceSelectionStereo(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3635) return;
            if (len != 4) return;


            var dataSource = (DataSourceStereo)(module.CoreData);

            uint data = BitConverter.ToUInt32(cmd, offset);

            // The mask is applied only when IsStereoChannels is false.
            if (!dataSource.IsStereoChannels)
            {
                sbyte selectIndex = -1;
                for (int i = 0; i < dataSource.N; i++)
                {
                    if ((data >> i & 1U) == 1U)
                    {
                        selectIndex = (sbyte)i;
                        break;
                    }
                }
                // Left gets the 1-based index of the lowest set bit and Right the next one. A mask
                // of 0b0100 gives Left 3 and Right 4; a zero mask gives 0 and 1.
                dataSource.Selected_Source_Left = (byte)(selectIndex + 1);
                dataSource.Selected_Source_Right = (byte)(selectIndex + 2);
            }

            module.RaiseModulePropertyChanged();

            Log.Debug("SourceSelection STATUS_REPORT = "
                + dataSource.Selected_Source.ToString());

            FormSourceStereo formSourceStereo = (FormSourceStereo)(module.ControlDlg);
            if (formSourceStereo != null && !formSourceStereo.IsDisposed)
            {
                formSourceStereo.UpdateStatus();
            }
        }

        /// <summary>
        /// Level control report: one linear float per channel, converted with DB20, rounded and
        /// clamped into Level_dB without raising change events.
        /// </summary>
        private void StatusUpdateLevel(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3618) return;

            var dataLevel = (DataLevel)(module.CoreData);

            // Only increment/decrement level modules take status. Other level modules ignore this
            // report.
            if (!dataLevel.IsIncDec) return;

            // A ganged module reports a single value, stored at index 0.
            int N = dataLevel.GangEnabled ? 1 : dataLevel.N;

            // Shorter payloads are dropped. Bytes beyond N floats are ignored.
            if (len < 4 * N) return;

            float[] dataVal = new float[N];

            for (int i = 0; i < N; i++)
            {
                if (!Util.CheckNaN(cmd, offset + 4 * i,
                    "Level +/-[" + i.ToString() + "] status",
                    out dataVal[i]))
                {
                    Log.Error("Error level status, discard!");
                    return;
                }
            }


            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < N; i++)
            {
                // Rounded to 2 decimals before clamping. For example, a result of -120.456 rounds
                // to -120.46 and is then clamped to -100.
                double val = Math.Round((double)Util.DB20(dataVal[i]), 2);

                // Keeps the value within -100 to 12 dB.
                if (val < -100) val = -100;
                else if (val > 12) val = 12;

                // Written without events, so the status update does not trigger the module's own
                // change handling.
                dataLevel.Level_dB.SetValueWithoutEvent(i, (decimal)val);

                sb.Append(" " + val.ToString());
            }


            FormLevel formLevel = (FormLevel)(module.ControlDlg);
            if (formLevel != null && !formLevel.IsDisposed)
            {
                formLevel.UpdateStatus();
            }
        }

        /// <summary>
        /// Mute control report: a 32-bit mask in which bit i is the mute state of channel i.
        /// </summary>
        private void StatusUpdateMute(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3622) return;
            if (len != 4) return;

            var dataMute = (DataMute)(module.CoreData);

            // For example, a value of 5 (0b101) sets Muted[0] and Muted[2] to true and Muted[1] to
            // false.
            uint data = BitConverter.ToUInt32(cmd, offset);

            // Only the first ArrLen bits are read; higher bits are ignored.
            for (int i = 0; i < dataMute.ArrLen; i++)
            {
                bool b = ((data >> i & 1U) == 1U);

                Util.PrintConsole("STATUS_UPDATE  Mute " + i.ToString() + " = " + b.ToString());

                dataMute.Muted[i] = b;
            }

            module.RaiseModulePropertyChanged();

            FormMute formMute = (FormMute)(module.ControlDlg);
            if (formMute != null && !formMute.IsDisposed)
            {
                formMute.UpdateStatus();
            }
        }

        /// <summary>
        /// Signal-present meter report: one 32-bit integer per input, where any non-zero value
        /// means a signal is present.
        /// </summary>
        private void StatusUpdateSigPresent(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3604) return;

            // The expected size comes from the module's input count, not from the core data.
            if (len < 4 * module.ModuleProto.nIn) return;

            var dataSignal = (DataSignal)(module.CoreData);

            for (int i = 0; i < module.ModuleProto.nIn; i++)
            {
                // Each input's flag occupies its own 4-byte slot at offset + 4·i.
                dataSignal.Status[i] = BitConverter.ToInt32(cmd, offset + 4 * i) != 0;
            }

            FormSignal formSignal = (FormSignal)(module.ControlDlg);
            if (formSignal != null && !formSignal.IsDisposed)
            {
                formSignal.UpdateStatus();
            }
        }

        /// <summary>
        /// Peak meter report: one linear float per channel, converted to a level and optionally
        /// held, either for a time window or indefinitely.
        /// </summary>
        private void StatusUpdatePeak(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3603) return;

            // With no dialog attached, the report is dropped before any decoding, so hold
            // histories are not updated while the meter is not shown.
            if (module.ControlDlg == null) return;


            var dataPeak = (DataPeak)(module.CoreData);

            int N = dataPeak.N;

            // The payload must carry at least N floats.
            if (len < 4 * N) return;


            float[] dataVal = new float[N];
            for (int i = 0; i < N; i++)
            {
                if (!Util.CheckNaN(cmd, offset + 4 * i,
                    "Peak[" + i.ToString() + "] status",
                    out dataVal[i]))
                {
                    Log.Error("Error Peak status, discard!");
                    return;
                }
            }

            // Each channel follows one of three modes, checked in this order: timed hold,
            // indefinite hold, or live value.
            for (int i = 0; i < dataPeak.N; ++i)
            {
                // DB20 of the linear value plus the same 27 offset used by the RMS meter.
                float val = 27 + Util.DB20(dataVal[i]);

           

                // Timed hold applies only when the hold time is positive. A zero time falls
                // through to the indefinite-hold check.
                if (dataPeak.Peak_Hold[i] && dataPeak.Hold_Time_ms[i] > 0)
                {
                    // Per-channel histories are allocated lazily, and only for channels that use
                    // timed hold.
                    if (dataPeak.HistoryStatus == null)   // initialize
                        dataPeak.HistoryStatus = new List<CTimeValue>[N];
                    if (dataPeak.HistoryStatus[i] == null)
                        dataPeak.HistoryStatus[i] = new List<CTimeValue>();

                    DateTime now = DateTime.Now;

                    // The new sample is appended before pruning, so it is never removed and the
                    // history is never empty when the maximum is taken.
                    dataPeak.HistoryStatus[i].Add(new CTimeValue(now, val));

                    // Walks backward so that RemoveAt does not shift entries that have not been
                    // checked yet. Samples older than Hold_Time_ms are discarded.
                    for (int j = dataPeak.HistoryStatus[i].Count - 1; j >= 0; --j)
                    {
                        var item = dataPeak.HistoryStatus[i][j];
                        if ((decimal)(now - item.Time).TotalMilliseconds > dataPeak.Hold_Time_ms[i])
                        {
                            dataPeak.HistoryStatus[i].RemoveAt(j);
                        }
                    }

                    // For example, with a hold of 1000 ms and samples of -10 at 1500 ms ago, -3 at
                    // 500 ms ago and -6 now, the first is pruned and Status becomes -3.
                    float maxval = float.MinValue;
                    for (int j = dataPeak.HistoryStatus[i].Count - 1; j >= 0; --j)
                    {
                        var item = dataPeak.HistoryStatus[i][j];
                        maxval = Math.Max(maxval, item.Value);
                    }
                    dataPeak.Status[i] = maxval;

                }
                else if (dataPeak.Indefinite_Peak_Hold[i])
                {
                    // Indefinite hold keeps the largest value seen since Status was last lowered
                    // elsewhere.
                    dataPeak.Status[i] = Math.Max(dataPeak.Status[i], val);
                }
                else
                {
                    // With neither hold mode active, the meter shows the latest value.
                    dataPeak.Status[i] = val;
                }

                
            }

            FormPeak formPeak = (FormPeak)(module.ControlDlg);
            if (formPeak != null && !formPeak.IsDisposed)
            {
                formPeak.UpdateStatus();
            }
        }


        /// <summary>
        /// RMS meter report. It follows the peak meter's decoding and hold logic, but it runs even
        /// when no dialog is open.
        /// </summary>
        private void StatusUpdateRMS(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3602) return;

            var dataRms = (DataRMS)(module.CoreData);


            int N = dataRms.N;

            // The payload must carry at least N floats; extra bytes are ignored.
            if (len < 4 * N) return;


            float[] dataVal = new float[N];
            for (int i = 0; i < N; i++)
            {
                if (!Util.CheckNaN(cmd, offset + 4 * i,
                    "RMS[" + i.ToString() + "] status",
                    out dataVal[i]))
                {
                    Log.Error("Error RMS status, discard!");
                    return;
                }
            }

            for (int i = 0; i < N; i++)
            {
                float val = 27 + Util.DB20(dataVal[i]);
                // val = log10(RMS/MaxPeak)* 20 + 27;

                Log.Debug("RMS status(" + i.ToString() + "): " + val.ToString());

                // Timed hold keeps a per-channel history of samples, prunes those older than
                // Hold_Time_ms, and shows the maximum of what remains. The new sample is always
                // kept.
                if (dataRms.RMS_Hold[i] && dataRms.Hold_Time_ms[i] > 0)
                {
                    if (dataRms.HistoryStatus == null)   // initialize
                        dataRms.HistoryStatus = new List<CTimeValue>[N];
                    if (dataRms.HistoryStatus[i] == null)
                        dataRms.HistoryStatus[i] = new List<CTimeValue>();

                    DateTime now = DateTime.Now;

                    dataRms.HistoryStatus[i].Add(new CTimeValue(now, val));

                    for (int j = dataRms.HistoryStatus[i].Count - 1; j >= 0; --j)
                    {
                        var item = dataRms.HistoryStatus[i][j];
                        if ((decimal)(now - item.Time).TotalMilliseconds > dataRms.Hold_Time_ms[i])
                        {
                            dataRms.HistoryStatus[i].RemoveAt(j);
                        }
                    }

                    float maxval = float.MinValue;
                    for (int j = dataRms.HistoryStatus[i].Count - 1; j >= 0; --j)
                    {
                        var item = dataRms.HistoryStatus[i][j];
                        maxval = Math.Max(maxval, item.Value);
                    }
                    dataRms.Status[i] = maxval;

                }
                else if (dataRms.Indefinite_RMS_Hold[i])
                {
                    // Indefinite hold only ever raises the shown value.
                    dataRms.Status[i] = Math.Max(dataRms.Status[i], val);
                }
                else
                {
                    dataRms.Status[i] = val;
                }
                

            }

            FormRMS formRms = (FormRMS)(module.ControlDlg);
            if (formRms != null && !formRms.IsDisposed)
            {
                formRms.UpdateStatus();
            }
        }

        /// <summary>
        /// Logic meter report: a 16-bit mask in which bit i is the state of channel i.
        /// </summary>
        private void StatusUpdateMeterLogic(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            if (attrType != 3621) return;
            // The payload is exactly one 16-bit word, so at most 16 channels can be represented.
            if (len != 2) return;

            var dataLogic = (DataLogicMeter)(module.CoreData);

            // For example, a value of 0x0006 sets Status[1] and Status[2] to true and the rest to
            // false.
            ushort data = BitConverter.ToUInt16(cmd, offset);

            for (int i = 0; i < dataLogic.N; i++)
            {
                // Only the first N bits are read.
                dataLogic.Status[i] = ((data >> i & 1U) == 1U);
            }

            FormLogicMeter formLogic = (FormLogicMeter)(module.ControlDlg);
            if (formLogic != null && !formLogic.IsDisposed)
            {
                formLogic.UpdateStatus();
            }
        }

        #endregion
    }

}
