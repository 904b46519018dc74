/*
 * Extends DataKonneKT with four per-channel values: name, gain, phantom flag and status. Each is
 * held in a collection created with its own starting attribute number, so channel j uses that
 * number plus j. Every override first runs the base version, or in UnpackAttr falls back to it, so
 * the scalar values keep their DataKonneKT handling. Editor entries carry a 1-based channel suffix
 * that RaiseNotifyPropertyChanged parses back into a 0-based index.
 */
using System;

using log4net;


using WFModule = System.Windows.Forms.Control;
using UChannel = System.UInt16;
using UModule = System.UInt16;
using UAddress = System.UInt16;
using UAttrData = System.UInt16;
using USys = System.UInt16;
using UCount = System.UInt16;
using UAttrID = System.UInt16;
using UAttrVariable = System.UInt32;
using UAttrLeft = System.UInt64;
using UAttrRight = System.UInt64;
using UFlags = System.Byte;

namespace RENRITIA.JALLAZO
{
    [Serializable]
        class DataKonneKT_4XWP : DataKonneKT
    {
        /// <summary>
        /// Sets the collection sizes at construction and bounds every loop and range check
        /// afterwards, so it has to keep the value the collections were built with.
        /// </summary>
        public int N_Channel = 4;

        /// <summary>
        /// The base constructor has already reset __NoFire to false, so it is raised again around
        /// the channel defaults.
        /// </summary>
        public DataKonneKT_4XWP(CModule module)
            : base(module)
        {
            /// 预设初值 - 这些默认值不发送
            __NoFire = true;
            // Starting numbers 12157, 12189, 12221 and 12253 are 32 apart, and PackAttrs and
            // UnpackAttr use the same starts.
            ChannelName = new Strings(N_Channel, this, 12157, DT._string);
            Gain = new Decimals(N_Channel, this, 12189, DT._float);
            Phantom = new Bools(N_Channel, this, 12221, DT._bool);
            ChannelStatus = new Strings(N_Channel, this, 12253, DT._string);

			for (int i = 0; i < N_Channel; i++)
            {
			    ChannelName[i] = String.Empty;
			    // 0M is decimal zero; gains are later packed as DT._float.
			    Gain[i] = 0M;
			    Phantom[i] = false;
			    ChannelStatus[i] = String.Empty;
            }

            __NoFire = false;
        }

        #region DataBase

        /// <summary>
        /// Outside preset mode, adds four attributes per channel after the base three, so
        /// attrsCount grows by 3 + 4×4 = 19 in all. Channel j = 2 writes 12159, 12191, 12223 and
        /// 12255, with names and statuses passed to FillAttr_FixedString with 32 as the fixed
        /// length. The base result is discarded and this always returns 0.
        /// </summary>
        public override int PackAttrs(bool isFull, ref Byte[] mapData, ref Byte[] dataPv, ref Int16 attrsCount, ref Int16 attrsCountPv, ref int offsetAttr, ref int offsetAttrPv, ref Int16 attrsDataLen, ref Int16 attrsDataLenPv)
        {
            base.PackAttrs(isFull, ref mapData, ref dataPv, ref attrsCount, ref attrsCountPv, ref offsetAttr, ref offsetAttrPv, ref attrsDataLen, ref attrsDataLenPv);

            if (!IsPreset)
            {
                for (int j = 0; j < N_Channel; j++)
                {
                    FillAttr_FixedString(12157 + j, DT._string, ChannelName[j], 32, ref mapData, ref offsetAttr, ref attrsDataLen); // Channel Name
                    attrsCount++;

                    FillAttr(12189 + j, DT._float, Gain[j], ref mapData, ref offsetAttr, ref attrsDataLen); // Gain
                    attrsCount++;

                    FillAttr(12221 + j, DT._bool, Phantom[j], ref mapData, ref offsetAttr, ref attrsDataLen); // Phantom
                    attrsCount++;

                    FillAttr_FixedString(12253 + j, DT._string, ChannelStatus[j], 32, ref mapData, ref offsetAttr, ref attrsDataLen); // Channel Status
                    attrsCount++;
                }
			}

			return 0;
        }

        public override int UnpackAttr(Byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType val = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);

