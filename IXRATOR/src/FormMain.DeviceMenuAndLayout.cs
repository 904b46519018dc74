/*
 * Keeps the status bar's device submenu in step with device change events and applies view options
 * and layout or appearance edits to open design documents. Device events enter through
 * StatusbarDeviceList_DeviceChanged, which routes them through UpdateDeviceMenu to add, remove,
 * update or clear menu items. Each device item carries its device ID in Tag, so later lookups and
 * clicks can find it. Ruler, grid and snap options are written to AppSettings from their bar check
 * items, then pushed to the active design view and to every other open design tab. The align,
 * pack, space, size, centre and appearance commands all start from GetSelectedNodes, which reads
 * the selection of ActiveDesignView and returns null when there is no active view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Node;
using RENRITIA.Utils;
using RENRITIA.Interfaces;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;



namespace IXRATOR
{
    partial class FormMain : XtraForm, IDesigner
    {
        /// <summary>
        /// Handles a device change for the status bar list by comparing the number of menu links
        /// before and after the update. The caption is rewritten only when that count changes, so a
        /// property-only update leaves it alone; with three links before a DeviceAdded event, it
        /// becomes "4 devices online".
        /// </summary>
        void StatusbarDeviceList_DeviceChanged(DeviceChangedArgs args)
        {
            int countOld = iStatusbarDeviceList.ItemLinks.Count;
            UpdateDeviceMenu(iStatusbarDeviceList, args);
            int countNew = iStatusbarDeviceList.ItemLinks.Count;
            if (countOld != countNew)
                iStatusbarDeviceList.Caption = countNew.ToString() + " devices online"; ;
        }

        /// <summary>
        /// Dispatches on the kind of change; any kind not listed falls to default and leaves the
        /// menu untouched.
        /// </summary>
        void UpdateDeviceMenu(BarSubItem menu, DeviceChangedArgs args)
        {
            switch (args.ChangedType)
            {
                case EnumChangedType.DeviceAdded:
                    AddDeviceToMenu(menu, args.DeviceRec);
                    break;
                case EnumChangedType.DeviceRemoved:
                    RemoveOfflineDeviceFromMenu(menu, args.DeviceRec);
                    break;
                case EnumChangedType.DevicePropertiesChanged:
                    UpdateDeviceMenuItem(menu, args.DeviceRec);
                    break;
                case EnumChangedType.AllDevicesRemoved:
                    RemoveAllDevicesFromMenu(menu);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Finds the link whose item Tag equals the record's DeviceID and removes it. Returning
        /// straight after RemoveLink means the foreach never advances over the collection it has
        /// just changed, and only the first match is removed; if no link matches, nothing happens.
        /// </summary>
        private void RemoveOfflineDeviceFromMenu(BarSubItem menu, CDeviceRec deviceRecord)
        {
            BarItemLink link;
            foreach (BarItemLink obj in menu.ItemLinks)
            {
                link = obj as BarItemLink;
                // A Tag that is not a string yields null through the as cast, which then compares
                // equal only to a null DeviceID.
                string deviceID = link.Item.Tag as string;

                if (deviceRecord.DeviceID == deviceID)
                {
                    menu.RemoveLink(link);
                    return;
                }
            }
        }

        private void RemoveAllDevicesFromMenu(BarSubItem menu)
        {
            menu.ItemLinks.Clear();
        }

        /// <summary>
        /// Looks up the item by DeviceID and, when found, copies the record's Caption and its
        /// IsReadyOrConnected flag, assigning each only when it differs; a device that has no menu
        /// item is ignored, not added.
        /// </summary>
        private void UpdateDeviceMenuItem(BarSubItem menu, CDeviceRec deviceRecord)
        {
            BarButtonItem deviceItem = GetDeviceItemFromMenu(deviceRecord.DeviceID, menu);
            if (deviceItem != null)
            {
                if (deviceItem.Caption != deviceRecord.Caption)
                    deviceItem.Caption = deviceRecord.Caption;

                if (deviceItem.Enabled != deviceRecord.IsReadyOrConnected)
                    deviceItem.Enabled = deviceRecord.IsReadyOrConnected;
            }
        }

        /// <summary>
        /// Creates one button on barManager for the device and appends it to the given submenu.
        /// Nothing here checks for an existing item with the same ID, so a repeated add gives two
        /// items, and the lookup and removal methods then act on the first of them.
        /// </summary>
        private void AddDeviceToMenu(BarSubItem menu, CDeviceRec deviceRecord)
        {
            //
            // Make a menu item for the device
            //
            string caption = String.IsNullOrEmpty(deviceRecord.DeviceName) ?
                                deviceRecord.DeviceID : deviceRecord.DeviceName;

            BarButtonItem deviceItem = new BarButtonItem(this.barManager, caption);
            // DeviceID in Tag is the key that GetDeviceItemFromMenu, RemoveOfflineDeviceFromMenu
            // and DeviceMenuItem_Click match on, whatever the caption shows.
            deviceItem.Tag = deviceRecord.DeviceID;
            // A device that is not ready or connected still appears in the menu but cannot be
            // clicked.
            deviceItem.Enabled = deviceRecord.IsReadyOrConnected;
            deviceItem.ItemClick += new ItemClickEventHandler(DeviceMenuItem_Click);

            menu.AddItem(deviceItem);
        }

        /// <summary>
        /// Returns the item of the first link whose string Tag equals deviceID; null comes back
        /// when no link matches or when the matching item is not a BarButtonItem.
        /// </summary>
        private BarButtonItem GetDeviceItemFromMenu(string deviceID, BarSubItem menu)
        {
            foreach (BarItemLink link in menu.ItemLinks)
            {
                string itemTag = link.Item.Tag as string;
                if (itemTag == deviceID)
                    return link.Item as BarButtonItem;
            }

            return null;
        }
        
        private void DeviceMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            // Hard cast: the Tag set in AddDeviceToMenu must be a string, and it is the device ID
            // handed to OpenDesign.
            string parDeviceID = (string)e.Item.Tag;
            OpenDesign(parDeviceID);
        }

        /// <summary>
        /// Stores the ruler check state in AppSettings first, because the per-view overload reads
        /// the setting back from there, then applies it to the active view and to each other open
        /// design tab.
        /// </summary>
        private void RulerBar()
        {
            AppSettings.RulerBar = iRulerBar.Checked;
            RulerBar(ActiveDesignView);

            foreach (XMdiTabPageDocument doc in m_TabbedMdiManager.Documents)
            {
                if (doc.Control != null && doc.Control is ControlDesign)
                {
                    ControlDesign designTool = doc.Control as ControlDesign;
                    // The active view is skipped because it was updated just above; tabs whose
                    // control has no design view are passed over.
                    if (designTool != null && designTool.DesignView != null && designTool.DesignView != ActiveDesignView)
                        RulerBar(designTool.DesignView);
                }
            }
        }

        /// <summary>
        /// Both rulers follow the single setting; after their visibility changes, the scroll bars
        /// are laid out again, the extent recomputed and the view redrawn, in that order.
        /// </summary>
        private void RulerBar(ControlDesignView view)
        {
            if (view != null)
            {
                view.HorizontalRuler.Visible = AppSettings.RulerBar;
                view.VerticalRuler.Visible = AppSettings.RulerBar;
                view.LayoutScrollBars(true);
                view.UpdateExtent();
                view.UpdateView();
            }
        }

        /// <summary>
        /// Same pattern as RulerBar: the check state goes to AppSettings before the per-view
        /// overload reads it, then the active view and each other design tab are updated.
        /// </summary>
        private void GridOn()
        {
            AppSettings.GridOn = iGridOn.Checked;
            GridOn(ActiveDesignView);

            foreach (XMdiTabPageDocument doc in m_TabbedMdiManager.Documents)
            {
                if (doc.Control != null && doc.Control is ControlDesign)
                {
                    ControlDesign designTool = doc.Control as ControlDesign;
                    if (designTool != null && designTool.DesignView != null && designTool.DesignView != ActiveDesignView)
                        GridOn(designTool.DesignView);
                }
            }
        }

        private void GridOn(ControlDesignView view)
        {
            if (view != null)
            {
                view.Grid.Visible = AppSettings.GridOn;
            }
        }

        /// <summary>
        /// Same pattern again; here the per-view overload turns the stored boolean into a snap
        /// style.
        /// </summary>
        private void SnapToGrid()
        {
            AppSettings.SnapToGrid = iSnapToGrid.Checked;
            SnapToGrid(ActiveDesignView);

            foreach (XMdiTabPageDocument doc in m_TabbedMdiManager.Documents)
            {
                if (doc.Control != null && doc.Control is ControlDesign)
                {
                    ControlDesign designTool = doc.Control as ControlDesign;
                    if (designTool != null && designTool.DesignView != null && designTool.DesignView != ActiveDesignView)
                        SnapToGrid(designTool.DesignView);
                }
            }
        }

        private void SnapToGrid(ControlDesignView view)
        {
            if (view != null)
            {
                // Dragging and resizing share one style, Grid when snapping is on and None when it
                // is off.
                CViewSnapStyle style = AppSettings.SnapToGrid ? CViewSnapStyle.Grid : CViewSnapStyle.None;
                view.GridSnapDrag = style;
                view.GridSnapResize = style;
            }
        }

        /// <summary>
        /// Collects the selected objects of the active design view that are UnitNode and also cast
        /// to CModuleNode, in selection order. It returns null when there is no active view and an
        /// empty list when nothing qualifies, so callers test both null and count; past that test,
        /// ActiveDesignView is known to be non-null.
        /// </summary>
        private List<CModuleNode> GetSelectedNodes()
        {
            if (ActiveDesignView == null)
                return null;

            List<CModuleNode> nodeList = new List<CModuleNode>();
            foreach (CObject obj in ActiveDesignView.Selection)
            {
                if (obj is UnitNode)
                {
                    CModuleNode node = obj as CModuleNode;
                    if (node != null)
                        nodeList.Add(node);
                }
            }

            return nodeList;
        }

        /// <summary>
        /// Comparison for List.Sort: orders by the icon's left edge, with the node's Left as
        /// tie-break, and returns 0 only when both are equal. List.Sort is not stable, so nodes
        /// equal on both keys keep no guaranteed order.
        /// </summary>
        private static int CompareNodeLeft(UnitNode node1, UnitNode node2)
        {
            if (node1.IconLeft < node2.IconLeft)
                return -1;
            else if (node1.IconLeft > node2.IconLeft)
                return 1;
            else if (node1.Left < node2.Left)
                return -1;
            else if (node1.Left > node2.Left)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Same scheme as CompareNodeLeft, keyed on the icon's right edge, then the node's Right.
        /// </summary>
        private static int CompareNodeRight(UnitNode node1, UnitNode node2)
        {
            if (node1.IconRight < node2.IconRight)
                return -1;
            else if (node1.IconRight > node2.IconRight)
                return 1;
            else if (node1.Right < node2.Right)
                return -1;
            else if (node1.Right > node2.Right)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Same scheme, keyed on the icon's top edge, then the node's Top.
        /// </summary>
        private static int CompareNodeTop(UnitNode node1, UnitNode node2)
        {
            if (node1.IconTop < node2.IconTop)
                return -1;
            else if (node1.IconTop > node2.IconTop)
                return 1;
            else if (node1.Top < node2.Top)
                return -1;
            else if (node1.Top > node2.Top)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Same scheme, keyed on the icon's bottom edge, then the node's Bottom.
        /// </summary>
        private static int CompareNodeBottom(UnitNode node1, UnitNode node2)
        {
            if (node1.IconBottom < node2.IconBottom)
                return -1;
            else if (node1.IconBottom > node2.IconBottom)
                return 1;
            else if (node1.Bottom < node2.Bottom)
                return -1;
            else if (node1.Bottom > node2.Bottom)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Stacks the selected nodes under the topmost one. After sorting with CompareNodeTop, each
        /// later node takes the first node's icon left edge, and its Top is set to a running value
        /// that starts at the first node's Bottom and grows by each node's Height; with a first
        /// Bottom of 100 and later heights 30 and 20, the Tops become 100 and 130.
        /// </summary>
        private void PackLeft()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            nodeList.Sort(CompareNodeTop);

            float left = nodeList[0].IconLeft;
            float top = nodeList[0].Bottom;

            for (int i = 1; i < nodeList.Count; ++i)
            {
                nodeList[i].IconLeft = left;
                nodeList[i].Top = top;
                top += nodeList[i].Height;
            }
        }

        /// <summary>
        /// As PackLeft, but the stacked nodes share the first node's icon right edge.
        /// </summary>
        private void PackRight()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            nodeList.Sort(CompareNodeTop);

            float right = nodeList[0].IconRight;
            float top = nodeList[0].Bottom;

            for (int i = 1; i < nodeList.Count; ++i)
            {
                nodeList[i].IconRight = right;
                nodeList[i].Top = top;
                top += nodeList[i].Height;
            }
        }

        /// <summary>
        /// Lays the selected nodes in a row to the right of the leftmost one. After sorting with
        /// CompareNodeLeft, each later node shares the first node's icon top, and its Left runs
        /// from the first node's Right, growing by each node's Width.
        /// </summary>
        private void PackTop()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            nodeList.Sort(CompareNodeLeft);

            float left = nodeList[0].Right;
            float top = nodeList[0].IconTop;

            for (int i = 1; i < nodeList.Count; ++i)
            {
                nodeList[i].Left = left;
                nodeList[i].IconTop = top;
                left += nodeList[i].Width;
            }
        }

        /// <summary>
        /// As PackTop, but the row shares the first node's icon bottom edge.
        /// </summary>
        private void PackBottom()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            nodeList.Sort(CompareNodeLeft);

            float left = nodeList[0].Right;
            float bottom = nodeList[0].IconBottom;

            for (int i = 1; i < nodeList.Count; ++i)
            {
                nodeList[i].Left = left;
                nodeList[i].IconBottom = bottom;
                left += nodeList[i].Width;
            }
        }

        /// <summary>
        /// The reference is nodeList[0], the first node in selection order with no sorting, so
        /// which node stays put depends on how the selection was made; the others take its icon
        /// left edge. At least two nodes are needed.
        /// </summary>
        private void AlignLeft()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            float left = nodeList[0].IconLeft;

            for (int i = 1; i < nodeList.Count; ++i)
                nodeList[i].IconLeft = left;
        }

        /// <summary>
        /// As AlignLeft, using the first selected node's icon right edge.
        /// </summary>
        private void AlignRight()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            float right = nodeList[0].IconRight;

            for (int i = 1; i < nodeList.Count; ++i)
                nodeList[i].IconRight = right;
        }

        /// <summary>
        /// As AlignLeft, using the first selected node's icon top edge.
        /// </summary>
        private void AlignTop()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            float top = nodeList[0].IconTop;

            for (int i = 1; i < nodeList.Count; ++i)
                nodeList[i].IconTop = top;
        }

        /// <summary>
        /// As AlignLeft, using the first selected node's icon bottom edge.
        /// </summary>
        private void AlignBottom()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            float bottom = nodeList[0].IconBottom;

            for (int i = 1; i < nodeList.Count; ++i)
                nodeList[i].IconBottom = bottom;
        }

        /// <summary>
        /// Moves each other icon so that its horizontal centre matches the first selected node's
        /// icon centre: the new left is centre minus half the width, so a centre of 150 and a width
        /// of 40 give a left of 130.
        /// </summary>
        private void AlignHorzCenter()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            float horzCenter = nodeList[0].Icon.Center.X;

            for (int i = 1; i < nodeList.Count; ++i)
                nodeList[i].Icon.Left = horzCenter - nodeList[i].Icon.Width / 2;
        }

        /// <summary>
        /// Vertical counterpart: each other icon's top becomes the first icon's centre Y minus half
        /// its own height.
        /// </summary>
        private void AlignVertMiddle()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            float vertMiddle = nodeList[0].Icon.Center.Y;

            for (int i = 1; i < nodeList.Count; ++i)
                nodeList[i].Icon.Top = vertMiddle - nodeList[i].Icon.Height / 2;
        }

        /// <summary>
        /// Spreads the inner icons horizontally between the leftmost and rightmost, which stay
        /// fixed; at least three nodes are needed. emptySpace is the room between the first icon's
        /// right edge and the last icon's left edge, less the widths of the inner icons.
        /// </summary>
        private void SpaceAcross()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 3)
                return;

            int count = nodeList.Count;

            nodeList.Sort(CompareNodeLeft);

            float emptySpace = nodeList[count - 1].IconLeft - nodeList[0].IconRight;
            for (int i = 1; i < count - 1; ++i)
                emptySpace -= nodeList[i].IconWidth;

            if (emptySpace >= 0)
            {
                // When the inner icons fit, the room splits into count - 1 equal gaps. With a
                // first right edge at 100, a last left edge at 300 and inner widths 40 and 60,
                // emptySpace is 100 and each gap is about 33.3, so the inner icons start near
                // 133.3 and 206.7.
                float spacePart = emptySpace / (count - 1);

                float spaceShift = nodeList[0].IconRight;
                for (int i = 1; i < count - 1; ++i)
                {
                    nodeList[i].IconLeft = spaceShift + spacePart;
                    // spaceShift reads back the icon's right edge after the move, so the next gap
                    // is measured from where this icon now ends.
                    spaceShift = nodeList[i].IconRight;
                }
            }
            else
            {
                // When the inner icons are too wide to fit, the centres are spaced evenly instead.
                // With outer centres at 100 and 400 and four nodes, spacePart is 100, so the inner
                // centres land on 200 and 300.
                float spacePart = (nodeList[count - 1].Icon.Center.X - nodeList[0].Icon.Center.X) / (count - 1);

                float spaceShift = nodeList[0].Icon.Center.X;
                for (int i = 1; i < count - 1; ++i)
                {
                    nodeList[i].IconLeft = spaceShift + i * spacePart - nodeList[i].IconWidth / 2;
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of SpaceAcross: sorted by CompareNodeTop, the topmost and
        /// bottommost icons stay fixed and the inner ones get equal vertical gaps, or evenly spaced
        /// centres when they overlap.
        /// </summary>
        private void SpaceDown()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 3)
                return;

            int count = nodeList.Count;

            nodeList.Sort(CompareNodeTop);

            float emptySpace = nodeList[count - 1].IconTop - nodeList[0].IconBottom;
            for (int i = 1; i < count - 1; ++i)
                emptySpace -= nodeList[i].IconHeight;

            if (emptySpace >= 0)
            {
                float spacePart = emptySpace / (count - 1);

                float spaceShift = nodeList[0].IconBottom;
                for (int i = 1; i < count - 1; ++i)
                {
                    nodeList[i].IconTop = spaceShift + spacePart;
                    spaceShift = nodeList[i].IconBottom;
                }
            }
            else
            {
                float spacePart = (nodeList[count - 1].Icon.Center.Y - nodeList[0].Icon.Center.Y) / (count - 1);

                float spaceShift = nodeList[0].Icon.Center.Y;
                for (int i = 1; i < count - 1; ++i)
                {
                    nodeList[i].IconTop = spaceShift + i * spacePart - nodeList[i].IconHeight / 2;
                }
            }
        }

        /// <summary>
        /// As SpaceAcross, but the loops run through the last node as well, and every moved icon is
        /// also centred vertically on the first icon's centre Y, giving one evenly spaced row. With
        /// this arithmetic, the last node is placed back onto its own left edge.
        /// </summary>
        private void SpaceHorizontal()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 3)
                return;

            int count = nodeList.Count;

            nodeList.Sort(CompareNodeLeft);

            float emptySpace = nodeList[count - 1].IconLeft - nodeList[0].IconRight;
            for (int i = 1; i < count - 1; ++i)
                emptySpace -= nodeList[i].IconWidth;

            float top = nodeList[0].Icon.Center.Y;

            if (emptySpace >= 0)
            {
                float spacePart = emptySpace / (count - 1);

                float spaceShift = nodeList[0].IconRight;
                for (int i = 1; i < count; ++i)
                {
                    nodeList[i].IconLeft = spaceShift + spacePart;
                    nodeList[i].Icon.Top = top - nodeList[i].Icon.Height / 2;
                    spaceShift = nodeList[i].IconRight;
                }
            }
            else
            {
                float spacePart = (nodeList[count - 1].Icon.Center.X - nodeList[0].Icon.Center.X) / (count - 1);

                float spaceShift = nodeList[0].Icon.Center.X;
                for (int i = 1; i < count; ++i)
                {
                    nodeList[i].IconLeft = spaceShift + i * spacePart - nodeList[i].IconWidth / 2;
                    nodeList[i].Icon.Top = top - nodeList[i].Icon.Height / 2;
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of SpaceHorizontal: the nodes are spaced down a column, and each
        /// moved icon is centred horizontally on the first icon's centre X.
        /// </summary>
        private void SpaceVertical()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 3)
                return;

            int count = nodeList.Count;

            nodeList.Sort(CompareNodeTop);

            float emptySpace = nodeList[count - 1].IconTop - nodeList[0].IconBottom;
            for (int i = 1; i < count - 1; ++i)
                emptySpace -= nodeList[i].IconHeight;

            float left = nodeList[0].Icon.Center.X;

            if (emptySpace >= 0)
            {
                float spacePart = emptySpace / (count - 1);

                float spaceShift = nodeList[0].IconBottom;
                for (int i = 1; i < count; ++i)
                {
                    nodeList[i].Icon.Left = left - nodeList[i].Icon.Width / 2;
                    nodeList[i].IconTop = spaceShift + spacePart;
                    spaceShift = nodeList[i].IconBottom;
                }
            }
            else
            {
                float spacePart = (nodeList[count - 1].Icon.Center.Y - nodeList[0].Icon.Center.Y) / (count - 1);

                float spaceShift = nodeList[0].Icon.Center.Y;
                for (int i = 1; i < count; ++i)
                {
                    nodeList[i].Icon.Left = left - nodeList[i].Icon.Width / 2;
                    nodeList[i].IconTop = spaceShift + i * spacePart - nodeList[i].IconHeight / 2;
                }
            }
        }

        /// <summary>
        /// Copies the first selected node's icon width and height to every other selected node; the
        /// reference follows selection order, not position.
        /// </summary>
        private void SameBoth()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            float width = nodeList[0].IconWidth;
            float height = nodeList[0].IconHeight;

            for (int i = 1; i < nodeList.Count; ++i)
            {
                nodeList[i].IconWidth = width;
                nodeList[i].IconHeight = height;
            }
        }

        /// <summary>
        /// Copies only the icon width of the first selected node.
        /// </summary>
        private void SameWidth()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            float width = nodeList[0].IconWidth;
            for (int i = 1; i < nodeList.Count; ++i)
            {
                nodeList[i].IconWidth = width;
            }
        }

        /// <summary>
        /// Copies only the icon height of the first selected node.
        /// </summary>
        private void SameHeight()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 2)
                return;

            float height = nodeList[0].IconHeight;
            for (int i = 1; i < nodeList.Count; ++i)
            {
                nodeList[i].IconHeight = height;
            }
        }

        /// <summary>
        /// Finds the bounding box of all the selected icons and shifts every icon, the first
        /// included, by the same offset, so the box centre lands on the design's DocExtentCenter
        /// and the group keeps its shape. A box spanning 100 to 300 on X with a document centre X
        /// of 500 moves right by 300. Unlike CenterHorizontal and CenterVertical, this method does
        /// not test IsLoadingDesign, and one selected node is enough.
        /// </summary>
        public void CenterBoth()
        {
            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 1)
                return;

            float left = nodeList[0].IconLeft;
            float right = nodeList[0].IconRight;
            float top = nodeList[0].IconTop;
            float bottom = nodeList[0].IconBottom;

            for (int i = 1; i < nodeList.Count; ++i)
            {
                if (nodeList[i].IconLeft < left)
                    left = nodeList[i].IconLeft;

                if (nodeList[i].IconRight > right)
                    right = nodeList[i].IconRight;

                if (nodeList[i].IconTop < top)
                    top = nodeList[i].IconTop;

                if (nodeList[i].IconBottom > bottom)
                    bottom = nodeList[i].IconBottom;
            }

            PointF groupCenter = new PointF((left + right) / 2, (top + bottom) / 2);

            // ActiveDesignView cannot be null here, since GetSelectedNodes would have returned
            // null and ended the method.
            PointF designCenter = ActiveDesignView.DocExtentCenter;

            float shiftX = designCenter.X - groupCenter.X;
            float shiftY = designCenter.Y - groupCenter.Y;

            for (int i = 0; i < nodeList.Count; ++i)
            {
                // RectangleF is a value type, so the bounds are copied, shifted and assigned back;
                // changing the copy alone would not move the icon.
                RectangleF bounds = nodeList[i].Icon.Bounds;
                bounds.X += shiftX;
                bounds.Y += shiftY;
                nodeList[i].Icon.Bounds = bounds;
            }
        }

        /// <summary>
        /// Returns while a design is loading; otherwise it centres the group's bounding box on the
        /// document centre along X only.
        /// </summary>
        private void CenterHorizontal()
        {
            if (IsLoadingDesign)
                return;

            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 1)
                return;

            float left = nodeList[0].IconLeft;
            float right = nodeList[0].IconRight;

            for (int i = 1; i < nodeList.Count; ++i)
            {
                if (nodeList[i].IconLeft < left)
                    left = nodeList[i].IconLeft;

                if (nodeList[i].IconRight > right)
                    right = nodeList[i].IconRight;
            }

            float groupCenter = (left + right) / 2;

            float designCenter = ActiveDesignView.DocExtentCenter.X;

            float shiftX = designCenter - groupCenter;

            for (int i = 0; i < nodeList.Count; ++i)
            {
                RectangleF bounds = nodeList[i].Icon.Bounds;
                bounds.X += shiftX;
                nodeList[i].Icon.Bounds = bounds;
            }
        }

        /// <summary>
        /// Y-only counterpart of CenterHorizontal, with the same loading guard.
        /// </summary>
        private void CenterVertical()
        {
            if (IsLoadingDesign)
                return;

            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 1)
                return;

            float top = nodeList[0].IconTop;
            float bottom = nodeList[0].IconBottom;

            for (int i = 1; i < nodeList.Count; ++i)
            {
                if (nodeList[i].IconTop < top)
                    top = nodeList[i].IconTop;

                if (nodeList[i].IconBottom > bottom)
                    bottom = nodeList[i].IconBottom;
            }

            float groupCenter = (top + bottom) / 2;

            float designCenter = ActiveDesignView.DocExtentCenter.Y;

            float shiftY = designCenter - groupCenter;

            for (int i = 0; i < nodeList.Count; ++i)
            {
                RectangleF bounds = nodeList[i].Icon.Bounds;
                bounds.Y += shiftY;
                nodeList[i].Icon.Bounds = bounds;
            }
        }

        /// <summary>
        /// Builds one style from the bold, italic and underline toggles, combined with bitwise OR,
        /// and gives each selected node a new Font. iFontSize.EditValue must hold a boxed float,
        /// since the unboxing cast accepts no other type, and iFont.EditValue must be a string or
        /// null.
        /// </summary>
        private void ChangeFont()
        {
            if (IsLoadingDesign)
                return;

            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 1)
                return;

            String fontName = (String)iFont.EditValue;
            float fontSize = (float)iFontSize.EditValue;
            System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;
            if (iBold.Checked)
                fontStyle = fontStyle | System.Drawing.FontStyle.Bold;
            if (iItalic.Checked)
                fontStyle = fontStyle | System.Drawing.FontStyle.Italic;
            if (iUnderline.Checked)
                fontStyle = fontStyle | System.Drawing.FontStyle.Underline;

            for (int i = 0; i < nodeList.Count; ++i)
            {
                // A null or blank font name leaves every node's font unchanged; an exception from
                // the Font constructor is caught, so that node keeps its old font and the loop
                // moves on.
                if (fontName != null)
                {
                    fontName = fontName.Trim();
                    if (fontName.Length > 0)
                    {
                        try
                        {
                            nodeList[i].Appearance.Font = new System.Drawing.Font(fontName, fontSize, fontStyle);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            // The property grid is refreshed once, after all the nodes have changed, so that it
            // shows the new values.
            propertyGrid.Refresh();
        }

        /// <summary>
        /// Writes the given alignment value unchanged to each selected node's Label, then refreshes
        /// the property grid once.
        /// </summary>
        private void ChangeTextAlignment(int alignment)
        {
            if (IsLoadingDesign)
                return;

            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 1)
                return;

            for (int i = 0; i < nodeList.Count; ++i)
            {
                nodeList[i].Label.Alignment = alignment;
            }

            propertyGrid.Refresh();
        }

        private void ChangeBackgroundColor()
        {
            if (IsLoadingDesign)
                return;

            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 1)
                return;

            for (int i = 0; i < nodeList.Count; ++i)
            {
                // EditValue is unboxed to Color for each node, so the editor must hold a Color
                // value, or the cast throws on the first node.
                nodeList[i].Appearance.BackColor = (Color)iBackgroundColor.EditValue;
            }

            propertyGrid.Refresh();
        }

        /// <summary>
        /// Same scheme as ChangeBackgroundColor, applied to Appearance.ForeColor from iForeColor.
        /// </summary>
        private void ChangeForeColor()
        {
            if (IsLoadingDesign)
                return;

            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 1)
                return;

            for (int i = 0; i < nodeList.Count; ++i)
            {
                nodeList[i].Appearance.ForeColor = (Color)iForeColor.EditValue;
            }

            propertyGrid.Refresh();
        }

        /// <summary>
        /// Same scheme, applied to Appearance.TextColor from iTextColor.
        /// </summary>
        private void ChangeTextColor()
        {
            if (IsLoadingDesign)
                return;

            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 1)
                return;

            for (int i = 0; i < nodeList.Count; ++i)
            {
                nodeList[i].Appearance.TextColor = (Color)iTextColor.EditValue;
            }

            propertyGrid.Refresh();
        }

        /// <summary>
        /// Same scheme, applied to Appearance.BorderColor from iBorderColor.
        /// </summary>
        private void ChangeBorderColor()
        {
            if (IsLoadingDesign)
                return;

            List<CModuleNode> nodeList = GetSelectedNodes();
            if (nodeList == null || nodeList.Count < 1)
                return;

            for (int i = 0; i < nodeList.Count; ++i)
            {
                nodeList[i].Appearance.BorderColor = (Color)iBorderColor.EditValue;
            }

            propertyGrid.Refresh();
        }

        /// <summary>
        /// Loads the skin icon images first, then calls ApplyIcons.
        /// </summary>
        void LoadSkinIcons()
        {
            LoadSkinIconsImage();
            ApplyIcons();
        }
    }
}
