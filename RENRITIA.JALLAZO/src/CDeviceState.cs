/*
 * Tracks one device's connection lifecycle as a single private state value. The To... methods move
 * that value and the Is... properties test it. The path runs from Unknown or Boot, through
 * BroadcastReceived (reported as Online) and FindDeviceReplyReceived (Ready), to Connecting. It
 * reaches Connected only when UpdateConnectedState finds the required public flags set. Reset
 * clears those flags and stamps LastActiveTime but leaves State alone, so callers must set the
 * flags and the state separately.
 */
using System;


namespace RENRITIA.JALLAZO
{
    public class CDeviceState
    {
        /// <summary>
        /// These three flags gate UpdateConnectedState, and IsOldFirmware lets a device count as
        /// connected without a protect status.
        /// </summary>
        public bool HasReceivedDeviceReportOrReady = false;
        public bool HasReceivedDeviceInfo = false;
        public bool HasReceivedProtectStatus = false;
        public bool IsOldFirmware = false;

        /// <summary>
        /// Online and Ready in the public members map to BroadcastReceived and
        /// FindDeviceReplyReceived here.
        /// </summary>
        enum EnumDeviceState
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

        /// <summary>
        /// Starts as Unknown, and no method here ever sets it back to Unknown, Reset included.
        /// </summary>
        private EnumDeviceState State = EnumDeviceState.Unknown;


        public bool IsUnknown { get { return State == EnumDeviceState.Unknown; } }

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
        /// Moves to Connected only once report-or-ready and device info have both arrived, plus
        /// protect status unless IsOldFirmware is set. Otherwise State is left as it was, and the
        /// check runs from any state, Discard included. Example: report and info set, IsOldFirmware
        /// false and no protect status gives no change; setting HasReceivedProtectStatus and
        /// calling again gives Connected.
        /// </summary>
        public void UpdateConnectedState()
        {
            if (HasReceivedDeviceReportOrReady && HasReceivedDeviceInfo)
            {
                if (IsOldFirmware || HasReceivedProtectStatus)
                    State = EnumDeviceState.Connected;
            }

        }

        public bool IsReadyOrConnected
        {
            get
            {
                return State == EnumDeviceState.FindDeviceReplyReceived ||
                       State == EnumDeviceState.Connected;
            }
        }

        public bool IsOnlineOrReady
        {
            get
            {
                return IsOnline || IsReady;
            }
        }

        public bool IsOnlineOrReadyOrConnected
        {
            get
            {
                return IsOnline || IsReady || IsConnected;
            }
        }

        /// <summary>
        /// True for every state except Unknown and Discard.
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
                       State == EnumDeviceState.ConnectedByOther
                       ;
            }
        }

        public bool IsDiscard { get { return State == EnumDeviceState.Discard; } }

        public void Discard()
        {
            State = EnumDeviceState.Discard;
        }

        /// <summary>
        /// Int32.MinValue stays until Reset first stamps Environment.TickCount, the milliseconds
        /// since system start, which wraps to negative values after about 24.9 days.
        /// </summary>
        public int LastActiveTime = Int32.MinValue;

        /// <summary>
        /// Clears the flags so UpdateConnectedState must see them arrive again; State itself is not
        /// changed.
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
                string statusStr;
                if (State == EnumDeviceState.Unknown)
                    statusStr = "Unknown";
                else if (IsBoot)
                    statusStr = "Waiting for upgrade firmware";
                else if (IsOnline)
                    statusStr = "Online";
                else if (IsReady)
                    statusStr = "Ready";
                else if (IsConnecting)
                    statusStr = "Connecting";
                else if (IsConnected)
                    statusStr = "Connected";
                else if (IsConnectedByOther)
                    statusStr = "Connected by ";
                else if (State == EnumDeviceState.Discard)
                    statusStr = "Discard";
                else
                    statusStr = "";

                return statusStr;
            }
        }
     
        /// <summary>
        /// Copies only State, so the copy's flags and LastActiveTime keep their initial defaults.
        /// </summary>
        public CDeviceState Clone()
        {
            CDeviceState state = new CDeviceState() ;
            state.State = State;
            return state;
        }

       
    }
}
