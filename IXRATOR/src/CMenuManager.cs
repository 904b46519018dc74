/*
 * Builds and shows the Restore/Close popup menu for a property form, and passes form activation on
 * to dialog forms. The menu and its two items come either from the caller through
 * SetPropertyFormPopupMenu or from GetPropertyFormPopupMenu, which builds them once and caches
 * them in the same fields. Both paths send item clicks to one handler, which tells the items apart
 * by name and then closes or normalizes PropertyForm. OnShowPopup uses m_PopupMenu directly, so
 * one of these must have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars;
using Node;
using Node.Comm;
using System.Windows.Forms;
using System.Drawing;
namespace IXRATOR
{
    public class CMenuManager : CMenuManagerBase
    {
        DevExpress.XtraBars.PopupMenu m_PopupMenu = null;
        BarButtonItem m_MenuItemRestore;
        BarButtonItem m_MenuItemClose;
        public void SetPropertyFormPopupMenu(DevExpress.XtraBars.PopupMenu oPopupMenu, BarButtonItem oMiniRestore, BarButtonItem oMiniClose)
        {
            this.m_PopupMenu = oPopupMenu;
            this.m_MenuItemRestore = oMiniRestore;
            this.m_MenuItemClose = oMiniClose;
            // The handler is attached here because GetPropertyFormPopupMenu returns the stored
            // menu as soon as m_PopupMenu is set and never wires these caller-supplied items.
            this.m_MenuItemRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPropertyFormMenu_ItemClick);
            this.m_MenuItemClose.ItemClick += new ItemClickEventHandler(this.OnPropertyFormMenu_ItemClick);
        }

        private DevExpress.XtraBars.PopupMenu GetPropertyFormPopupMenu(IContainer oComponents, BarManager barManager)
        {
            if (this.m_PopupMenu == null)
            { 
      
                this.m_PopupMenu = new DevExpress.XtraBars.PopupMenu(oComponents);
                this.m_MenuItemRestore = new DevExpress.XtraBars.BarButtonItem();
                this.m_MenuItemClose = new DevExpress.XtraBars.BarButtonItem();
                // m_MenuItemRestore
                this.m_MenuItemRestore.Caption = "Restore";
                this.m_MenuItemRestore.CategoryGuid = new System.Guid("a534db9d-850d-41dc-9a73-ef6d334c6a99");
                this.m_MenuItemRestore.Id = 912;
                this.m_MenuItemRestore.Name = "MenuItemRestore";
                this.m_MenuItemRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPropertyFormMenu_ItemClick);
                // m_MenuItemClose
                this.m_MenuItemClose.Caption = "Close";
                this.m_MenuItemClose.CategoryGuid = new System.Guid("a534db9d-840d-41dc-9a73-ef6d334c6a98");
                this.m_MenuItemClose.Id = 911;
                this.m_MenuItemClose.Name = "MenuItemClose";
                this.m_MenuItemClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPropertyFormMenu_ItemClick);
         
                if (barManager.Items.Contains(this.m_MenuItemRestore) == false)
                {
                    barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                    this.m_MenuItemRestore,
                    this.m_MenuItemClose});
                }
                this.m_PopupMenu.BeginInit();
                this.m_PopupMenu.Name = "PropertyFormPopupMenu";
                this.m_PopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItemRestore),
                new DevExpress.XtraBars.LinkPersistInfo(this.m_MenuItemClose)});       
                this.m_PopupMenu.Manager = barManager;
                this.m_PopupMenu.EndInit();
            }
            return this.m_PopupMenu;
        }

        private void OnPropertyFormMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.PropertyForm != null)
            {
                // Matches on the item name. MenuItemClose has Close at index 8, so it closes the
                // form, but a name that begins with Close gives 0 and does not match. Close is
                // tested first, so a name holding both words closes.
                if (e.Item.Name.IndexOf("Close") > 0)
                {
                    this.PropertyForm.Close();
                }
                else if (e.Item.Name.IndexOf("Restore") > 0)
                {
                    // Restore asks the view's embed-form manager to normalize the form instead of
                    // changing the form directly.
                    this.View.EmbedFormManager.NormalizeForm(this.PropertyForm);
                }
            }
        }
        protected override void OnShowPopup(System.Windows.Forms.Form oForm, System.Windows.Forms.Control oMouseDownControl, System.Drawing.Point ptLocation)
        {
            // Shows the cached menu at ptLocation, converted to screen coordinates from
            // m_MouseDownControl; m_PopupMenu must already be set.
            m_PopupMenu.ShowPopup(this.m_MouseDownControl.PointToScreen(ptLocation));
        }

        public override void FireFormActivated(System.Windows.Forms.Form oForm)
        {
            // Only FormBaseCtrlDlg forms are told they were activated; other forms are ignored.
            if (oForm is FormBaseCtrlDlg)
            {
                FormBaseCtrlDlg oFormBase = (oForm as FormBaseCtrlDlg);
                oFormBase.FireActivated();
            }
        }

    }
}
