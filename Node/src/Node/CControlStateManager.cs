/*
 * Keeps a list of CControlState records for a form's controls and applies visibility, bounds,
 * location and enabled changes to controls. AddFormChildren fills the list by walking the form's
 * control tree and stores the form so HiddenAllControls can hide it too. Restore calls each
 * record's Restore while the form's layout is suspended. The move helpers act on whatever controls
 * are passed, whether or not they are in the list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace Node
{
	//多控件显示或隐藏类
	public class CControlStateManager
	{
		#region
		/// <summary>
		/// Records are kept in the order added. Both Add overloads append, so adding the same
		/// control twice gives two records, while AddFormChildren replaces the whole list.
		/// </summary>
		private List<CControlState> m_List = new List<CControlState>();

		private Size m_OldFormSize = Size.Empty;

		public Size OldFormSize
		{
			get { return m_OldFormSize; }
			set { m_OldFormSize = value; }
		}

		public Rectangle MinRect = Rectangle.Empty;
		private Form m_ParentForm = null;
		#endregion 成员列表

		/// <summary>
		/// 添加需要管理状态的控件状态对象
		/// </summary>
		public void Add(CControlState oControlState)
		{
			m_List.Add(oControlState);
		}

		public CControlState Add(Control oControl)
		{
			CControlState oControlState = new CControlState(oControl);
			m_List.Add(oControlState);
			return oControlState;
		}

		/// <summary>
		/// 设置控件的是否可见，bounds及其他属性
		/// </summary>
		/// <param name="oControl">指定的控件</param>
		/// <param name="bVisible">控件是否可见</param>
		/// <param name="rtNewBounds">控件新的bounds</param>
		/// <param name="bEnabled">控件是否可用状态</param>
		public void SetControlProperties(Control oControl, bool bVisible, Rectangle rtNewBounds, bool bEnabled = true)
		{
			oControl.Visible = bVisible;
			oControl.Bounds = rtNewBounds;
			oControl.Enabled = bEnabled;
		}

		/// <summary>
		/// 恢复控件到初始状态
		/// </summary>
		public void Restore()
		{
			Form oFrom = null;
			for (int i = 0; i < m_List.Count; i++)
			{
				// Only the first record's control is used to find the form whose layout is
				// suspended. With an empty list nothing is suspended or resumed.
				if (i == 0)
				{
					oFrom = GetParentForm(m_List[i].Control);
					oFrom.SuspendLayout();//临时挂起控件布局，防止闪烁
				}
				m_List[i].Restore();
			}

			// Resumes the layout suspended above, and passing true runs any pending layout at
			// once.
			if (oFrom != null) oFrom.ResumeLayout(true);
		}

		private Form GetParentForm(Control oControl)
		{
			if (oControl is Form)
				return oControl as Form;
			else
				return oControl.FindForm();
		}

		/// <summary>
		/// 递归枚举所有子控件
		/// </summary>
		private void ListSubControls(Control oControl, List<Control> oColl, bool bIncludeControlOwnSelf)
		{
			//bIncludeControlOwnSelf=true表示添加控件本身到集合
			if (bIncludeControlOwnSelf)
			{
				// Forms are left out of the collection, but their children are still walked.
				// AddFormChildren therefore lists every control under the form but not the form
				// itself.
				if (!(oControl is Form))
				{
					oColl.Add(oControl);
				}
			}

			//枚举控件的所有子控件
			if (oControl.Controls.Count > 0)
			{
				//递归列表子元件
				foreach (Control cChildControl in oControl.Controls)
				{
					// Children are always included, giving a depth-first order with each parent
					// before its children.
					ListSubControls(cChildControl, oColl, true);
				}
			}
		}

		/// <summary>
		/// 清空当前的列表
		/// </summary>
		public void Clear()
		{
			m_List.Clear();
		}

		/// <summary>
		/// 将窗体控件添加到集合中
		/// </summary>
		/// <param name="oForm"></param>
		public void AddFormChildren(Form oForm)
		{
			oForm.Visible = true;
			m_ParentForm = oForm;
			// Drops all records from earlier Add or AddFormChildren calls before the list is
			// rebuilt.
			Clear();//清空当前的列表
			List<Control> oControlsList = new List<Control>();
			ListSubControls(oForm, oControlsList, true);//提取控件集合
			for (int i = 0; i < oControlsList.Count; i++)
			{
				Add(oControlsList[i]);
			}
		}

		/// <summary>
		/// 隐藏所有Name属性以指定参数字符串开头的控件
		/// </summary>
		/// <param name="sNameLike">指定的控件名称字符串</param>
		public void HiddenControlLike(string sNameLike)
		{
			Control oTempControl;
			for (int i = 0; i < m_List.Count; i++)
			{
				oTempControl = m_List[i].Control;
				// The length check keeps Substring from throwing on names shorter than the prefix.
				// The compare is case-sensitive: with prefix btn, a control named btnOk is hidden,
				// but Btn1 and bt are not. An empty prefix hides every listed control.
				if (oTempControl.Name.Length >= sNameLike.Length)
				{
					if ((oTempControl.Name.Substring(0, sNameLike.Length) == sNameLike))
					{
						oTempControl.Visible = false;
					}
				}//end if(oTempControl.Name.Length>=sNameLike.Length)
			}

		}

        /// <summary>
        /// 隐藏所有控件，常用于设备断开，系统没初始化前
        /// </summary>
        public void HiddenAllControls()
        {
            // The form is known only after AddFormChildren; before that, only the listed controls
            // are hidden.
            if (m_ParentForm != null)
                m_ParentForm.Visible = false;
            Control oTempControl;
            for (int i = 0; i < m_List.Count; i++)
            {
                oTempControl = m_List[i].Control;
                oTempControl.Visible = false;
            }
        }

        /// <summary>
        /// 移动控件，如果调用这个方法，应该设置窗体控件的AutoScroll属性为true
        /// </summary>
        public void MoveControls(int XOffset, int YOffset, params Control[] arrControls)
        {
            foreach (Control c in arrControls)
            {
                // Offsets are added to the current position: a control at (10, 20) moved by (5,
                // -3) ends at (15, 17). Each control is also made visible.
                c.Location = new Point(c.Left + XOffset, c.Top + YOffset);
                c.Visible = true;
            }
        }

        /// <summary>
        /// 移动控件touch按钮到指定的位置
        /// </summary>
        /// <param name="ptLocation">控件的坐标</param>
        /// <param name="oControl">要移动的控件</param>
        public void MoveControlTo(Point ptLocation, Control oControl)
        {
            oControl.Location = ptLocation;
            oControl.Visible = true;
        }

        /// <summary>
        /// 移动控件touch按钮到指定的位置，参数：通道控件，坐标，宽，高
        /// </summary>
        /// <param name="oChanControl">要移动的控件</param>
        /// <param name="ptLocation">控件的坐标</param>
        /// <param name="nWidth">控件的宽度值,如果等于0表示不改变</param>
        /// <param name="nHeight">控件的高度值,如果等于0表示不改变</param>
        public void MoveChanControlTo(Control oChanControl, Point ptLocation, int nWidth, int nHeight)
        {
            oChanControl.Location = ptLocation;
            // The control ends visible but disabled.
            oChanControl.Enabled = false;
            // A zero width or height keeps the current size, so a size of 0 cannot be set through
            // this method.
            if (nWidth != 0) oChanControl.Width = nWidth;
            if (nHeight != 0) oChanControl.Height = nHeight;
            oChanControl.Visible = true;
        }
    }//end class
}//end namespace
