using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
   /// <summary>
   /// Базовый класс для форм с масками (форма с маской, форма для задания опций)
   /// </summary>
   public partial class FormMaskBase : XtraForm
   {
      public CDataBase PresetCoreData;

      protected bool    FireByCode = false;
      protected CMask   Mask       = null;
      private CMaskTag  MaskTag    = null;

      //================================================================================

      #region Ctors

      /// <summary>
      /// Конструктор по умолчанию
      /// </summary>
      public FormMaskBase()
      {
          InitializeComponent();
      }

      /// <summary>
      /// ctor
      /// </summary>
      /// <param name="presetCoreData"></param>
      public FormMaskBase(CDataBase presetCoreData)
      {
         PresetCoreData = presetCoreData;
         // This empty mask is replaced by whatever CreateLayout receives.
         Mask = new CMask();

         // создание формы
         InitializeComponent();
         ControlBox = true;
      }

      #endregion

      //================================================================================
      
      #region Service

      /// <summary>
      /// Ссылка на модуль
      /// </summary>
      public CModule Module
      {
         get
         {
            // PresetCoreData must be set, so forms built with the parameterless constructor must
            // assign it before this is read.
            return PresetCoreData.Module;
         }
      }

      /// <summary>
      /// Построить внеш. вид формы
      /// </summary>
      /// <param name="mask"></param>
      public void CreateLayout(CMask mask)
      {
         this.Mask = mask;

         #region Body

         Mask.CopyValues();
         // The zero-size start at (5,-5) puts the first group at (5,5).
         Rectangle rcBounds = new Rectangle(5, -5, 0, 0);

         SuspendLayout();
         scrollPanel.SuspendLayout();

         // Создать группы
         for (int i = 0; i < Mask.Groups.Count; i++)
         {
             CreateGroupLayout(Mask.Groups[i], ref rcBounds);
         }

         // разложить кнопки
         btnSelectAll.Location = new Point(rcBounds.Right + 20, 5);
         btnClearAll .Location = new Point(rcBounds.Right + 20, 5+btnSelectAll.Bottom);
         btnOK       .Location = new Point(rcBounds.Right + 20, 5+btnClearAll.Bottom);
         btnCancel   .Location = new Point(rcBounds.Right + 20, 5+btnOK.Bottom);

         scrollPanel.ResumeLayout(false);
         ResumeLayout(false);
         #endregion

         #region корректировка размеров формы завязана на макс. размер окна Windows

         // The buttons are the rightmost controls, so the minimum width is their right edge plus
         // 5.
         int nMinDiscribWidth = btnSelectAll.Right + 5;  // Мин. ширина формы
         int nMinDiscribHeght = Math.Max(rcBounds.Bottom, btnCancel.Bottom) + 5;  // Мин. высота
         // фактический размер формы
         int iNewFormWidth = SystemInformation.WorkingArea.Width;
         int iNewFormHeight = SystemInformation.WorkingArea.Height;
         iNewFormWidth -= 20; // запас
         iNewFormHeight -= 20; // запас
         // собственно ширина клиентской части
         int iDeltaX = Width - ClientSize.Width;
         int iDeltaY = Height - ClientSize.Height;
         // где уже полная ширина области ввода длин
         int iNewClientWidth = nMinDiscribWidth + iDeltaX;
         int iNewClientHeight = nMinDiscribHeght + iDeltaY;
         // The limit is the working area minus 20. For example, with a 1920x1040 area the form is
         // capped at 1900x1020.
         bool bMaskDoesNotRoomX = iNewClientWidth > iNewFormWidth;
         bool bMaskDoesNotRoomY = iNewClientHeight > iNewFormHeight;
         if (bMaskDoesNotRoomX)
            iNewClientWidth = iNewFormWidth;
         if (bMaskDoesNotRoomY)
            iNewClientHeight = iNewFormHeight;

         // A horizontal scrollbar takes client height, so 20 px is added back. A vertical one
         // takes width in the same way.
         if (bMaskDoesNotRoomX)
            iNewClientHeight += 20; // Справка от клиентского края полоски скроллинга
         if (bMaskDoesNotRoomY)
            iNewClientWidth += 20;  // Справка от клиентского края полоски скроллинга
        
         // Изменить размер формы
         Width = iNewClientWidth;
         Height = iNewClientHeight;
         // Если нужны полоски прокрутки - сделать изменяемый размер формы
         if (bMaskDoesNotRoomX || bMaskDoesNotRoomY)
            FormBorderStyle =  FormBorderStyle.Sizable;
         #endregion

         // The constructor turns the control box on, and here it is turned off once the layout is
         // built.
         ControlBox = false;
      }

      /// <summary>
      /// Создать группу
      /// </summary>
      /// <param name="group"></param>
      /// <param name="bounds"></param>
      private void CreateGroupLayout(CMaskAttrGroup group, ref Rectangle bounds)
      {
         #region заказать память для элементов
         // A group without row names gets no controls and adds nothing to the bounds.
         if (group.RowNames == null)
             return;

         // Each group goes 10 px below the previous union. The first one starts at y=5 because
         // rcBounds starts at -5.
         Rectangle rcThis = new Rectangle(bounds.Left, bounds.Bottom+10, 0, 0);

         int nRow = group.NRow;
         int nCol = group.NCol;

         bool bHasCols = nCol > 1 || group.ColNames != null && group.ColNames.Length>0;

         int xColHeader = 0;
         int yColHeader = 0;
         int nRowHeaderWidth = 60;
         int nColHeaderHeight0 = 38;
         // This is widened to the longest caption or row name but is never below 60.
         nRowHeaderWidth = GetRowHeaderWidth(group, nRowHeaderWidth);

         int nRowHeaderHeight = 21;
         int nColWidth = 21;
         // Cells overlap by one pixel so neighbours share a border. The strip is therefore
         // (w-1)*nCol+1 wide. For example, with nCol=2: 20*2+1=41 < 70, so nColWidth becomes
         // 70/2=35. With nCol=4: 81, so it keeps 21.
         int nColWidthScr = (nColWidth-1)*nCol+1;
         if (nColWidthScr < 70)
         {
             nColWidth = 70 / nCol;
         }
         // Если один столбец или имен нет - нет заголовка
         int nColHeaderHeight = bHasCols ? 20 : nColHeaderHeight0;

         int xTotal = xColHeader + nRowHeaderWidth - 1;
         int nTotalWidth = (nColWidth-1) * nCol + 1;
         rcThis.Width = nRowHeaderWidth + nTotalWidth;
         rcThis.Height = nColHeaderHeight0 + (nRowHeaderHeight -1) * nRow;
         PanelControl panel = new PanelControl();
         ControlTableCell labelColHeader1 = new ControlTableCell();
         ControlTableCell labelColHeader2 = new ControlTableCell();

         ControlTableCell[] labelRows = new ControlTableCell[nRow];
         ControlTableCell[] labelCols = null;
         if (bHasCols) labelCols = new ControlTableCell[nCol];

         ControlTableCheck[][] checks = new ControlTableCheck[nRow][];
         #endregion

         #region создать, задать свойства элементам

         ((ISupportInitialize)panel).BeginInit();
         panel.Bounds = rcThis;

         labelColHeader1.Text = group.RowHead;
         labelColHeader1.Size = new Size(nRowHeaderWidth, nColHeaderHeight0);
         labelColHeader1.Location = new Point(xColHeader, yColHeader);

         labelColHeader2.Text = group.ColHead;
         labelColHeader2.Size = new Size(nTotalWidth, nColHeaderHeight);
         labelColHeader2.Location = new Point(xTotal, yColHeader);

         // A one-column, multi-row group with no column names has no column labels. Its caption
         // gets a column tag (Row -1, Col 0) so column actions can still be opened from it.
         if (nCol == 1 && nRow > 1 && (group.ColNames == null || group.ColNames.Length==0))
         {
             labelColHeader2.Tag = new CMaskTag(group, -1, 0);
             labelColHeader2.MouseUp += new MouseEventHandler(labelName_MouseUp);
         }

         for (int r = 0; r < nRow; r++)
         {
            labelRows[r] = new ControlTableCell();
            labelRows[r].Text = group.RowNames[r];
            labelRows[r].Size = new Size(nRowHeaderWidth, nRowHeaderHeight);
            labelRows[r].Location = new Point(xColHeader, yColHeader + nColHeaderHeight0 + r * (nRowHeaderHeight - 1) - 1);

            // Row actions are offered only when a row has more than one cell.
            if (nCol > 1)
            {
                labelRows[r].Tag = new CMaskTag(group, r, -1);
                labelRows[r].MouseUp += new MouseEventHandler(labelName_MouseUp);
            }

            panel.Controls.Add(labelRows[r]);
         }

         if (bHasCols)
         {
             for (int c = 0; c < nCol; c++)
             {
                 labelCols[c] = new ControlTableCell();
                 labelCols[c].Text = group.ColNames != null && group.ColNames.Length > c ? group.ColNames[c] : (c + 1).ToString();
                 labelCols[c].Size = new Size(nColWidth, nColHeaderHeight0 - nColHeaderHeight + 1);
                 labelCols[c].Location = new Point(xTotal + c * (nColWidth - 1) , yColHeader + nColHeaderHeight - 1);
                 // Column actions are offered only when a column has more than one cell.
                 if (nRow > 1)
                 {
                     labelCols[c].Tag = new CMaskTag(group, -1, c);
                     labelCols[c].MouseUp += new MouseEventHandler(labelName_MouseUp);
                 }

                 panel.Controls.Add(labelCols[c]);
             }
         }
         panel.Controls.Add(labelColHeader1);
         panel.Controls.Add(labelColHeader2);

         // Создать чекали
         for (int i = 0; i < nRow; i++)
         {
            checks[i] = new ControlTableCheck[nCol];

            for (int j = 0; j < nCol; j++)
            {
               checks[i][j] = new ControlTableCheck();
               ((ISupportInitialize)checks[i][j].Properties).BeginInit();
               // Check tab order starts after the 2*nRow+2*nCol slots before it and then runs row
               // by row. For example, with 2x3 the slots are 10..15.
               checks[i][j].TabIndex = 2 * nRow + 2 * nCol + i * nCol + j;
               checks[i][j].Size = new Size(nColWidth, nRowHeaderHeight);
               // This uses the same one-pixel overlap and the same -1 offset as the row labels, so
               // cells line up with their labels.
               checks[i][j].Location = new Point(xColHeader+nRowHeaderWidth+(nColWidth-1) * j - 1, yColHeader + nColHeaderHeight0 +i * (nRowHeaderHeight - 1)-1);
               // The initial value is set before CheckedChanged is attached, so loading a stored
               // value does not run checks_CheckedChanged. MaskValues must hold at least nRow rows
               // of nCol values each.
               checks[i][j].EditValue = group.MaskValues[i][j];
               checks[i][j].Tag = new CMaskTag(group, i, j);
               // Each toggle is written straight into group.MaskValues. The Select/Clear buttons
               // and menu items only set Checked, so they reach the mask through this handler.
               checks[i][j].CheckedChanged += new System.EventHandler(this.checks_CheckedChanged);
               checks[i][j].MouseUp += new MouseEventHandler(checkEdit_MouseUp);

               panel.Controls.Add(checks[i][j]);

               ((ISupportInitialize)checks[i][j].Properties).EndInit();
            }
         }

         scrollPanel.Controls.Add(panel);

         ((ISupportInitialize)panel).EndInit();
         #endregion

         // The running bounds grow to cover every group. They later place the buttons to the right
         // and set the minimum form size.
         bounds = Rectangle.Union(bounds, rcThis);

         // SelectGroup, SelectRow and SelectCol work through this array, indexed [row][col].
         group.Checks = checks;
      }

      /// <summary>
      /// Ширина заголовка строк
      /// </summary>
      /// <param name="group"></param>
      /// <param name="nMinRowHeaderWidth"></param>
      /// <returns></returns>
      protected virtual int GetRowHeaderWidth(CMaskAttrGroup group, int nMinRowHeaderWidth)
      {
          // Найти самое длинное имя среди имен строк и имени группы
          int nRow = group.NRow;
          int nCol = group.NCol;

          string sText = group.RowHead;
          SizeF sizeString = CForm.GetStringSizeF(this, sText);

          float fwRowHeaderWidth = sizeString.Width;

          for (int i = 0; i < nRow; i++)
          {
              sText = group.RowNames[i];
              sizeString = CForm.GetStringSizeF(this, sText);
              if (fwRowHeaderWidth < sizeString.Width)
                  fwRowHeaderWidth = sizeString.Width;
          }

          // Two extra pixels keep the widest text from touching the cell edge. The result is
          // truncated to whole pixels.
          fwRowHeaderWidth += 2;

          if (fwRowHeaderWidth < nMinRowHeaderWidth)
              fwRowHeaderWidth = nMinRowHeaderWidth;
          return (int)fwRowHeaderWidth;
      }

     //================================================================================

      #endregion

      //================================================================================

      #region Check Mask... event handlers
      /// <summary>
      /// Клик на чеке
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      protected virtual void checks_CheckedChanged(object sender, EventArgs e)
      {
         CheckEdit ceSender = (CheckEdit)sender;
         CMaskTag tag = (CMaskTag)ceSender.Tag;
         // The Tag set at creation gives the cell's group, row and column. Only check cells reach
         // this handler, so Row and Col are never -1 here.
         tag.Group.MaskValues[tag.Row][tag.Col] = ceSender.Checked;
      }

      /// <summary>
      /// Кнопка "выделить все"
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void btnSelectAll_Click(object sender, EventArgs e)
      {
         foreach (CMaskAttrGroup group in Mask.Groups)
            SelectGroup(group, true);
      }

      /// <summary>
      /// Кнопка "отменить все"
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void btnClearAll_Click(object sender, EventArgs e)
      {
         foreach (CMaskAttrGroup group in Mask.Groups)
            SelectGroup(group, false);
      }

      /// <summary>
      /// Нажата кнопка OK
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void btnOK_Click(object sender, System.EventArgs e)
      {
          bool bMaskOn = false;
          foreach (CMaskAttrGroup maskAttrs in Mask.Groups)
          {
              // MaskValues and MaskValuesOrg are synchronised only on OK. Closing by Cancel skips
              // this step.
              Util.CopyBoolss(maskAttrs.MaskValues, maskAttrs.MaskValuesOrg);
              // MaskOn is raised as soon as any group has a cleared cell. It stays false only when
              // every cell in every group is ticked.
              if (!Util.IsAllTrue(maskAttrs.MaskValues))
                  bMaskOn = true;
          }
          PresetCoreData.MaskOn = bMaskOn;
      }

      /// <summary>
      /// Нажата кнопка "Отмена"
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void btnCancel_Click(object sender, System.EventArgs e)
      {
          // Close leaves MaskValuesOrg and PresetCoreData.MaskOn untouched.
          Close();
      }

      /// <summary>
      /// Маска. Контекстное меню ПМ на квадратике
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void checkEdit_MouseUp(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Right)
         {
            ControlTableCheck sec = sender as ControlTableCheck;
            // The clicked cell's tag is remembered. The popup items and popupMenu_BeforePopup act
            // on it after the menu closes.
            MaskTag = sec.Tag as CMaskTag;
            popupMenu.ShowPopup(Control.MousePosition);
         }
      }

      /// <summary>
      /// Маска. Контекстное меню ПМ на именах осей
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void labelName_MouseUp(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Right)
         {
             ControlTableCell sec = sender as ControlTableCell;
            // Only labels given a tag at creation have this handler, so the tag holds the row or
            // column (the other index is -1).
            MaskTag = sec.Tag as CMaskTag;
            popupMenu.ShowPopup(Control.MousePosition);
         }
      }

      /// <summary>
      /// Маска. ПМ Выделить всю группу полей
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void iSelectAll_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (MaskTag != null)
         {
            SelectGroup(MaskTag.Group, true);
         }
      }

      /// <summary>
      /// Маска. ПМ Отменить выделение всей группы полей
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void iDeselectAll_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (MaskTag != null)
         {
            SelectGroup(MaskTag.Group, false);
         }
      }

      /// <summary>
      /// Маска. ПМ Выделить строку
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void iSelectRow_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (MaskTag != null)
         {
            SelectRow(MaskTag.Group, MaskTag.Row, true);
         }
      }

      /// <summary>
      /// Маска. ПМ Отменить выделение строки
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void iDeselectRow_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (MaskTag != null)
         {
            SelectRow(MaskTag.Group, MaskTag.Row, false);
         }
      }

      /// <summary>
      /// Маска. ПМ Выделить столбец
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void iSelectColumn_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (MaskTag != null)
         {
            SelectCol(MaskTag.Group, MaskTag.Col, true);
         }
      }

      /// <summary>
      /// Маска. ПМ Отменить выделение столбца
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void iDeselectColumn_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (MaskTag != null)
         {
            SelectCol(MaskTag.Group, MaskTag.Col, false);
         }
      }

      /// <summary>
      /// Установить значения для группы
      /// </summary>
      /// <param name="group"></param>
      /// <param name="on"></param>
      private void SelectGroup(CMaskAttrGroup group, bool on)
      {
          foreach (ControlTableCheck[] list in group.Checks)
         {
            foreach (ControlTableCheck check in list)
            {
               check.Checked = on;
            }
         }
      }

      /// <summary>
      /// Установить значения для строки
      /// </summary>
      /// <param name="group"></param>
      /// <param name="row"></param>
      /// <param name="on"></param>
      private void SelectRow(CMaskAttrGroup group, int row, bool on)
      {
          foreach (ControlTableCheck check in group.Checks[row])
         {
            check.Checked = on;
         }
      }

      /// <summary>
      /// Установить значения для столбца
      /// </summary>
      /// <param name="group"></param>
      /// <param name="col"></param>
      /// <param name="on"></param>
      private void SelectCol(CMaskAttrGroup group, int col, bool on)
      {
         // For the jagged Checks array GetLength(0) is the row count, so the loop visits one cell
         // per row in the column.
         for (int i = 0; i < group.Checks.GetLength(0); i++)
            group.Checks[i][col].Checked = on;
      }


      private void popupMenu_BeforePopup(object sender, CancelEventArgs e)
      {
         if (MaskTag != null)
         {
            // Row items need a row index and more than one column. Column items need the converse.
            bool bRowSelect = MaskTag.Row >= 0;
            bool bColSelect = MaskTag.Col >= 0;
            BarItemLinkCollection links = popupMenu.ItemLinks;
            for (int i = links.Count - 1; i >= 0; i--)
            {
               if (links[i].Item == iSelectRow || links[i].Item == iDeselectRow)
                  links[i].Visible = MaskTag.Row >= 0 && MaskTag.Group.NCol > 1;
               
               else if (links[i].Item == iSelectColumn || links[i].Item == iDeselectColumn)
                  links[i].Visible = MaskTag.Col >= 0 && MaskTag.Group.NRow > 1;
               
               else if (links[i].Item == iSelectAll || links[i].Item == iDeselectAll)
                  links[i].Visible = bRowSelect && bColSelect && MaskTag.Group.NCol > 1 && MaskTag.Group.NRow > 1;
            }
         }
      }
      #endregion

      private Color CELL_BORDER_COLOR = Color.Gray;
   }
}
