/*
 * Manages a group of temporary links drawn together from several ports on one side of a node, and
 * later turns them into real links. CreateRelevantLinks, or CreateOneToMultiLinks for one source
 * fanned out, builds one temporary link per port. It stores them in m_List ordered by SortedKey,
 * in m_SortedList alongside the tool's main link, and in m_Dict with their start port. While
 * dragging, DoLinking snaps each temporary end to a port near the cursor on the facing side, and
 * the arrow-key methods stagger those ends. DoNewLink then creates the real links, and Stop
 * removes the temporaries from the view and clears the state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Node
{
	public class CMultiLinkManager
	{
		/// <summary>
		/// Step size for arrow-key staggering and for spacing fanned-out one-to-multi endpoints;
		/// the i-th link is shifted by C_UnitWH * i.
		/// </summary>
		public const int C_UnitWH = 10;

		private CToolLinking m_ToolLinking;
		private CView myView = null;
		
		/// <summary>
		/// Temporary links in ascending SortedKey order, because AddLink is called in the key order
		/// of a SortedList; excludes the tool's main link.
		/// </summary>
		private List<ILink> m_List = new List<ILink>();
		/// <summary>
		/// Cache built by GetCorrectSequenceLinks; it is rebuilt only after Clear sets it back to
		/// null.
		/// </summary>
		private List<ILink> m_CorrectSequenceLinks = null;  
		/// <summary>
		/// Maps each temporary link to the real port it starts from, which DoNewLink reads to
		/// create the real link.
		/// </summary>
		private Dictionary<ILink, CPortPair> m_Dict = new Dictionary<ILink, CPortPair>();
		/// <summary>
		/// Side of the origin port; decides whether offsets run along Y (left/right) or X
		/// (top/bottom) via IsLeftRight.
		/// </summary>
		private lbeWhichSide m_PortDirection = lbeWhichSide.LeftSide;
		/// <summary>
		/// All links sorted by SortedKey, including the tool's main link; the key-handling methods
		/// use a link's position here as its stagger multiplier.
		/// </summary>
		private SortedList<float, ILink> m_SortedList = new SortedList<float,ILink>();
		
		/// <summary>
		/// Number of TempSelected same-side ports found before the origin port in its side list, or
		/// -1 if it was not found there.
		/// </summary>
		private int m_OriginPortIndexAtLinks = -1;
		/// <summary>
		/// Number of other ports collected by PickRelevantPorts, excluding the origin port itself.
		/// </summary>
		private int m_OriginPortCount = 0;
		
		public CMultiLinkManager(CView oView, CToolLinking oToolLinking)
		{
			myView = oView;
		
			m_ToolLinking = oToolLinking;
		}

		public CView View
		{
			get
			{
				return myView;
			}
		}
		
		public CToolLinking ToolLinking
		{
			get
			{
				return m_ToolLinking;
			}
		}
				
		/// <summary>
		/// Counts only the temporary links in m_List, not the main link.
		/// </summary>
		public int LinkCount
		{
			get
			{
				return m_List.Count;
			}
		}
		
		public bool Forwards
		{
			get
			{
				return m_ToolLinking.Forwards;
			}
		}

		/// <summary>
		/// Arrow key whose stagger is currently applied; Keys.None means no stagger. DoKeyDown sets
		/// it, and DoLinkingKeyDown and DoKeyUp read it.
		/// </summary>
		private Keys m_KeyDownCode = Keys.None;
		public Keys KeyDownCode
		{
			get
			{
				return m_KeyDownCode;
			}
			set
			{
				m_KeyDownCode = value;
			}
		}
		
		internal PointF OldMouseDownPtSnap = PointF.Empty;
		public bool InsertPointsJustNow = false;
		
		
		/// <summary>
		/// Index into m_List, so index 0 is the temporary link with the smallest SortedKey.
		/// </summary>
		public ILink GetLink(int nIndex)
		{
			return m_List[nIndex];
		}

		
		/// <summary>
		/// 清除集合中的链接
		/// </summary>
		public void Clear()
		{
			// Resets collections and key state only; view objects are not removed here (Stop does
			// that), and m_OriginPortCount, m_OriginPortIndexAtLinks and m_PortDirection keep
			// their values.
			m_List.Clear();
			m_Dict.Clear();
			m_SortedList.Clear();
			if (m_CorrectSequenceLinks != null)
			{
				m_CorrectSequenceLinks.Clear();
			}
			// Setting the cache to null makes the next GetCorrectSequenceLinks call rebuild the
			// order from the new m_List.
			m_CorrectSequenceLinks = null;
			
			KeyDownCode = Keys.None;
			OldMouseDownPtSnap = PointF.Empty;
			InsertPointsJustNow = false;
		}

		
		internal void AddLink(MyLinkInfo oLinkInfo)
		{
			AddLink(oLinkInfo.Link, oLinkInfo.StartPort, oLinkInfo.DestPoint);
		}
		
		
		/// <summary>
		/// The call order fixes the position of each link in m_List; adding the same link twice
		/// makes Dictionary.Add throw.
		/// </summary>
		internal void AddLink(ILink oLink, UnitNodePort oStartPort, PointF oDestPoint)
		{
			m_List.Add(oLink);
			CPortPair oPortPair = new CPortPair(oStartPort, oDestPoint);
			m_Dict.Add(oLink, oPortPair);
		}
		
		
		
		/// <summary>
		/// Creates the real links when the gesture ends and returns how many were made. For each
		/// link in the sequence, the target is the real port nearest the temporary end's centre, or
		/// else the port DoLinking allocated. Each real port is used at most once.
		/// </summary>
		public int DoNewLink(IPort oNearestPort)
		{
			CPortPair oPortPair = null;
			IPort oDestPort;
			
			// Seeding with the nearest port keeps the port taken by the main link from being given
			// to a temporary link as well.
			Dictionary<IPort, bool> dict = new Dictionary<IPort, bool>();
			if (oNearestPort != null)
				dict.Add(oNearestPort, true);
			
			
			List<ILink> links = GetCorrectSequenceLinks();
			
			ILink oLink;
			bool bForwards = Forwards;
			int nAddedLinks = 0;
			for (int i = 0; i < links.Count; i++)
			{
				oLink = links[i];
				// Links that have no ToPort or were never registered through AddLink are skipped.
				if (oLink.ToPort != null && m_Dict.ContainsKey(oLink))
				{
					oPortPair = m_Dict[oLink];
					
					if (bForwards)
					{
						// In backward mode the link's FromPort is the free end, so the lookup
						// below uses FromPort instead.
						oDestPort = ToolLinking.PickNearestPort(oLink.ToPort.CObject.Center);
						if (oDestPort == null)
						{
							CToolLinking.CTemporaryPort tempPort = (CToolLinking.CTemporaryPort)oLink.ToPort;
							if (tempPort != null)
								oDestPort = tempPort.AllocatedPort;
						}
					}
					else
					{
						oDestPort = ToolLinking.PickNearestPort(oLink.FromPort.CObject.Center);
						if (oDestPort == null)
						{
							CToolLinking.CTemporaryPort tempPort = (CToolLinking.CTemporaryPort)oLink.FromPort;
							if (tempPort != null)
								oDestPort = tempPort.AllocatedPort;
						}
					}
					
					// A port that was already used is dropped by nulling it, so that link produces
					// nothing and is not counted.
					if (oDestPort != null  
						&& !dict.ContainsKey(oDestPort))
					{
						dict.Add(oDestPort, true);
					}
					else
					{
						oDestPort = null;
					}
					
					if (oDestPort != null)
					{
						// Port order follows the drawing direction: the origin-side port is the
						// source when forwards and the destination when backwards.
						if (ToolLinking.Forwards)
						{
							ToolLinking.DoNewLink(oLink, oPortPair.StartPort, oDestPort);
						}
						else
						{
							ToolLinking.DoNewLink(oLink, oDestPort, oPortPair.StartPort);
						}
						
						nAddedLinks++;
					}
				}
			}
			
			dict.Clear();
			return nAddedLinks;
		}
		

		/// <summary>
		/// Start port and destination point recorded for one temporary link.
		/// </summary>
		private class CPortPair
		{
			public UnitNodePort StartPort;
			public PointF DestPoint;
			
			public CPortPair(UnitNodePort oStartPort, PointF oDestPoint)
			{
				StartPort = oStartPort;
				DestPoint = oDestPoint;
			}
		}
		
		
		/// <summary>
		/// Candidate ports keyed by position: Top for left/right ports, Left for top/bottom ports,
		/// kept in ascending order.
		/// </summary>
		internal class MyPorts
		{
			private SortedList<double, IPort> m_List = new SortedList<double, IPort>();
			
			public MyPorts()
			{
			}
			
			/// <summary>
			/// A port whose coordinate equals one already stored is ignored, so two ports at the
			/// same height (or x) cannot both be candidates.
			/// </summary>
			public void Add(IPort oPort)
			{
				if (oPort.WhichSideEnum == lbeWhichSide.LeftSide || oPort.WhichSideEnum == lbeWhichSide.RightSide)
				{
					if (!m_List.ContainsKey(oPort.CObject.Top))
					{
						m_List.Add(oPort.CObject.Top, oPort);
					}
				}
				else
				{
					if (!m_List.ContainsKey(oPort.CObject.Left))
					{
						m_List.Add(oPort.CObject.Left, oPort);
					}
				}
			}
			
			public int Count
			{
				get
				{
					return m_List.Count;
				}
			}
			
			/// <summary>
			/// With true, removes and returns the port with the largest coordinate; with false, the
			/// smallest. Returns null once empty, so later links get no port.
			/// </summary>
			public IPort TakeOut(bool isPortsAOrB)
			{
				IPort oPort;
				if (isPortsAOrB)
				{
					if (m_List.Count > 0)
					{
						oPort = m_List.Values[m_List.Count - 1];
						m_List.RemoveAt(m_List.Count - 1);
						return oPort;
					}
					else
						return null;
				}
				else
				{
					if (m_List.Count > 0)
					{
						oPort = m_List.Values[0];
						m_List.RemoveAt(0);
						return oPort;
					}
					else
						return null;
				}
			}
		}
		
		
		
		public int OriginPortCount
		{
			get
			{
				return m_OriginPortCount;
			}
		}
		
		
		/// <summary>
		/// Starts a multi-link gesture. It clears the previous one, collects same-side ports, and
		/// builds one temporary link per port, with its free end placed relative to dc. It then
		/// registers the links in SortedKey order.
		/// </summary>
		public void CreateRelevantLinks(UnitNodePort oSourUnitNodePort, PointF dc, bool bForwards)
		{
			Clear();
			CCollection coll = new CCollection();          
			m_PortDirection = oSourUnitNodePort.WhichSideEnum;
			
			int nOriginPortIndexAtLinks = -1;
			// Besides filling coll, this sets m_PortDirection to the side the origin port was
			// actually found on.
			PickRelevantPorts(oSourUnitNodePort, coll, ref m_PortDirection, ref nOriginPortIndexAtLinks);
			
			m_OriginPortIndexAtLinks = nOriginPortIndexAtLinks;
			
			m_OriginPortCount = coll.Count;
			
			PointF ptDest = PointF.Empty;
			
			ILink oLink;
			IPort oStartPort;
			IPort oEndPort;
			
			// Must come after m_PortDirection is set above, since IsLeftRight reads it.
			bool bIsLeftRight = IsLeftRight();
			
			oLink = ToolLinking.Link;
			
			// The main link is added first, so a temporary link with an equal SortedKey is kept
			// out of m_SortedList.
			if (oLink != null)
			{
				m_SortedList.Add(oLink.SortedKey, oLink);
			}
			
			SortedList<float, MyLinkInfo> dictNeededForLinking = new SortedList<float, MyLinkInfo>();
			MyLinkInfo oMyLinkInfo;
			
			foreach (UnitNodePort oDestUnitNodePort in coll)			
			{
				// Offsets dc by the port's distance from the origin; e.g. origin Top 40, this port
				// Top 70 and dc (200,100) on a left side give (200,130).
				ptDest = GetRelevantPortPointF(oSourUnitNodePort, dc, oDestUnitNodePort, bIsLeftRight);
				
				// Forwards, the link runs from the port's centre to the free point; backwards, it
				// runs from the free point to the port. Either way the port end takes the port's
				// side and the free end the reversed side.
				if (bForwards)
				{
					
					oStartPort = ToolLinking.F_CreateTemporaryPort(oDestUnitNodePort, oDestUnitNodePort.CObject.Center, false, false);
					oEndPort = ToolLinking.F_CreateTemporaryPort(oDestUnitNodePort, ptDest, true, true);
					oStartPort.WhichSide = oDestUnitNodePort.WhichSide;
					oEndPort.WhichSide = oDestUnitNodePort.WhichSideReversed;
					
					oLink = ToolLinking.F_CreateTemporaryLink(oStartPort, oEndPort);
				}
				else
				{
					
					oStartPort = ToolLinking.F_CreateTemporaryPort(oDestUnitNodePort, oDestUnitNodePort.CObject.Center, true, false);
					oEndPort = ToolLinking.F_CreateTemporaryPort(oDestUnitNodePort, ptDest, false, true);
					oEndPort.WhichSide = oDestUnitNodePort.WhichSide;
					oStartPort.WhichSide = oDestUnitNodePort.WhichSideReversed;
					
					oLink = ToolLinking.F_CreateTemporaryLink(oEndPort, oStartPort);
				}
				
				oMyLinkInfo = new MyLinkInfo(oLink, oDestUnitNodePort, ptDest);
				
				// When two links share a SortedKey, only the first is kept for registration.
				if (!dictNeededForLinking.ContainsKey(oLink.SortedKey))
				{
					dictNeededForLinking.Add(oLink.SortedKey, oMyLinkInfo);
				}
				
				if (!m_SortedList.ContainsKey(oLink.SortedKey))
				{
					m_SortedList.Add(oLink.SortedKey, oLink);
				}				
			}
			
			// SortedList.Values are in ascending key order, so m_List ends up sorted by SortedKey.
			for (int i = 0; i < dictNeededForLinking.Count; i++)
			{
				AddLink(dictNeededForLinking.Values[i]);
			}
			
		}

		
		/// <summary>
		/// Link, starting port and destination point gathered before AddLink registers them.
		/// </summary>
		internal class MyLinkInfo
		{
			public ILink Link;
			public UnitNodePort StartPort;
			public PointF DestPoint;
			
			public MyLinkInfo(ILink oLink, UnitNodePort oStartPort, PointF oDestPoint)
			{
				Link = oLink;
				StartPort = oStartPort;
				DestPoint = oDestPoint;
			}
		}
		
		

		#region CreateOneToMultiLinks
		
		/// <summary>
		/// Allows fanning one port out into several links only when drawing forwards from at most
		/// one other collected port, and when every link in m_SortedList has the same user-inserted
		/// bend points.
		/// </summary>
		public bool CanOneToMultiLinks()
		{
			if (m_OriginPortCount > 1)  // 起始链接端口的起点单元，还有不止一个起始端口
				return false;
			if (!Forwards)   // 如果是从终点端口往起始端口的方向画链接
				return false;
			
			CLink oTempLink, oPreviousLink = null;
			int j = 0;
			
			// Each link is compared with the one before it; a different count or any unequal point
			// gives false. Zero or one link gives true.
			for (int i = 0; i < m_SortedList.Count; i++)
			{
				oTempLink = m_SortedList.Values[i] as CLink;
				if (oPreviousLink != null)
				{
					if (oTempLink.UserInsertedPoints.Count == oPreviousLink.UserInsertedPoints.Count)
					{
						for (j = 0; j < oTempLink.UserInsertedPoints.Count; j++)
						{
							if (!oTempLink.UserInsertedPoints[j].Equals(oPreviousLink.UserInsertedPoints[j]))
							{
								return false;
							}
						}
					}
					else
					{
						return false;
					}
				}
				
				oPreviousLink = oTempLink;
			}
			
			return true;			
		}
		
		
		/// <summary>
		/// Replaces the current temporaries with nAddedLinks links that all start at
		/// oSourUnitNodePort, then lets the tool lay them out again from dc.
		/// </summary>
		public void CreateOneToMultiLinks(UnitNodePort oSourUnitNodePort, PointF dc, bool bForwards, int nAddedLinks)
		{
			// m_SortedList already holds the main link plus nAddedLinks others, so nothing needs
			// rebuilding.
			if (m_SortedList.Count == nAddedLinks + 1)
				return;
				
			// Stop removes the old temporaries from the view and clears every collection before
			// the new ones are built.
			Stop();
			CCollection coll = new CCollection();          
			m_PortDirection = oSourUnitNodePort.WhichSideEnum;
			
			int nOriginPortIndexAtLinks = -1;
			m_OriginPortIndexAtLinks = nOriginPortIndexAtLinks;
			
			PointF ptDest = PointF.Empty;
			
			ILink oLink;
			CLink oOneMultiLink;
			IPort oStartPort;
			IPort oEndPort;
			UnitNodePort oCloned;
			
			bool bIsLeftRight = IsLeftRight();
			
			oLink = ToolLinking.Link;
			CLink prototype = ToolLinking.Link as CLink;
			
			if (oLink != null)
			{
				if (!m_SortedList.ContainsKey(oLink.SortedKey))
					m_SortedList.Add(oLink.SortedKey, oLink);
			}
			
			SortedList<float, MyLinkInfo> dictNeededForLinking = new SortedList<float, MyLinkInfo>();
			MyLinkInfo oMyLinkInfo;
			
			
			// Fanned ends are spaced along the side; e.g. dc (100,50) on a left/right side with
			// three links gives Y of 60, 70 and 80.
			for (int i = 1; i <= nAddedLinks; i++)
			{
				ptDest = dc;
				
				oCloned = oSourUnitNodePort;
				
				if (bIsLeftRight)
				{
					ptDest.Y = ptDest.Y + C_UnitWH * i;
				}
				else
				{
					ptDest.X = ptDest.X + C_UnitWH * i;
				}
				
				if (bForwards)
				{
					oStartPort = ToolLinking.F_CreateTemporaryPort(oCloned, oCloned.CObject.Center, false, false);
					oEndPort = ToolLinking.F_CreateTemporaryPort(oCloned, ptDest, true, true);
					oStartPort.WhichSide = oCloned.WhichSide;
					oEndPort.WhichSide = oCloned.WhichSideReversed;
					oLink = ToolLinking.F_CreateTemporaryLink(oStartPort, oEndPort);
				}
				else
				{
					oStartPort = ToolLinking.F_CreateTemporaryPort(oCloned, oCloned.CObject.Center, true, false);
					oEndPort = ToolLinking.F_CreateTemporaryPort(oCloned, ptDest, false, true);
					oEndPort.WhichSide = oCloned.WhichSide;
					oStartPort.WhichSide = oCloned.WhichSideReversed;
					oLink = ToolLinking.F_CreateTemporaryLink(oEndPort, oStartPort);
				}
				
				// OneToMultiLinkIndex marks these links for DoLinking, which always offsets them
				// and never treats them as close to the source start port.
				oOneMultiLink = oLink as CLink;
				if (oOneMultiLink != null)
					oOneMultiLink.OneToMultiLinkIndex = i;

				// Each fanned link copies the main link's user-inserted points, which keeps the
				// equality CanOneToMultiLinks checks.
				oOneMultiLink.CopyUserInsertedPoints(prototype);
				
				oMyLinkInfo = new MyLinkInfo(oLink, oCloned, ptDest);
				if (!dictNeededForLinking.ContainsKey(oLink.SortedKey))
				{
					dictNeededForLinking.Add(oLink.SortedKey, oMyLinkInfo);
				}
				
				
				if (!m_SortedList.ContainsKey(oLink.SortedKey))
				{
					m_SortedList.Add(oLink.SortedKey, oLink);
				}				
			}
			
			for (int j = 0; j < dictNeededForLinking.Count; j++)
			{
				AddLink(dictNeededForLinking.Values[j]);
			}


			// Must follow AddLink, since the tool's layout pass works on the links registered
			// here.
			ToolLinking.DoLinking(dc);
		}

		#endregion
		
		
		/// <summary>
		/// 根据单元节点端口的走向获取对应连接端口组的宽度值
		/// </summary>
		/// <param name="oPort"></param>
		/// <returns></returns>
		private float GetDistanceBetweenPorts(IPort oPort)
		{
			// Returns the gap between the first two ports on the port's side of its UnitNode. It
			// returns 0 for fewer than two ports, for a port that is not a UnitNodePort, or for a
			// parent that is not a UnitNode.
			if (oPort != null)
			{
				if (oPort is UnitNodePort)
				{
					UnitNodePort oMyPort = oPort as UnitNodePort;
					CGroup oParent = oMyPort.Parent;
					if (oParent != null && oParent is UnitNode)
					{
						UnitNode oUnitNode = oParent as UnitNode;
						List<UnitNodePort> list = null;
						switch (oMyPort.WhichSideEnum)
						{
							case lbeWhichSide.LeftSide:
								list = oUnitNode.LeftPorts;
								break;
							case lbeWhichSide.RightSide:
								list = oUnitNode.RightPorts;
								break;
							case lbeWhichSide.TopSide:
								list = oUnitNode.TopPorts;
								break;
							case lbeWhichSide.BottomSide:
								list = oUnitNode.BottomPorts;
								break;
						}
						
						if (list != null)
						{
							// e.g. left ports with Top 20 and 35 give 15; the absolute value makes
							// the order of the ports irrelevant.
							if (list.Count > 1)
							{
								switch (oMyPort.WhichSideEnum)
								{
									case lbeWhichSide.LeftSide:
									case lbeWhichSide.RightSide:
										return Math.Abs(list[1].Top - list[0].Top);
									case lbeWhichSide.TopSide:
									case lbeWhichSide.BottomSide:
										return Math.Abs(list[1].Left - list[0].Left);
								}
							}
							else
							{
								return 0f;
							}
						}
						else
						{
							return 0f;
						}
					}
				}
			}
			
			return 0f;
		}
		
		
		/// <summary>
		/// Orders links outward from the origin port: the start index down to 0, then the rest
		/// upward. With five links and start index 2 the order is 2,1,0,3,4. The result is cached
		/// until Clear.
		/// </summary>
		private List<ILink> GetCorrectSequenceLinks()
		{
			if (m_CorrectSequenceLinks == null)
			{
				m_CorrectSequenceLinks = new List<ILink>();
				int nLinkStartIndex = GetLinkStartIndex();
				if (nLinkStartIndex >= 0 && nLinkStartIndex < m_List.Count)
				{
					for (int i = nLinkStartIndex; i >= 0; i--)
					{
						m_CorrectSequenceLinks.Add(m_List[i]);
					}
				}
				
				for (int i = nLinkStartIndex + 1; i < m_List.Count; i++)
				{
					m_CorrectSequenceLinks.Add(m_List[i]);
				}
			}
			
			return m_CorrectSequenceLinks;
		}
		
		/// <summary>
		/// Finds the gap between neighbouring links where the origin port lies, by comparing Top
		/// (left/right) or Left (top/bottom) with each link's object.
		/// </summary>
		private int GetLinkStartIndex()
		{
			IPort oPort = ToolLinking.OriginalStartPort;
			if (oPort != null)
			{
				if (oPort is UnitNodePort)
				{
					UnitNodePort oMyPort = oPort as UnitNodePort;
					switch (oMyPort.WhichSideEnum)
					{
						case lbeWhichSide.LeftSide:
						case lbeWhichSide.RightSide:
							
							if (m_List.Count > 0)
							{
								if (m_OriginPortCount < 1)
									return 0;
								
								// e.g. link tops 10, 30, 50 and origin Top 40 return 1. A top
								// equal to a link's top matches no strict test and falls through
								// to 0.
								if (oMyPort.Top < m_List[0].CObject.Top)
									return 0;
								if (oMyPort.Top > m_List[m_List.Count - 1].CObject.Top)
									return m_List.Count - 1;
								for (int i = 0; i < m_List.Count - 1; i++)
								{
									if (    oMyPort.Top > m_List[i].CObject.Top
										 && oMyPort.Top < m_List[i + 1].CObject.Top)
									{
										return i;
									}
								}
							}
							break;
						
						case lbeWhichSide.TopSide:
						case lbeWhichSide.BottomSide:
							
							if (m_List.Count > 0)
							{
								if (m_OriginPortCount < 1)
									return 0;
									
								if (oMyPort.Left < m_List[0].CObject.Left)
									return 0;
								if (oMyPort.Left > m_List[m_List.Count - 1].CObject.Left)
									return m_List.Count - 1;
								for (int i = 0; i < m_List.Count - 1; i++)
								{
									if (    oMyPort.Left > m_List[i].CObject.Left 
										 && oMyPort.Left < m_List[i + 1].CObject.Left)
									{
										return i;
									}
								}
							}
							break;
					}
				}
			}
			
			return 0;
		}
		
		
		/// <summary>
		/// Splits m_List around the origin port by SortedKey into A (keys up to the origin's) and
		/// B. Both are keyed by Top, so links with equal Top keep only the first. Returns false
		/// without an origin UnitNodePort.
		/// </summary>
		private bool GetLinksAB(SortedList<double, ILink> oLinksA, SortedList<double, ILink> oLinksB)
		{
			IPort oPort = ToolLinking.OriginalStartPort;
			if (oPort != null)
			{
				if (oPort is UnitNodePort)
				{
					UnitNodePort oMyPort = oPort as UnitNodePort;
					
					ILink oTempLink;
					for (int i = 0; i < m_List.Count; i++)
					{
						oTempLink = m_List[i];
						if (oTempLink.SortedKey <= oMyPort.SortedKey) 
						{
							if (!oLinksA.ContainsKey(oTempLink.CObject.Top))
								oLinksA.Add(oTempLink.CObject.Top, oTempLink);
						}
						else 
						{
							if (!oLinksB.ContainsKey(oTempLink.CObject.Top))
								oLinksB.Add(oTempLink.CObject.Top, oTempLink);
						}
					}
					
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}		
		}
		
		
		/// <summary>
		/// Asks each temporary link, in sequence order, to insert a bend point at the snapped
		/// position of its free end.
		/// </summary>
		public void InsertPointBratavia(  bool bForwards
									 , IPort oSourStartPort, IPort oSourEndPort, PointF dc, IPort oNearestPort)
		{
			IPort oStartPort, oEndPort;
			CLink oLink = null;
			PointF ptDestPoint = PointF.Empty;
			
			bool bIsLeftRight = IsLeftRight();
			IPort nearestPort = oNearestPort;
			float fTheFlagValue = GetDistanceBetweenPorts(ToolLinking.OriginalStartPort);

			PointF ptDc = dc;
			if (oNearestPort != null)
			{
				ptDc = oNearestPort.CObject.Center;
			}
			
			
			List<ILink> links = GetCorrectSequenceLinks();
			
			ILink oTempLink;
			PointF p;
			for (int i = 0; i < links.Count; i++)
			{
				oTempLink = links[i];
				
				if (oTempLink is CLink)
				{
					oLink = oTempLink as CLink;
					
					if (bForwards)
					{
						oStartPort = oLink.FromPort;
						oEndPort = oLink.ToPort;
					}
					else
					{
						oStartPort = oLink.ToPort;
						oEndPort = oLink.FromPort;
					}
					
					// The free end is FromPort or ToPort depending on direction; its top-left
					// corner is snapped to the view before use.
					p = oEndPort.CObject.Bounds.Location;
					PointF ptNow = ToolLinking.View.SnapPoint(p, null);
					oLink.InsertPointBratavia(bForwards, ptNow);
				}				
			}
		}
		
		
		
		/// <summary>
		/// True for left/right ports, whose links are spread along Y; false for top/bottom ports,
		/// spread along X.
		/// </summary>
		public bool IsLeftRight()
		{
			return m_PortDirection == lbeWhichSide.LeftSide || m_PortDirection == lbeWhichSide.RightSide;
		}
		
		
		/// <summary>
		/// Position of the link in m_SortedList by reference, or -1 if absent; that position is
		/// what the stagger multiplies by.
		/// </summary>
		public int IndexOfLinks(ILink oLink)
		{
			for (int i = 0; i < m_SortedList.Count; i++)
			{
				if (oLink == m_SortedList.Values[i])
					return i;
			}
			
			return -1;
		}
		
		
		/// <summary>
		/// Reapplies the stagger of a held arrow key after DoLinking has reset the free-end bounds.
		/// Link i in m_SortedList moves by i * C_UnitWH in the key's direction.
		/// </summary>
		private void DoLinkingKeyDown(IPort oSourStartPort, IPort oSourEndPort, PointF dc, IPort oNearestPort)
		{
			Keys key = KeyDownCode;
			bool bIsLeftRight = IsLeftRight();
		
			int nOffset = 0;
			
			if (bIsLeftRight)
			{
				if (key == Keys.Left)
					nOffset -= C_UnitWH;
				else if (key == Keys.Right)
					nOffset += C_UnitWH;
			}
			else
			{
				if (key == Keys.Up)
					nOffset -= C_UnitWH;
				else if (key == Keys.Down)
					nOffset += C_UnitWH;
			}

			// Only keys across the side count: Left/Right for left/right ports, Up/Down otherwise.
			// Any other key leaves the ends unmoved.
			if (nOffset == 0)
				return;
				
			
			IPort oDestPort;
			CLink oLink = null;
			PointF ptDestPoint = PointF.Empty;

			PointF ptLastModifyLocation = (PointF)ToolLinking.LastInput.ViewPoint;
			Point ptPoint = new Point((int)ptLastModifyLocation.X, (int)ptLastModifyLocation.Y);

			ILink oTempLink;
			
			bool bForwards = Forwards;
			CToolLinking.CTemporaryPort tempPort = null;
			RectangleF r;
			
			for (int i = 0; i < m_SortedList.Count; i++)
			{
				oTempLink = m_SortedList.Values[i];
				
				if (oTempLink is CLink)
				{
					oLink = oTempLink as CLink;
					if (bForwards)
					{
						oDestPort = oLink.ToPort;
					}
					else
					{
						oDestPort = oLink.FromPort;
					}
					
					tempPort = (CToolLinking.CTemporaryPort)oDestPort;
					
					
					CObject oObject = oDestPort.CObject;
					// Links whose free end has no object are skipped rather than ending the loop.
					if (oObject == null)
					{
						continue;
					}

					r = oDestPort.CObject.Bounds;
					
					if (bIsLeftRight)
					{
						// e.g. with Keys.Left the third link (i = 2) moves 20 to the left.
						r.X = r.X + nOffset * i;
					}
					else
					{
						r.Y = r.Y + nOffset * i;
					}
					
					oObject.Bounds = r;
				}
			}
		}
		
		
		/// <summary>
		/// Lays out every temporary link's free end during a drag. Candidate facing ports come from
		/// a band around the cursor and are split into ports before and after it. Each link is then
		/// given one candidate in outward order, or left at its computed point.
		/// </summary>
		public void DoLinking(IPort oSourStartPort, IPort oSourEndPort, PointF dc, IPort oNearestPort)
		{
			IPort oStartPort, oEndPort;
			CLink oLink = null;
			PointF ptDestPoint = PointF.Empty;
			
			bool bIsLeftRight = IsLeftRight();
			
			IPort nearestPort = oNearestPort;
			IPort previousPort = null;
			
			PointF ptLastModifyLocation = (PointF)ToolLinking.LastInput.ViewPoint;
			Point ptPoint = new Point((int)ptLastModifyLocation.X, (int)ptLastModifyLocation.Y);
			PointF ptDoc = ToolLinking.LastInput.DocPoint;
			
			// A band 70 wide centred on the cursor's view position, spanning the display; e.g.
			// cursor X 300 covers X 265 to 335.
			Rectangle rect;
			if (bIsLeftRight)
			{
				if (m_PortDirection == lbeWhichSide.LeftSide)
				{
					rect = new Rectangle(ptPoint.X - 35, View.DisplayRectangle.Top, 70, View.DisplayRectangle.Height);
				}
				else
				{
					rect = new Rectangle(ptPoint.X - 35, View.DisplayRectangle.Top, 70, View.DisplayRectangle.Height);
				}
			}
			else
			{
				if (m_PortDirection == lbeWhichSide.TopSide)
				{
					rect = new Rectangle(View.DisplayRectangle.Left, ptPoint.Y - 35, View.DisplayRectangle.Width, 70);
				}
				else
				{
					rect = new Rectangle(View.DisplayRectangle.Left, ptPoint.Y - 35, View.DisplayRectangle.Width, 70);
				}
			}
			
			CCollection coll = View.PickPortsInRectangle(rect);	
			CCollection collTemp = new CCollection();
			
			// Only ports on the facing side are candidates: right ports for a left origin, left
			// for right, bottom for top, top for bottom.
			foreach (IPort port in coll)
			{
				if (m_PortDirection == lbeWhichSide.LeftSide && port.WhichSideEnum == lbeWhichSide.RightSide)
				{
					collTemp.Add(port as CPort);
				}

				if (m_PortDirection == lbeWhichSide.RightSide && port.WhichSideEnum == lbeWhichSide.LeftSide)
				{
					collTemp.Add(port as CPort);
				}

				if (m_PortDirection == lbeWhichSide.TopSide && port.WhichSideEnum == lbeWhichSide.BottomSide)
				{
					collTemp.Add(port as CPort);
				}

				if (m_PortDirection == lbeWhichSide.BottomSide && port.WhichSideEnum == lbeWhichSide.TopSide)
				{
					collTemp.Add(port as CPort);
				}
			}
			
			MyPorts oShouldBePortsAComposition = new MyPorts();
			MyPorts oShouldBePortsBComposition = new MyPorts();
			
			// 一、划分A、B端口
			CPort oPort = null;
			foreach (IPort portTemp in collTemp)
			{
				oPort = portTemp as CPort;
				// When forwards, a port must accept links; the nearest port is left out because
				// the main link uses it. A receives ports at or before the cursor's document
				// coordinate, B the rest.
				if (!Forwards || oPort.CanLinkTo())
				{
					if (!(oNearestPort == oPort))
					{
						if (bIsLeftRight)
						{
							if ((float)oPort.Top <= ptDoc.Y)
								oShouldBePortsAComposition.Add(oPort);
							else
								oShouldBePortsBComposition.Add(oPort);
						}
						else
						{
							if ((float)oPort.Left <= ptDoc.X)
								oShouldBePortsAComposition.Add(oPort);
							else
								oShouldBePortsBComposition.Add(oPort);
						}
					}
				}
			}
			
			float fTheFlagValue = GetDistanceBetweenPorts(ToolLinking.OriginalStartPort);
			float fPreviousFlagValue = 0f;
			float fSubValue = 0f;
			float fBeforeSubValue = 0f;
			
			// Tracks allocated ports so no two links share one; the main link's nearest port is
			// reserved first.
			Dictionary<IPort, bool> dictANearestFlag = new Dictionary<IPort, bool>();
			PointF ptDc = dc;
			if (oNearestPort != null)
			{
				dictANearestFlag.Add(oNearestPort, true);
				ptDc = oNearestPort.CObject.Center;
			}
			
			
			// 二、生成链接
			List<ILink> links = GetCorrectSequenceLinks();
			
			ILink oTempLink;
			PointF p;
			bool bForwards = Forwards;
			bool bCloseToSourStartPort = false;

			for (int i = 0; i < links.Count; i++)
			{
				oTempLink = links[i];
				
				if (oTempLink is CLink)
				{
					oLink = oTempLink as CLink;
					
					if (bForwards)
					{
						oStartPort = oLink.FromPort;
						oEndPort = oLink.ToPort;
					}
					else
					{
						oStartPort = oLink.ToPort;
						oEndPort = oLink.FromPort;
					}

					CToolLinking.CTemporaryPort tempPort = (CToolLinking.CTemporaryPort)oEndPort;

					CObject oCObject = oEndPort.CObject;
					// A free end without an object ends the whole layout early, which also skips
					// the key stagger at the end.
					if (oCObject == null)
					{
						return;
					}
										
					// 不要随便改动 if (Forwards) 的层次关系
					if (Forwards)
					{
						// Fanned links always draw from B; other links draw from A when their
						// origin-side port's SortedKey is not above the source start port's.
						if (oLink.OneToMultiLinkIndex > -1)
						{
							bCloseToSourStartPort = false;
						}
						else
						{
							bCloseToSourStartPort = oLink.FromPort.SortedKey <= oSourStartPort.SortedKey ? true : false;
						}
					}
					else
					{
						bCloseToSourStartPort = oLink.ToPort.SortedKey <= oSourStartPort.SortedKey ? true : false;
					}
					
					// 这一点很关键
					ptDestPoint = GetRelevantPortPointF(oSourStartPort, ptDc, oStartPort, bIsLeftRight);
					
					// Fanned links are spread by (i + 1) * C_UnitWH, where i is the position in
					// the sequence, so they don't land on one point.
					if (oLink.OneToMultiLinkIndex > -1)
					{
						if (bIsLeftRight)
							ptDestPoint.Y = ptDestPoint.Y + C_UnitWH * (i + 1);
						else
							ptDestPoint.X = ptDestPoint.X + C_UnitWH * (i + 1);
					}
					
					if (fBeforeSubValue > 0f)
					{
						fSubValue = ptDestPoint.Y - fBeforeSubValue;
					}
					
					fBeforeSubValue = ptDestPoint.Y;
					
					if (   (fSubValue > 0f && fPreviousFlagValue < 0f) 
						|| (fSubValue < 0f && fPreviousFlagValue > 0f) )
					{
						if (previousPort != null)
						{
							nearestPort = previousPort;
						}
					}
					
					IPort randomPort = ToolLinking.PickNearestPort(ptDestPoint);
					// A hands out its port nearest the cursor first (largest coordinate) and B its
					// smallest, so successive links take ports further from the cursor.
					if (bCloseToSourStartPort)
						randomPort = oShouldBePortsAComposition.TakeOut(true);
					else								
						randomPort = oShouldBePortsBComposition.TakeOut(false);
					
					fPreviousFlagValue = fSubValue;
					
					// Without a nearest port nothing snaps, and every free end stays at its
					// computed point.
					if (oNearestPort == null)
						randomPort = null;
					
					// A port already given to another link is refused, leaving this link
					// unsnapped.
					if (randomPort != null && !dictANearestFlag.ContainsKey(randomPort))
					{
						dictANearestFlag.Add(randomPort, true);
					}
					else
					{
						randomPort = null;
					}
					
					ToolLinking.F_ImitatePort(oEndPort, randomPort);

					
					RectangleF r;
					// A snapped end copies the port's bounds and remembers it as AllocatedPort for
					// DoNewLink; otherwise it becomes a zero-size rectangle at the computed point.
					if (randomPort != null && randomPort.CObject != null)
					{
						r = randomPort.CObject.Bounds;
						tempPort.AllocatedPort = randomPort;
					}
					else
					{
						r = new RectangleF(ptDestPoint.X, ptDestPoint.Y, 0f, 0f);
						tempPort.AllocatedPort = null;
					}
					
					oCObject.Bounds = r;
				}				
			}

			dictANearestFlag.Clear();

			// DoLinking has just overwritten the free-end bounds, so any held arrow-key stagger is
			// applied again.
			if (LinkCount > 0)
			{
				DoLinkingKeyDown(oSourStartPort, oSourEndPort, dc, oNearestPort);
			}
		}
		
		
		/// <summary>
		/// Removes each temporary link and its two port objects from the view if they are shown,
		/// and detaches the ports from the link.
		/// </summary>
		public void Stop()
		{
			ILink oTempLink;
			for (int index = 0; index < m_List.Count; index++)
			{
				oTempLink = m_List[index];

				if (oTempLink != null)
				{
					CObject o = oTempLink.CObject;
					if (o != null && o.IsInView)
					{
						o.Remove();
					}
				}
				
				if (oTempLink.FromPort != null)
				{
					CObject o = oTempLink.FromPort.CObject;
					if (o != null && o.IsInView)
					{
						o.Remove();
					}
				}
                oTempLink.FromPort = null;

                if (oTempLink.ToPort != null)
				{
					CObject o = oTempLink.ToPort.CObject;
					if (o != null && o.IsInView)
					{
						o.Remove();
					}
				}
                oTempLink.ToPort = null;

                oTempLink = null;
			}
			
			// Clear runs last because it empties m_List, which the loop above walks.
			Clear();
		}
		
		
		/// <summary>
		/// Handles an arrow key across the port side. If the free ends already differ by at least
		/// C_UnitWH along that axis, it only records the key. Otherwise it staggers link i by i *
		/// C_UnitWH and records the key.
		/// </summary>
		public void DoKeyDown(Keys eKeyCode)
		{
			// A repeated key is ignored, so holding a key applies the stagger once.
			if (KeyDownCode == eKeyCode)
				return;
				
			
			CLink oTempLink;

			bool bKeyDown = false;
			
			if (IsLeftRight())
			{
				if ((eKeyCode == Keys.Left || eKeyCode == Keys.Right) && !(KeyDownCode == eKeyCode))
				{
					double dOldTop = 0d;
					for (int i = 0; i < m_SortedList.Count; i++)
					{
						oTempLink = m_SortedList.Values[i] as CLink;
						if (oTempLink != null)
						{
							CObject oCurrentObject = oTempLink.ToPort.CObject;
							if (!Forwards)
								oCurrentObject = oTempLink.FromPort.CObject;
							
							// A coordinate of exactly 0 is treated as no previous value, so the
							// comparison starts with the next link.
							if (dOldTop != 0d && Math.Abs(dOldTop - oCurrentObject.Bounds.X) >= C_UnitWH)
							{
								bKeyDown = true;
								break;
							}
							
							dOldTop = oCurrentObject.Bounds.X;
						}
					}
				}
			}
			else
			{
				if ((eKeyCode == Keys.Up || eKeyCode == Keys.Down) && !(KeyDownCode == eKeyCode))
				{
					double dOldLeft = 0d;
					for (int i = 0; i < m_SortedList.Count; i++)
					{
						oTempLink = m_SortedList.Values[i] as CLink;
						if (oTempLink != null)
						{
							CObject oCurrentObject = oTempLink.ToPort.CObject;
							if (!Forwards)
								oCurrentObject = oTempLink.FromPort.CObject;
							
							if (dOldLeft != 0d && Math.Abs(dOldLeft - oCurrentObject.Bounds.Y) >= C_UnitWH)
							{
								bKeyDown = true;
								break;
							}
							
							dOldLeft = oCurrentObject.Bounds.Y;
						}
					}
				}
			}
			
			// When the ends are already spread, moving them again would compound the offset, so
			// only the key is stored.
			if (bKeyDown)
			{
				KeyDownCode = eKeyCode;
			}
			else
			{
				// 上下左右箭头移动焦点端点的位置
				if (IsLeftRight())
				{
					float fXOffset = 0f;						
					if (eKeyCode == Keys.Left && !(KeyDownCode == eKeyCode))
					{
						fXOffset = -C_UnitWH;
					}
					else if (eKeyCode == Keys.Right && !(KeyDownCode == eKeyCode))
					{
						fXOffset = C_UnitWH;
					}
					
					for (int i = 0; i < m_SortedList.Count; i++)
					{
						oTempLink = m_SortedList.Values[i] as CLink;
						if (oTempLink != null)
						{
							CObject oCurrentObject = oTempLink.ToPort.CObject;
							if (!Forwards)
								oCurrentObject = oTempLink.FromPort.CObject;
							
							RectangleF rectSour = oCurrentObject.Bounds;
							// e.g. Keys.Right with three links moves their X by 0, 10 and 20.
							rectSour.X = rectSour.X + fXOffset * i;
							oCurrentObject.Bounds = rectSour;
						}
					}
				}
				else
				{
					float fYOffset = 0f;
					if (eKeyCode == Keys.Up && !(KeyDownCode == eKeyCode))
					{
						fYOffset = -C_UnitWH;
					}
					else if (eKeyCode == Keys.Down && !(KeyDownCode == eKeyCode))
					{
						fYOffset = C_UnitWH;
					}
					
					for (int i = 0; i < m_SortedList.Count; i++)
					{
						oTempLink = m_SortedList.Values[i] as CLink;
						if (oTempLink != null)
						{
							CObject oCurrentObject = oTempLink.ToPort.CObject;
							if (!Forwards)
								oCurrentObject = oTempLink.FromPort.CObject;
							
							RectangleF rectSour = oCurrentObject.Bounds;
							rectSour.Y = rectSour.Y + fYOffset * i;
							oCurrentObject.Bounds = rectSour;
						}
					}
				}
				
				KeyDownCode = eKeyCode;
			}
		}
		
		
		/// <summary>
		/// Applies the opposite of the stored key's offset to link i by i * C_UnitWH, then clears
		/// the key so no stagger is reapplied.
		/// </summary>
		public void DoKeyUp()
		{
			Keys key = KeyDownCode;
			
			CLink oTempLink;
			if (key == Keys.Left || key == Keys.Right)
			{
				int nOffset = 0;
				
				// Left is answered by a positive shift and Right by a negative one.
				if (key == Keys.Left)
					nOffset += C_UnitWH;
				else if (key == Keys.Right)
					nOffset -= C_UnitWH;
				
				for (int i = 0; i < m_SortedList.Count; i++)
				{
					oTempLink = m_SortedList.Values[i] as CLink;
					if (oTempLink != null)
					{
						CObject oCurrentObject = oTempLink.ToPort.CObject;
						if (!Forwards)
							oCurrentObject = oTempLink.FromPort.CObject;
						
						RectangleF rectSour = oCurrentObject.Bounds;
						rectSour.X = rectSour.X + nOffset * i;
						oCurrentObject.Bounds = rectSour;
					}
				}
			}
			else if (key == Keys.Up || key == Keys.Down)
			{
				int nOffset = 0;
				
				if (key == Keys.Up)
					nOffset += C_UnitWH;
				else if (key == Keys.Down)
					nOffset -= C_UnitWH; 
				
				for (int i = 0; i < m_SortedList.Count; i++)
				{
					oTempLink = m_SortedList.Values[i] as CLink;
					if (oTempLink != null)
					{
						CObject oCurrentObject = oTempLink.ToPort.CObject;
						if (!Forwards)
							oCurrentObject = oTempLink.FromPort.CObject;
						
						RectangleF rectSour = oCurrentObject.Bounds;
						rectSour.Y = rectSour.Y + nOffset * i;
						oCurrentObject.Bounds = rectSour;
					}
				}
			}
			
			KeyDownCode = Keys.None;
		}


		/// <summary>
		/// Like the four-argument overload, but with a nonzero fSourMeasureDiff, the gap to the
		/// origin is counted in steps. Each step is then rescaled to the port spacing of
		/// oPreviousDestPort's side. With a zero fSourMeasureDiff, flag stays 1.
		/// </summary>
		public PointF GetRelevantPortPointF(IPort oSourStartPort, PointF ptSourDCPoint, 
												IPort oDestStartPort, bool isLeftRightPort, IPort oPreviousDestPort, float fSourMeasureDiff)
		{
			PointF ptDest = ptSourDCPoint;
			
			float fDistanceBetween = 0f;
			float fMeasureDiff = fSourMeasureDiff;
			int flag = 1;
			
			if (oPreviousDestPort != null)
			{
				fDistanceBetween = GetDistanceBetweenPorts(oPreviousDestPort);
			}

			if (isLeftRightPort)
			{
				float sub = oDestStartPort.CObject.Top - oSourStartPort.CObject.Top;
				if (fMeasureDiff != 0)
				{
					// e.g. gap 30 and fSourMeasureDiff 15 give flag 2; with a spacing of 20 the
					// shift becomes 40. Convert.ToInt32 rounds to the nearest whole number, ties
					// to even.
					flag = Convert.ToInt32(Math.Abs(sub) / fMeasureDiff);
				}
				
				if (fDistanceBetween > 0f)
				{
					sub = sub >= 0 ? fDistanceBetween * flag : -fDistanceBetween * flag;
				}
				
				ptDest.Y += sub;
			}
			else
			{
				float sub = oDestStartPort.CObject.Left - oSourStartPort.CObject.Left;
				if (fMeasureDiff != 0)
				{
					flag = Convert.ToInt32(Math.Abs(sub) / fMeasureDiff);
				}
				
				if (fDistanceBetween > 0f)
				{
					sub = sub >= 0 ? fDistanceBetween * flag : -fDistanceBetween * flag;
				}
				
				ptDest.X += sub;
			}
			
			return ptDest;
		}
		
		/// <summary>
		/// Shifts ptSourDCPoint by how far oDestStartPort lies from oSourStartPort along the side.
		/// e.g. Tops 40 and 70 on a left/right side add 30 to Y, and X stays unchanged.
		/// </summary>
		public PointF GetRelevantPortPointF(IPort oSourStartPort, PointF ptSourDCPoint, IPort oDestStartPort, bool isLeftRightPort)
		{
			PointF ptDest = ptSourDCPoint;;
			
			if (isLeftRightPort)
			{
				float sub = oDestStartPort.CObject.Top - oSourStartPort.CObject.Top;
				ptDest.Y = ptDest.Y + sub;
			}
			else
			{
				float sub = oDestStartPort.CObject.Left - oSourStartPort.CObject.Left;
				ptDest.X = ptDest.X + sub;
			}
			
			return ptDest;
		}

		/// <summary>
		/// 挑取跟指定端口“在同一方向且该方向有多个端口”的端口集合
		/// </summary>
		/// <param name="oUnitNodePort"></param>
		/// <param name="coll"></param>
		/// <returns></returns>
		public CCollection PickRelevantPorts(UnitNodePort oUnitNodePort, CCollection coll, ref lbeWhichSide nPortDirection, ref int nOriginPortIndexAtLinks)
		{
			// A null coll is replaced by a new collection, so callers should use the return value.
			if (coll == null)
			{
				coll = new CCollection();
			}
			
			// Without a parent the ref arguments are left as passed in.
			if (oUnitNodePort.Parent == null)
				return coll;
			
            // Defaults used when the port is on none of its node's side lists.
            nPortDirection = lbeWhichSide.LeftSide;
            nOriginPortIndexAtLinks = -1;

            if (oUnitNodePort.Parent is UnitNode)
			{
				UnitNode oUnitNode = oUnitNodePort.Parent as UnitNode;
                List<UnitNodePort> oRelevantPorts = null;
				if (oUnitNode.LeftPorts.Contains(oUnitNodePort))
				{
					oRelevantPorts = oUnitNode.LeftPorts;
					nPortDirection = lbeWhichSide.LeftSide;
				}
				else if (oUnitNode.TopPorts.Contains(oUnitNodePort))
				{
					oRelevantPorts = oUnitNode.TopPorts;
					nPortDirection = lbeWhichSide.TopSide;
				}
				else if (oUnitNode.RightPorts.Contains(oUnitNodePort))
				{
					oRelevantPorts = oUnitNode.RightPorts;
					nPortDirection = lbeWhichSide.RightSide;
				}
				else if (oUnitNode.BottomPorts.Contains(oUnitNodePort))
				{
					oRelevantPorts = oUnitNode.BottomPorts;
					nPortDirection = lbeWhichSide.BottomSide;
				}
				
				
				
				if (oRelevantPorts != null)
				{
					foreach (UnitNodePort unitNodePort in oRelevantPorts)
					{
						if (unitNodePort == oUnitNodePort)
						{
							// The origin's index is the number of TempSelected ports found before
							// it on the same side; the origin itself is never added.
							nOriginPortIndexAtLinks = coll.Count;
						}
						else if (unitNodePort != oUnitNodePort && unitNodePort.TempSelected)
						{
							coll.Add(unitNodePort);
						}
					}
				}

				// 从手头所选中的端口集合中添加同方向的端口
				UnitNodePort oSelectUnitNodePort;
				foreach (CObject obj in myView.PortSelection)
				{
					oSelectUnitNodePort = obj as UnitNodePort;
					// Selected ports from any node qualify if they report the same WhichSide;
					// Contains keeps ports already taken from the node's own list from being added
					// twice.
					if (oSelectUnitNodePort != null && oSelectUnitNodePort.WhichSide == oUnitNodePort.WhichSide
						&& oSelectUnitNodePort != oUnitNodePort)
					{
						if (!coll.Contains(oSelectUnitNodePort))
							coll.Add(oSelectUnitNodePort);
					}
				}
				
				return coll;
			}
			else
				return coll;
		}
	}
}
