/*
 * Tracks one device's connection phase as a private enum, with To* methods to set it and Is*
 * properties to test it. Three received-data flags decide in UpdateConnectedState when the phase
 * becomes Connected. LastActiveTime is the timestamp CClient uses for its silence timeouts.
 * StatusDesc turns the phase into display text. Clone copies only the phase, so snapshots passed
 * in events carry none of the flags or the timestamp.
 */
using System;

namespace IXRATOR
{
    public class CDeviceState
    {
        /// <summary>
        /// 收到设备报告或收到寻找设备的回复
        /// </summary>
        public bool HasReceivedDeviceReportOrReady;

        /// <summary>
        /// 收到设备的属性
        /// </summary>
        public bool HasReceivedDeviceInfo;

        /// <summary>
        /// 收到设备的保护信息
        /// </summary>
        public bool HasReceivedProtectStatus;

        /// <summary>
        /// With this set, UpdateConnectedState does not wait for the protection status.
        /// </summary>
        public bool IsOldFirmware;

        private enum EnumDeviceState
        {
            Unknown,
            Boot,
            BroadcastReceived,
            FindDeviceReplyReceived,
            Connecting,
            Connected,
            ConnectedByOther,
            Discard
        }

        private EnumDeviceState State = EnumDeviceState.Unknown;

        public bool IsUnknown { get { return State == EnumDeviceState.Unknown; } }
        /// <summary>
        /// The initial int.MinValue stands far in the past until Reset or a broadcast sets a real
        /// tick count.
        /// </summary>
        public int LastActiveTime = int.MinValue;

        public bool IsBoot { get { return State == EnumDeviceState.Boot; } }

        public void ToBoot()
        {
            State = EnumDeviceState.Boot;
        }

        public bool IsOnline { get { return State == EnumDeviceState.BroadcastReceived; } }

        public void ToOnline()
        {
            State = EnumDeviceState.BroadcastReceived;
        }

        public bool IsReady { get { return State == EnumDeviceState.FindDeviceReplyReceived; } }

        public void ToReady()
        {
            State = EnumDeviceState.FindDeviceReplyReceived;
        }

        public bool IsConnectedByOther { get { return State == EnumDeviceState.ConnectedByOther; } }

        public void ToConnectedByOther()
        {
            State = EnumDeviceState.ConnectedByOther;
        }

        public bool IsConnecting { get { return State == EnumDeviceState.Connecting; } }
        public void ToConnecting()
        {
            State = EnumDeviceState.Connecting;
        }

        public bool IsConnected { get { return State == EnumDeviceState.Connected; } }

        /// <summary>
        /// Needs a device report or ready reply and the device info, plus either old firmware or a
        /// received protection status. If any is missing, the state is left unchanged. For example,
        /// a report and info without protection status keep a new-firmware device out of Connected.
        /// </summary>
        public void UpdateConnectedState()
        {
            if (HasReceivedDeviceReportOrReady && HasReceivedDeviceInfo)
            {
                if (IsOldFirmware || HasReceivedProtectStatus)
                    State = EnumDeviceState.Connected;
            }
        }

        /// <summary>
        /// Accepts only Ready or Connected; ConnectedByOther does not count.
        /// </summary>
        public bool IsReadyOrConnected { get { return State == EnumDeviceState.FindDeviceReplyReceived || State == EnumDeviceState.Connected; } }
        public bool IsOnlineOrReady { get { return IsOnline || IsReady; } }
        public bool IsOnlineOrReadyOrConnected { get { return IsOnline || IsReady || IsConnected; } }
        /// <summary>
        /// 非以下状态之一：Unknown, Discard
        /// </summary>
        public bool IsInUse
        {
            get
            {
                return State == EnumDeviceState.Boot ||
                    State == EnumDeviceState.BroadcastReceived ||
                    State == EnumDeviceState.FindDeviceReplyReceived ||
                    State == EnumDeviceState.Connecting ||
                    State == EnumDeviceState.Connected ||
                    State == EnumDeviceState.ConnectedByOther;
            }
        }

        public bool IsDiscard
        {
            get
            {
                return State == EnumDeviceState.Discard;
            }
        }

        public void Discard()
        {
            State = EnumDeviceState.Discard;
        }

        /// <summary>
        /// Only the flags and the timestamp are reset. State and IsOldFirmware keep their values.
        /// </summary>
        public void Reset()
        {
            LastActiveTime = Environment.TickCount;
            HasReceivedDeviceInfo = false;
            HasReceivedProtectStatus = false;
            HasReceivedDeviceReportOrReady = false;
        }

        public string StatusDesc
        {
            get
            {
                String status;
                if (State == EnumDeviceState.Unknown)
                    status = "Unknown";
                else if (IsBoot)
                    status = "Waiting for upgrade firmware";
                else if (IsOnline)
                    status = "Online";
                else if (IsReady)
                    status = "Ready";
                else if (IsConnecting)
                    status = "Connecting";
                else if (IsConnected)
                    status = "Connected";
                else if (IsConnectedByOther)
                    status = "Connected by ";
                else if (State == EnumDeviceState.Discard)
                    status = "Discard";
                else
                    status = "";
                return status;
            }
        }

        /// <summary>
        /// The copy gets only the state. Its flags are false and its LastActiveTime is
        /// int.MinValue.
        /// </summary>
        public CDeviceState Clone()
        {
            CDeviceState state = new CDeviceState();
            state.State = State;
            return state;
        }
    }
}
