using System;
using System.Collections.Generic;
using System.Collections;
using System.Net.Sockets;    
using System.Net.NetworkInformation;

using RENRITIA;    

namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// One IPv4 address on one adapter, with its broadcast address worked out in the constructor
    /// and read back through BoardcastAddress.
    /// </summary>
    public class TNetworkCard
    {
        public string Name = "";
        public string IPv4Address = "";
        public string IPv4Mask = "";
        public string CardType = ""; // VirtualCard , NetworkCard , WirelessCard .
        public bool IsActualCard = false; // no virtual cards
        /// <summary>
        /// Kept within 1 to 10 by the BoardcastInterval setter; the constructor default is 1.
        /// </summary>
        private int m_BoardcastInterval = 10; // delay to next broadcast loop round.
        public int BoardcastCounter = 0;
        private string m_BoardcastAddress = "";
        public TNetworkCard(string sName, string sIPv4, string sIPv4Mask, int nBoardcastInterval = 1)
        {
            Name = sName;
            IPv4Address = sIPv4;
            IPv4Mask = sIPv4Mask;
            BoardcastInterval = nBoardcastInterval;
            // Computed once here; later changes to IPv4Address or IPv4Mask do not update
            // BoardcastAddress.
            m_BoardcastAddress = GetBoardcastAddress();
        }

        public string GetBoardcastAddress()
        {
            // An empty address gives an empty result, which GetBoardcastAddressList skips.
            if (string.IsNullOrEmpty(IPv4Address)) return "";
            
            var ipN = IPv4Address.Split('.');
            var maskN = IPv4Mask.Split('.');
            // Only an address that splits into exactly four parts is handled; anything else gives
            // "".
            if (ipN.GetLength(0) == 4)
            {
                string boardcastAddress = "";
                string oneMask = "";
                for (int i = 0; i < ipN.GetLength(0); i++)
                {
                    oneMask = maskN[i].Trim();
                    int ipByte, maskByte;
                    if (oneMask == "0" || oneMask == "") ipN[i] = "255";
                    else if (int.TryParse(ipN[i].Trim(), out ipByte) && int.TryParse(oneMask, out maskByte))
                        ipN[i] = (ipByte | (~maskByte & 255)).ToString();
                    // Joins the octets with dots; the first one starts the string.
                    if (boardcastAddress.Length < 1)
                        boardcastAddress = ipN[i].Trim();
                    else
                        boardcastAddress = boardcastAddress + "." + ipN[i].Trim();
                }
                return boardcastAddress;
            }
            else
                return "";
        }
        public string BoardcastAddress
        {
            get
            {
                return m_BoardcastAddress;
            }
        }
        public int BoardcastInterval
        {
            get
            {
                return m_BoardcastInterval;
            }
            // Out-of-range values are clamped rather than rejected, e.g. 0 becomes 1 and 15
            // becomes 10.
            set
            {
                m_BoardcastInterval = value;
                if (m_BoardcastInterval < 1) m_BoardcastInterval = 1;
                if (m_BoardcastInterval > 10) m_BoardcastInterval = 10;
            }
        }
    }

    public class TNetworkCardList : System.Collections.Generic.List<TNetworkCard>
    {
        public TNetworkCardList()
        {
        }
    }
    public class TNetworkCardHelper
    {
        // ------ 获取网卡信息
        public static TNetworkCardList GetNetworkCards()
        {
            TNetworkCardList networkCards = new TNetworkCardList();
            try
            {
                
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface adapter in adapters)
                {
                    string sCardType = "Unknown";
                    // The adapter's Connection key under the network class GUID decides the type.
                    // A PnpInstanceID starting with "PCI" is a physical card; otherwise
                    // MediaSubType 1 is virtual and 2 is wireless. Without the key the type stays
                    // "Unknown" on Windows; elsewhere the interface type decides.
                    string regKey = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\" + adapter.Id + @"\Connection";
                    // OpenSubKey gives null when the adapter has no Connection key, which leads to
                    // the non-registry branch below.
                    Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKey, false);
                    if (rk != null)
                    {
                        string pnpInstanceID = rk.GetValue("PnpInstanceID", "").ToString();
                        int mediaSubType = Convert.ToInt32(rk.GetValue("MediaSubType", 0));
                        // The length check guards Substring against a PnpInstanceID that is empty
                        // or too short.
                        if (pnpInstanceID.Length > 3 && pnpInstanceID.Substring(0, 3) == "PCI")
                            sCardType = "NetworkCard";
                        else if (mediaSubType == 1)
                            sCardType = "VirtualCard";
                        else if (mediaSubType == 2)
                            sCardType = "WirelessCard";
                    }
                    else if (Environment.OSVersion.Platform != PlatformID.Win32NT) // no such registry key off Windows (Mono)
                        sCardType = adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet ? "NetworkCard" : adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? "WirelessCard" : sCardType;

                    IPInterfaceProperties IPProperties = adapter.GetIPProperties();
                    UnicastIPAddressInformationCollection myUnicastAddresses = IPProperties.UnicastAddresses;

                    foreach (UnicastIPAddressInformation ipaddress in myUnicastAddresses)
                    {
                        // Only IPv4, non-loopback addresses are used; an adapter with several IPv4
                        // addresses yields one entry per address.
                        if (ipaddress.Address.AddressFamily.ToString() == ProtocolFamily.InterNetwork.ToString())
                        {
                            string sIP = ipaddress.Address.ToString();
                            string sMask = ipaddress.IPv4Mask.ToString();
                            if (sIP != "127.0.0.1")
                            {
                                // The interval is set to 1 for every discovered card.
                                TNetworkCard _card = new TNetworkCard(adapter.Name, sIP, sMask, 1);
                                _card.CardType = sCardType;
                                // Virtual and unknown adapters are never broadcast on.
                                if (sCardType == "NetworkCard" || sCardType == "WirelessCard")
                                {
                                    networkCards.Add(_card);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            // Any exception returns the cards gathered so far.
            return networkCards;
        }
        public static System.Collections.Generic.SortedList<string, TNetworkCard> GetBoardcastAddressList()
        {
            // A SortedList keeps entries in key order, so sends go out sorted by broadcast address
            // string, not in adapter order.
            System.Collections.Generic.SortedList<string, TNetworkCard> _boardcastAddressList = new SortedList<string, TNetworkCard>();
            try
            {
                TNetworkCardList networkCards = GetNetworkCards();
                TNetworkCard cardItem;
                TNetworkCard _vBoardcastAll = new TNetworkCard("Boardcast_All", "255.255.255.255", "0.0.0.0", 2);
                _vBoardcastAll.CardType = "NetworkCard";
                networkCards.Add(_vBoardcastAll);
                for (int i = 0; i < networkCards.Count; i++)
                {
                    cardItem = networkCards[i];
                    string bcAddress =  cardItem.BoardcastAddress;
                    // Keyed by broadcast address, so cards on the same subnet share one send and
                    // the first card wins.
                    if (!string.IsNullOrEmpty(bcAddress) && !_boardcastAddressList.ContainsKey(bcAddress))
                    {
                        _boardcastAddressList.Add(bcAddress, cardItem);
                    }
                }
            }
            catch (Exception) { }
            return _boardcastAddressList;
        }
    }
}
