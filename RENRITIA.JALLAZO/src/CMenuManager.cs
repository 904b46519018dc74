/*
 * Supplies the Restore/Close popup menu for the property form on top of the node menu manager
 * base. The menu and its two items are either handed in through SetPropertyFormPopupMenu or built
 * once by GetPropertyFormPopupMenu and then reused. Both routes hook the same click handler, which
 * closes the property form or normalizes it through the view's embedded form manager. OnShowPopup
 * shows the stored menu at the mouse-down point, so one of the setup routes must run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.Utils;

namespace RENRITIA.JALLAZO
{
    public class CMenuManager:Node.CMenuManagerBase 
    {
        private PopupMenu m_PopupMenu = null;
        private BarButtonItem m_MenuItemRestore;
        private BarButtonItem m_MenuItemClose;

        //！！！注意，此程序要避免执行次数过多
        //apply to PropertyForm
        public void SetPropertyFormPopupMenu(PopupMenu oPopupMenu, BarButtonItem oMiniRestore, BarButtonItem oMiniClose)
        {
            m_PopupMenu = oPopupMenu;
            m_MenuItemRestore = oMiniRestore;
            m_MenuItemClose = oMiniClose;

            // Handlers are attached with +=, so each call adds one more subscription; calling this
            // again with the same items makes one click run the handler once per call.
            m_MenuItemRestore.ItemClick += new ItemClickEventHandler(OnPropertyFormMenu_ItemClick);
            m_MenuItemClose.ItemClick += new ItemClickEventHandler(OnPropertyFormMenu_ItemClick);
        }


        private PopupMenu GetPropertyFormPopupMenu(System.ComponentModel.IContainer oComponents, 
            DevExpress.XtraBars.BarManager barManager)
        {
            // The menu is built only when none is stored; later calls return the cached menu,
            // including one set by SetPropertyFormPopupMenu.
            if (m_PopupMenu == null)
            {
                m_PopupMenu = new DevExpress.XtraBars.PopupMenu(oComponents);


                #region 
                this.m_MenuItemRestore = new DevExpress.XtraBars.BarButtonItem();
                this.m_MenuItemClose = new DevExpress.XtraBars.BarButtonItem();
                // 
                // m_MenuItemRestore
                // 
                this.m_MenuItemRestore.Caption = "Restore";
                this.m_MenuItemRestore.CategoryGuid = new System.Guid("a534db9d-850d-41dc-9a73-ef6d334c6a99");
                this.m_MenuItemRestore.Id = 912;
                this.m_MenuItemRestore.Name = "MenuItemRestore";
                this.m_MenuItemRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPropertyFormMenu_ItemClick);

                // 
                // m_MenuItemClose
                // 
                this.m_MenuItemClose.Caption = "Close";
                this.m_MenuItemClose.CategoryGuid = new System.Guid("a534db9d-840d-41dc-9a73-ef6d334c6a98");
                this.m_MenuItemClose.Id = 911;
                this.m_MenuItemClose.Name = "MenuItemClose";
                this.m_MenuItemClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPropertyFormMenu_ItemClick);

                #endregion
                // Only the Restore item is checked, and the two items are added to the bar manager
                // together.
                if (!barManager.Items.Contains(m_MenuItemRestore))
                {
                    barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                    m_MenuItemRestore,
                    m_MenuItemClose});
                }


                ((System.ComponentModel.ISupportInitialize)(m_PopupMenu)).BeginInit();
                // The links are added between BeginInit and EndInit, so the menu applies them as
                // one initialization.
                m_PopupMenu.Name = "PropertyFormPopupMenu";
                m_PopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItemRestore),
                new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItemClose)});
                m_PopupMenu.Manager = barManager;
                ((System.ComponentModel.ISupportInitialize)(m_PopupMenu)).EndInit();

            }
            return m_PopupMenu;
        }


        private void OnPropertyFormMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.PropertyForm != null)
            {
                // IndexOf > 0 needs the text after the first character of the item name:
                // "MenuItemClose" gives 8 and matches, while a name that starts with "Close" gives
                // 0 and does not.
                if (e.Item.Name.IndexOf("Close") > 0)
                {
                    this.PropertyForm.Close();
                }
                else if (e.Item.Name.IndexOf("Restore") > 0)
                {
                    this.View.EmbedFormManager.NormalizeForm(this.PropertyForm);
                }
            }
        }


        protected override void OnShowPopup(Form oForm, Control oMouseDownControl, Point ptLocation)
        {
            // The point is converted to screen coordinates with the inherited m_MouseDownControl
            // field, not the oMouseDownControl argument; m_PopupMenu must already be set.
            m_PopupMenu.ShowPopup(m_MouseDownControl.PointToScreen(ptLocation));
        }

        public override void FireFormActivated(Form oForm)
        {
            // Forms of any other type are ignored.
            if (oForm is FormBaseCtrlDlg)
            {
                FormBaseCtrlDlg form = oForm as FormBaseCtrlDlg;
                form.FireActivated();
            }
        }


    }//CMenuManager
}//DM.JALLAZO