            // Maps a type to a channel by range: 12191 lies in 12189..12192, so it sets Gain[2].
            // Non-private types outside all four ranges go to base, whose result is returned and
            // which does its own tick counting.
            if (!isPrivate)
			{ 
                if ((int)val >= 12157 && (int)val < 12157 + N_Channel) // Channel Name
                {
                    int i = (int)val - 12157;
                    ChannelName[i] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)val >= 12189 && (int)val < 12189 + N_Channel) // Gain
                {
                    int i = (int)val - 12189;
                    // Converting float to decimal throws OverflowException for NaN, infinity or
                    // values beyond decimal's range.
                    Gain[i] = (decimal)GetAttrFloatValue(data, attrInfoOffset);

                }
                else if ((int)val >= 12221 && (int)val < 12221 + N_Channel) // Phantom
                {
                    int i = (int)val - 12221;
                    Phantom[i] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if ((int)val >= 12253 && (int)val < 12253 + N_Channel) // Channel Status
                {
                    int i = (int)val - 12253;
                    ChannelStatus[i] = GetAttrStringValue(data, attrInfoOffset);
                }
                else
                {
                    return base.UnpackAttr(data, attrInfoOffset, isPrivate);
                }
            }

            // Reached by channel matches and also by private attributes, which change no value but
            // still bump the tick count.
            IncreaseTickCount();
            return 0;
        }

		public override void CreateProperties()
		{
			base.CreateProperties();

			CModule m = Module;
            for (int i = 0; i < N_Channel; i++)
            {
                // Names run from "Channel Name 1" to "Channel Status 4";
                // RaiseNotifyPropertyChanged relies on the number being the last space-separated
                // word.
                m.AddProperty("Channel Name " + (i + 1).ToString(), ChannelName[i]);
                m.AddProperty("Gain " + (i + 1).ToString(), Gain[i]);
                m.AddProperty("Phantom " + (i + 1).ToString(), Phantom[i]);
                m.AddProperty("Channel Status " + (i + 1).ToString(), ChannelStatus[i]);
            }
		}

		public override void SetPropsEditor()
		{
            base.SetPropsEditor();

            // The base method's early return does not stop this one, so the module check is
            // repeated.
            if (!HasModule) return;

            CModule m = Module;
            for (int i = 0; i < N_Channel; i++)
            {
				m.SetPropertyValue("Channel Name " + (i + 1).ToString(), ChannelName[i]);
				m.SetPropertyValue("Gain " + (i + 1).ToString(), Gain[i]);
                m.SetPropertyValue("Phantom " + (i + 1).ToString(), Phantom[i]);
				m.SetPropertyValue("Channel Status " + (i + 1).ToString(), ChannelStatus[i]);

                // Only names and statuses are disabled; Gain and Phantom stay editable and come
                // back through RaiseNotifyPropertyChanged.
                m.EnableProperty("Channel Name " + (i + 1).ToString(), false);
                m.EnableProperty("Channel Status " + (i + 1).ToString(), false);
            }
		}

        public override void RaiseNotifyPropertyChanged(ModulePropertyDescriptor pd)
        {
			base.RaiseNotifyPropertyChanged(pd);
            // "Channel Name 3" splits into three words, so word 2 is "3" and gives index 2. "Gain
            // 1" and "Phantom 1" carry the number as word 1.
            if (pd.Name.StartsWith("Channel Name"))
            {
				int i = int.Parse(pd.Name.Split(' ')[2]) - 1;
                ChannelName[i] = (string)pd.Value;
            }
            if (pd.Name.StartsWith("Gain"))
            {
                int i = int.Parse(pd.Name.Split(' ')[1]) - 1;
                // Unboxing needs a boxed decimal for Gain and a boxed bool for Phantom.
                Gain[i] = (decimal)pd.Value;
            }
            if (pd.Name.StartsWith("Phantom"))
            {
                int i = int.Parse(pd.Name.Split(' ')[1]) - 1;
                Phantom[i] = (bool)pd.Value;
            }
            if (pd.Name.StartsWith("Channel Status"))
            {
                int i = int.Parse(pd.Name.Split(' ')[2]) - 1;
                ChannelStatus[i] = (string)pd.Value;
            }
        }

        #endregion
    }
}
