using IXRATOR;
using Node;
using RENRITIA.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using RENRITIA.DrawLib.GraphControls;
using DevExpress.XtraEditors;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class UtilPreset
    {
        static List<EnumModuleType> ListCanLinkToPresetButtonModuleTypes = new List<EnumModuleType>() { 
                EnumModuleType.Control_Logic_NOT,
	            EnumModuleType.Control_Logic_AND,
	            EnumModuleType.Control_Logic_NAND,
	            EnumModuleType.Control_Logic_OR,
	            EnumModuleType.Control_Logic_NOR,
	            EnumModuleType.Control_Logic_XOR,
	            EnumModuleType.Control_Flip_Flop,
	            EnumModuleType.Control_Logic_Delay,
                EnumModuleType.GPIO_Select,
                EnumModuleType.CP8000,
                EnumModuleType.CPE8000,
                EnumModuleType.PassThrough_Logic_In,
                EnumModuleType.PassThrough_Logic_Out,
        };

        static List<EnumModuleType> ListPresetableModuleTypes = new List<EnumModuleType>() { 
                EnumModuleType.DM_Input_10_Channel,
                EnumModuleType.DM_Output_6_Channel,
                EnumModuleType.DM_AEC,
                EnumModuleType.USB_Input,
                EnumModuleType.USB_Output,
				EnumModuleType.Mixer_Auto,
				EnumModuleType.Mixer_Auto_GainSharing,
				EnumModuleType.Mixer_Standard,
				EnumModuleType.Mixer_Matrix,
				EnumModuleType.Mixer_Matrix_wDelay,
				EnumModuleType.Mixer_Room_Combiner,
				EnumModuleType.Equalizer_Band_Parametric,
				EnumModuleType.Equalizer_Octave_1_3,
				EnumModuleType.Equalizer_Octave_2_3,
				EnumModuleType.Equalizer_Octave_1,
                EnumModuleType.Equalizer_Feedback_Suppressor,
				EnumModuleType.Filter_HighPass_24,
				EnumModuleType.Filter_HighPass_48,
				EnumModuleType.Filter_LowPass_24,
				EnumModuleType.Filter_LowPass_48,
				EnumModuleType.Filter_HighShelf,
				EnumModuleType.Filter_LowShelf,
				EnumModuleType.Filter_Band_All_Pass,
				EnumModuleType.Crossover_2_Way_24,
				EnumModuleType.Crossover_2_Way_48,
				EnumModuleType.Crossover_3_Way_24,
				EnumModuleType.Crossover_3_Way_48,
				EnumModuleType.Crossover_4_Way_24,
				EnumModuleType.Crossover_4_Way_48,
				EnumModuleType.Dynamic_Leveler,
				EnumModuleType.Dynamic_CompLimiter,
				EnumModuleType.Dynamic_Ducker,
				EnumModuleType.Dynamic_Noise_Gate,
				EnumModuleType.Dynamic_ANC,
				EnumModuleType.Dynamic_AGC,

				EnumModuleType.Module_Router,
				EnumModuleType.Router_SourceSelection,
				EnumModuleType.Module_Delay,

				EnumModuleType.Control_Level,
				EnumModuleType.Control_Level_ganged,
				EnumModuleType.Control_Level_Inc_Dec,
				EnumModuleType.Control_Level_Inc_Dec_ganged,
				EnumModuleType.Control_Level_Ramp,
				EnumModuleType.Control_Level_Ramp_ganged,
				EnumModuleType.Control_Invert,
				EnumModuleType.Control_Invert_ganged,
				EnumModuleType.Control_Mute,
				EnumModuleType.Control_Mute_ganged,

				EnumModuleType.Control_Logic_Delay,
				EnumModuleType.Control_Logic_State,
				EnumModuleType.CommandString,

				EnumModuleType.Meter_Sig_Present,
				EnumModuleType.Meter_Peak,
				EnumModuleType.Meter_RMS,

				EnumModuleType.Generator_Tone,
				EnumModuleType.Generator_Pink,
				EnumModuleType.Generator_White,
        };


        public static void RecallPresetCore(CPresetRec preset)
        {
            if (SendRecallPreset(preset))
            {
                RecallPresetLocal(preset);
            }
        }

        public static void RecallPresetLocal(CPresetRec preset)
        {
            FormMain.Instance.SelectObjectForPropertyGrid(null);
            foreach (CPresetModuleRec moduleRec in preset.ListModule)
            {
                if (moduleRec.PresetCoreData != null)
                {
					bool bTmpNoFire = moduleRec.Module.CoreData.__NoFire;
                    moduleRec.Module.CoreData.__NoFire = true;
                    moduleRec.Module.CoreData.__NoPresetValueChanged = true;
                    moduleRec.PresetCoreData.RestoreMeToMain(moduleRec.Module.CoreData);
                    moduleRec.Module.CoreData.__NoPresetValueChanged = false;
                    if (moduleRec.Module.ControlDlg != null)
                        moduleRec.Module.ControlDlg.UpdateUIFromCoreData();
                    moduleRec.Module.CreateProperties();
					moduleRec.Module.CoreData.__NoFire = bTmpNoFire;
                }
            }
            FormMain.Instance.SelectObjectForPropertyGrid(preset.View.Selection);
        }

        public static bool SendRecallPreset(CPresetRec preset)
        {
            CClient client = preset.View.ConnetedClient;
            if (!(client != null && !client.TcpProcessor.TcpClosed && client.RunningMode))
                return true;

            FormPresetProgress form = new FormPresetProgress();
            form.Client = client;
            form.Preset = preset;
            form.PresetCmd = EnumPresetCmd.RecallPreset;
            form.Text = "Recalling preset";
            form.ShowDialog();
            short ack_nPresetID = form.NPresetIDAck;
            EnumPresetCmdResult ack_result = form.Result;
            form.Dispose();

            if (ack_nPresetID != preset.NPresetID)
                CMsgBox.MsgBox("PresetID of RECALL_PRESET_ACK don't match: " + preset.NPresetID + "!=" + ack_nPresetID);

            if (ack_result == EnumPresetCmdResult.Fail)
                CMsgBox.MsgBox("Recall preset failed: " + preset.NPresetID);

            return ack_result == EnumPresetCmdResult.Success;
        }

        public static bool CanPreset(CModule module)
        {
            return ListPresetableModuleTypes.Contains(module.ModuleProto.ModuleType);
        }

        public static bool CanLinkToPresetButton(CModuleNode node)
        {
            return ListCanLinkToPresetButtonModuleTypes.Contains(node.Module.ModuleProto.ModuleType);
        }

        public static string[] GetCombinePresetNames(BindingList<CPresetRec> presets)
        {
            List<string> listCombinePresetName = new List<string>();
            listCombinePresetName.Add("None");
            for (int i = 0; i < presets.Count; i++)
            {
                CPresetRec preset = presets[i];
                if (!preset.IsNewAdding)
                    listCombinePresetName.Add(preset.GetCombinePresetName());
            }
            return listCombinePresetName.ToArray();
        }

        public static CPresetRec FindPresetByID(BindingList<CPresetRec> presets, short nPresetID)
        {
            for (int i = 0; i < presets.Count; i++)
            {
                CPresetRec preset = presets[i];
                if (preset.NPresetID == nPresetID)
                    return preset;
            }
            return null;
        }

        public static CPresetRec FindPresetByCombinedPresetName(DataPresetBtn presetBtn, string combinedPresetName)
        {
            short nPresetID = 0;
            if (combinedPresetName != "None")
                nPresetID = Int16.Parse(combinedPresetName.Substring(0, 4));
            return FindPresetByID(presetBtn.Module.View.ListPreset, nPresetID);
        }
    }

    public class UtilLevel
    {
        public static int FindUnusedLevel(ControlDesignView view, int levelModuleID, short[] levelAttrTypes, int excludedModuleID)
        {
            for (int i = 0; i < levelAttrTypes.Length; i++)
            {
                bool bInUse = IsLevelInUse(view, levelModuleID, levelAttrTypes[i], excludedModuleID);
                if (!bInUse)
                {
                    return i;
                }
            }

            return -1;
        }

        public static bool IsLevelInUse(ControlDesignView view, int levelModuleID, int levelAttrType, int excludedModuleID)
        {
            object[] objs = view.GetPeripheralModuleWhichUsingChannel(levelModuleID, levelAttrType, excludedModuleID);

            return objs != null;
        }
    }
    public class UtilUI
    {
        
        #region Clipboard

        System.Windows.Forms.IDataObject dataObject = System.Windows.Forms.Clipboard.GetDataObject(); 

        #endregion

        #region Common Utility For UI
        // Help functions
        public static void SetFreqValue(SpinEdit spin, decimal v)
        {
            spin.EditValue = v;
            SetFreqIncrement(spin);
        }

        public static void SetFreqIncrement(SpinEdit spin)
        {
            if (spin.EditValue == null)
                return;

            decimal d = (decimal)spin.EditValue;
            if (d < 100)
                spin.Properties.Increment = 1;
            else if (d < 200)
                spin.Properties.Increment = 2;
            else if (d < 500)
                spin.Properties.Increment = 5;
            else if (d < 1000)
                spin.Properties.Increment = 10;
            else if (d < 2000)
                spin.Properties.Increment = 20;
            else if (d < 5000)
                spin.Properties.Increment = 50;
            else if (d < 10000)
                spin.Properties.Increment = 100;
            else
                spin.Properties.Increment = 200;
        }

        public static void SpinMaxMinCycle(SpinEdit spin, bool isSpinUp)
        {
            if (isSpinUp)
            {
                if (spin.Value == spin.Properties.MaxValue)
                    spin.Value = spin.Properties.MinValue - 1;
            }
            else
            {
                if (spin.Value == spin.Properties.MinValue)
                    spin.Value = spin.Properties.MaxValue + 1;
            }
        }

        // converters
        public static Point StrToPoint(string pointStr)
        {
            try
            {
                if (pointStr != null && pointStr.Length > 0)
                {
                    string[] ss = pointStr.Split(',');
                    if (ss.Length == 2/*常规分隔符数量*/)
                    {
                        int x = int.Parse(ss[0]);
                        int y = int.Parse(ss[1]);
                        return new Point(x, y);
                    }
                }
            }
            catch (Exception e)
            {

            }
            return Point.Empty;
        }
        public static Rectangle StrToRect(string boundStr)
        {
            try
            {
                if (boundStr != null && boundStr.Length > 0)
                {
                    string[] ss = boundStr.Split(',');
                    if (ss.Length == 4/*常规分隔符数量*/)
                    {
                        int x = int.Parse(ss[0]);
                        int y = int.Parse(ss[1]);
                        int w = int.Parse(ss[2]);
                        int h = int.Parse(ss[3]);
                        return new Rectangle(x, y, w, h);
                    }
                }
            }
            catch (Exception e)
            {

            }
            return Rectangle.Empty;
        }
        public static Color StrToColor(string colorStr)
        {
            try
            {
                if (colorStr != null && colorStr.Length > 0)
                {
                    string[] ss = colorStr.Split(',');
                    if (ss.Length == 3/*常规分隔符数量*/)
                    {
                        int r = int.Parse(ss[0]);
                        int g = int.Parse(ss[1]);
                        int b = int.Parse(ss[2]);

                        return Color.FromArgb(r, g, b);
                    }
                }
            }
            catch (Exception e)
            {

            }
            return Color.Empty;
        }

        // fill attr value into byte[]

        /// <summary>
        /// Fill attribute value 
        /// </summary>
        /// <param name="v">value</param>
        /// <param name="dstDT">destination type: sbyte,bool:sbyte, int, short, float, string, enums</param>
        /// <param name="mapData">the map storing raw attribute data</param>
        /// <param name="offset">the offset to storing raw attribute data</param>
        /// <returns>the length of value's raw data</returns>
        public static short FillAttrValue(object v, DT dstDT, byte[] mapData, int offset)
        {
            byte[] bs; short n;
            if (v is float)
            {
                float vv = (float)v;
                if (dstDT == DT._float)
                {
                    bs = BitConverter.GetBytes(vv);
                    Array.Copy(bs, 0, mapData, offset, 4);
                    n = 4;
                }
                else
                {
                    CMsgBox.MsgBoxErr("value = float  but dst != float");
                    n = 0;
                }
            }
            else if (v is bool)
            {
                bool vv = (bool)v;
                if (dstDT == DT._bool)
                {
                    mapData[offset] = (byte)(vv ? 1 : 0);
                    n = 1;
                }
                else
                {
                    CMsgBox.MsgBoxErr("value = bool  but dst != bool");
                    n = 0;
                }
            }
            else if (v is decimal)
            {
                decimal vv = (decimal)v;
                if (dstDT == DT._sbyte || dstDT == DT._bool)
                {
                    mapData[offset] = decimal.ToByte(vv);
                    n = 1;
                }
                else if (dstDT == DT._short)
                {
                    short vvv = decimal.ToInt16(vv);
                    bs = BitConverter.GetBytes(vvv);
                    Array.Copy(bs, 0, mapData, offset, 2);
                    n = 2;
                }
                else if (dstDT == DT._int)
                {
                    int vvv = decimal.ToInt32(vv);
                    bs = BitConverter.GetBytes(vvv);
                    Array.Copy(bs, 0, mapData, offset, 4);
                    n = 4;
                }
                else if (dstDT == DT._float)
                {
                    float vvv = decimal.ToSingle(vv);
                    bs = BitConverter.GetBytes(vvv);
                    Array.Copy(bs, 0, mapData, offset, 4);
                    n = 4;
                }
                else if (dstDT == DT._string)
                {
                    n = 0;
                }
                else
                {
                    mapData[offset] = decimal.ToByte(vv);
                    n = 1;
                }
            }
            else if (v is string)
            {
                string vv = (string)v;
                if (dstDT == DT._string)
                {
                    bs = Encoding.UTF8.GetBytes(vv);
                    Array.Copy(bs, 0, mapData, offset, bs.Length);
                    n = (short)bs.Length;
                }
                else if (dstDT == DT._sbyte || dstDT == DT._bool || dstDT == DT._short || dstDT == DT._int || dstDT == DT._float)
                {
                    CMsgBox.MsgBoxErr("value = string  but dst != string");
                    n = 0;
                }
                else
                {
                    int index = CRepositoryLib.Instance.IndexOfEnum(vv, dstDT);
                    if (index >= 0)
                    {
                        mapData[offset] = (byte)index;
                        n = 1;
                    }
                    else
                    {
                        n = 0;
                    }
                    
                }
            }
            else if (v is int || v is uint || v is short || v is ushort || v is byte || v is sbyte)
            {
                // we have to convert all to int value
                int iValue = 0;
                short shortValue = 0;
                byte byteValue = 0;
                if(v is int)
                {
                    iValue = (int)v;
                    shortValue = (short)iValue;
                    byteValue = (byte)iValue;
                }
                else if(v is uint)
                {
                    uint uintValue = (uint)v;
                    iValue = (int)uintValue;
                    shortValue = (short)uintValue;
                    byteValue = (byte)uintValue;
                }
                else if(v is short)
                {
                    shortValue = (short)v;
                    iValue = shortValue;
                    byteValue = (byte)shortValue;
                }
                else if(v is ushort)
                {
                    ushort u = (ushort)v;
                    shortValue = (short)u;
                    iValue = u;
                    byteValue = (byte)u;
                }
                else if(v is byte)
                {
                    byteValue = (byte)v;
                    iValue = byteValue;
                    shortValue = byteValue;
                }
                else if(v is sbyte)
                {
                    sbyte b = (sbyte)v;
                    byteValue = (byte)b;
                    iValue = b;
                    shortValue = b;
                }

                if (dstDT == DT._int)
                {
                    bs = BitConverter.GetBytes(iValue);
                    Array.Copy(bs, 0, mapData, offset, 4);
                    n = 4;
                }
                else if (dstDT == DT._sbyte)
                {
                    mapData[offset] = byteValue;
                    n = 1;
                }
                else if (dstDT == DT._bool)
                {
                    mapData[offset] = (byte)(iValue==0?0:1);
                    n = 1;
                }
                else if (dstDT == DT._short)
                {
                    bs = BitConverter.GetBytes(shortValue);
                    Array.Copy(bs, 0, mapData, offset, 2);
                    n = 2;
                }
                else if (dstDT == DT._float)
                {
                    float vvv = iValue;
                    bs = BitConverter.GetBytes(vvv);
                    Array.Copy(bs, 0, mapData, offset, 4);
                    n = 4;
                }
                else if (dstDT == DT._string)
                {
                    n = 0;
                }
                else
                {
                    mapData[offset] = byteValue;
                    n = 1;
                }
            }
            else
            {
                n = 0;
            }
            return n;
        }

        // convert attribute value into byte[] for sending
        public static byte[] ConvertValue(object v, DT dstDT)
        {
            byte[] bs = null;
            try
            {
                if (v is float)
                {
                    float vv = (float)v;
                    if (dstDT == DT._float)
                        bs = BitConverter.GetBytes(vv);
                    else
                        CMsgBox.MsgBoxErr("value = float  but dst != float");
                }
                else if (v is bool)
                {
                    bool vv = (bool)v;
                    if (dstDT == DT._bool)
                        bs = BitConverter.GetBytes(vv);
                    else
                        CMsgBox.MsgBoxErr("value = bool  but dst != bool");
                }
                else if(v is decimal)
                {
                    decimal vv = (decimal)v;
                    if (dstDT == DT._sbyte || dstDT == DT._bool)
                    {
                        byte vvv = decimal.ToByte(vv);
                        bs = new byte[] { vvv };
                    }
                    else if (dstDT == DT._short)
                    {
                        short vvv = decimal.ToInt16(vv);
                        bs = BitConverter.GetBytes(vvv);
                    }
                    else if (dstDT == DT._int)
                    {
                        int vvv = decimal.ToInt32(vv);
                        bs = BitConverter.GetBytes(vvv);
                    }
                    else if (dstDT == DT._float)
                    {
                        float vvv = decimal.ToSingle(vv);
                        bs = BitConverter.GetBytes(vvv);
                    }
                    else if (dstDT != DT._string)
                    {
                        byte vvv = decimal.ToByte(vv);
                        bs = new byte[] { vvv };
                    }
                }
                else if (v is string)
                {
                    string vv = (string)v;
                    if (dstDT == DT._string)
                    {
                        bs = Encoding.UTF8.GetBytes(vv);
                    }
                    else if (dstDT == DT._sbyte || dstDT == DT._bool || dstDT == DT._short || dstDT == DT._int || dstDT == DT._float)
                    {
                        CMsgBox.MsgBoxErr("value = string  but dst != string");
                    }
                    else
                    {
                        int index = CRepositoryLib.Instance.IndexOfEnum(vv, dstDT);
                        if (index >= 0)
                        {
                            bs = new byte[1] { (byte)index };
                        }
                    }
                }
                else if (v is int || v is uint || v is short || v is ushort || v is byte || v is sbyte)
                {
                    // we have to convert all to int value
                    int iValue = 0; short shortValue = 0;
                    byte byteValue = 0;
                    if (v is int)
                    {
                        iValue = (int)v;
                        shortValue = (short)iValue;
                        byteValue = (byte)iValue;
                    }
                    else if (v is uint)
                    {
                        uint uintValue = (uint)v;
                        iValue = (int)uintValue;
                        shortValue = (short)uintValue;
                        byteValue = (byte)uintValue;
                    }
                    else if (v is short)
                    {
                        shortValue = (short)v;
                        iValue = (int)shortValue;
                        byteValue = (byte)shortValue;
                    }
                    else if (v is ushort)
                    {
                        ushort u = (ushort)v;
                        shortValue = (short)u;
                        iValue = u;
                        byteValue = (byte)u;
                    }
                    else if (v is byte)
                    {
                        byteValue = (byte)v;
                        iValue = byteValue;
                        shortValue = (short)byteValue;
                    }
                    else if (v is sbyte)
                    {
                        sbyte b = (sbyte)v;
                        byteValue = (byte)b;
                        iValue = b;
                        shortValue = b;
                    }

                    if (dstDT == DT._int)
                    {
                        bs = BitConverter.GetBytes(iValue);
                    }
                    else if (dstDT == DT._sbyte)
                    {
                        bs = new byte[1] { byteValue };
                    }
                    else if (dstDT == DT._bool)
                    {
                        bs = BitConverter.GetBytes(byteValue == 1);
                    }
                    else if (dstDT == DT._short)
                    {
                        bs = BitConverter.GetBytes(shortValue);
                    }
                    else if (dstDT == DT._float)
                    {
                        float vvv = iValue;
                        bs = BitConverter.GetBytes(vvv);
                    }
                    else if (dstDT != DT._string)
                    {
                        bs = new byte[1] { byteValue };
                    }
                }
                else if (v is byte[])
                {
                    if (dstDT == DT._string || dstDT == DT._Bytes)
                    {
                        bs = (byte[])v;
                    }
                    else
                    {
                        CMsgBox.MsgBoxErr("value = byte[]  but dst != byte[]");
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Error in ConvertValue(" + v + "," + dstDT + ")");
            }
            if (bs == null)
            {
                if (dstDT == DT._bool)
                    bs = BitConverter.GetBytes(false);
                else if (dstDT == DT._sbyte)
                    bs = new byte[1];
                else if (dstDT == DT._short)
                    bs = BitConverter.GetBytes((short)0);
                else if (dstDT == DT._int)
                    bs = BitConverter.GetBytes(0);
                else if (dstDT == DT._float)
                    bs = BitConverter.GetBytes(0f);
                else if (dstDT == DT._string)
                    bs = new byte[0];
                else
                    bs = new byte[1];
            }
            return bs;
        }
        
        public static string AttrTypeToStr(int attrType)
        {
            string str = "";
            System.Array arr = System.Enum.GetValues(typeof(EnumAttrType));
            for (int i = 0; i < arr.Length; i++)
            {
                int a0 = (int)arr.GetValue(i);

                if (i == arr.Length - 1)
                {
                    int offset = attrType - a0;
                    str = ((EnumAttrType)a0).ToString();
                    if (offset > 0)
                        str += " + " + offset;
                    break;
                }
                else
                {
                    int a1 = (int)arr.GetValue(i + 1);
                    if (attrType >= a0 && attrType < a1)
                    {
                        int offset = attrType - a0;
                        str = ((EnumAttrType)a0).ToString();
                        if (offset > 0)
                            str += " + " + offset;
                        break;
                    }
                }
            }

            return str;
        }

        public static void SetAecPortColor(CModule module)
        {
            if (module.ModuleProto.ModuleType == EnumModuleType.DM_AEC)
            {
                module.Node.PortColor = Color.Orange;
            }
            else if (module.ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel
                || module.ModuleProto.ModuleType == EnumModuleType.Dante_In
                || module.ModuleProto.ModuleType == EnumModuleType.USB_Input)
            {
                for (int i = 0; i < module.Node.RightPorts.Count; i++)
                    module.Node.GetRightPort(i).PortColor = Color.Orange;
            }
        }

        public static BulbState CalcBulbState(float peak)
        {
            if(peak >= 0.5)
                return BulbState.Red;
            else
                return BulbState.Green;
        }

        public static bool CheckValidMacAddress(string mac)
        {
            string regularExpression = @"^([0-9A-Fa-f]{2}\-){5}[0-9A-Fa-f]{2}$";
            bool bValid = Regex.IsMatch(mac, regularExpression);
            if (!bValid)
            {
                CMsgBox.MsgBoxErr("MAC address should be in form \"xx-xx-xx-xx-xx-xx\", each 'x' is a letter in 0~9 or A~F");
            }
            return bValid;
        }

        public static bool CheckValidUserName(string userName)
        {
            string regularExpression = @"^[0-9A-Za-z\-_\.]{1,32}$";
            bool bValid = Regex.IsMatch(userName, regularExpression);
            if (!bValid)
            {
                CMsgBox.MsgBoxErr("User Name can only contains 1~32 characters in \"0~9\", \"A~Z\", \"a~z\", \"-_.\"");
            }
            return bValid;
        }

        public static bool CheckValidPassword(string password)
        {
            string regularExpression = @"^[0-9A-Za-z]{1,32}$";
            bool bValid = Regex.IsMatch(password, regularExpression);
            if (!bValid)
            {
                CMsgBox.MsgBoxErr("Password can only contains 1~32 characters in \"0~9\", \"A~Z\", \"a~z\"");
            }
            return bValid;
        }

        public static bool CheckValidDeviceName(string userName)
        {
            string regularExpression = @"^[0-9A-Za-z\-_\.]{1,32}$";
            bool bValid = Regex.IsMatch(userName, regularExpression);
            if (!bValid)
            {
                CMsgBox.MsgBoxErr("Device Name can only contains 1~32 characters in \"0~9\", \"A~Z\", \"a~z\", \"-_.\"");
            }
            return bValid;
        }

        public static bool CheckValidCommandId(string commandId)
        {
            string regularExpression = @"^[0-9A-Za-z\-_\.]{1,15}$";
            bool bValid = Regex.IsMatch(commandId, regularExpression);
            if (!bValid)
            {
                CMsgBox.MsgBoxErr("Command Id can only contains 1~15 characters in \"0~9\", \"A~Z\", \"a~z\", \"-_.\"");
            }
            return bValid;
        }

        public static void SetSkinLinkColor(CLink link)
        {
            link.PenColor = AppCfg.Current.Design_linkcolor;

        }

        public static void SetSkinNodeColor(UnitNode node)
        {
            node.Shape.BrushColor = AppCfg.Current.Design_nodecolor;
            node.Shape.BrushForeColor = AppCfg.Current.Design_nodeForecolor;
            node.Label.TextColor = AppCfg.Current.Design_nodeTextcolor;

        }

        #endregion
    }    
#if !JALLAZO
    #region Native C API from 'AxMacAPI.dll'
    public class AxMacAPI
    {
        public const string C_DllFileName = "AxMacAPI.dll";
        public const string C_DllIniFileName = "AXSeriesClient.ini";

        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitLib(Byte[] pIniFileNameBuffer, Int32 nFileNameLength);
        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ConnectToMacDatabaseLib();
        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetMACAddressLib(Byte[] pMacAddressBuffer, Int32 nBufferLength);
        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ConfirmMACAddressLib(Byte[] pMacAddressBuffer, Int32 nMacAddressLength, Byte[] pProductID, Int32 nProductIDLength);
        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ValidateMACAddressLib(Byte[] pMacAddressBuffer, Int32 nMacAddressLength, Byte[] pProductID, Int32 nProductIDLength);
        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ValidateCurMACAddressLib(Byte[] pProductID, Int32 nProductIDLength);


        public static int XInitLib()
        {
            string iniFile = System.Windows.Forms.Application.StartupPath + "\\" + C_DllIniFileName;
            byte[] pIniFile = System.Text.Encoding.ASCII.GetBytes(iniFile);
            return InitLib(pIniFile, pIniFile.Length);
        }
        public static bool XConnectToMacDatabaseLib()
        {
            int n = ConnectToMacDatabaseLib();
            return n == 1;
        }
        public static string XGetMACAddressLib()
        {
            byte[] pMacAddressBuffer = new byte[256];
            int n = GetMACAddressLib(pMacAddressBuffer, pMacAddressBuffer.Length);
            string sMacAddress = System.Text.Encoding.ASCII.GetString(pMacAddressBuffer);
            // actually, the argument 'pMacAddressBuffer' has been filled with 13/17 bytes.
            // string.Length == 256, that's not what we want.
            // so we should truncate the string as below, using 'Trancate' or 'IndefOf('\0')'.
            int i = sMacAddress.IndexOf('\0');
            if (i > 0)
            {
                sMacAddress = sMacAddress.Substring(0, i);
            }
            else
            {
                sMacAddress = "";
            }
            return sMacAddress;
        }
        public static bool XConfirmMACAddressLib(string sMacAddress, string sProductID)
        {
            byte[] pMacAddressBuffer = System.Text.Encoding.ASCII.GetBytes(sMacAddress);
            byte[] pProductID = System.Text.Encoding.ASCII.GetBytes(sProductID);
            int n = ConfirmMACAddressLib(pMacAddressBuffer, pMacAddressBuffer.Length, pProductID, pProductID.Length);
            return n == 0;
        }
        public static bool XValidateMACAddressLib(string sMacAddress, string sProductID)
        {
            byte[] pMacAddressBuffer = System.Text.Encoding.ASCII.GetBytes(sMacAddress);
            byte[] pProductID = System.Text.Encoding.ASCII.GetBytes(sProductID);
            int n = ValidateMACAddressLib(pMacAddressBuffer, pMacAddressBuffer.Length, pProductID, pProductID.Length);
            return n == 0;
        }
    }
    #endregion
#endif
}
