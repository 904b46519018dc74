/*
 * Builds shapes by type name, keeps lists of shapes that can be read from and written to binary
 * streams, and converts between values and vertical pixel positions. TShapeCreator creates a type
 * from the executing assembly and hands its root and an ID flag to the constructor.
 * TShapeList.Read uses the creator on its container's root to rebuild each shape from a type name
 * read from the stream. YConvert holds a value range and a pixel range and maps between them in
 * either direction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using Node;
using System.Reflection;

namespace RENRITIA.DrawLib.GraphControls
{
    /// <summary>
    /// 图形创建器
    /// </summary>
    public class TShapeCreator
    {
        private IRoot m_Root = null;
        public IRoot Root
        {
            get
            {
                return m_Root;
            }
        }
        /// <summary>
        /// Rejects a null root, because every shape this creator builds receives Root as its first
        /// constructor argument.
        /// </summary>
        public TShapeCreator(IRoot oRoot)
        {
            if (oRoot == null)
            {
                throw new Exception("oRoot is nothing");
            }
            m_Root = oRoot;
        }
        public Assembly GetCurrentAssembly()
        {
            return System.Reflection.Assembly.GetExecutingAssembly();
        }
        /// <summary>
        /// 根据Type创建一个图形，注意：Type的类型的其父类必须是由TShapeBase或其子类
        /// </summary>
        /// <param name="TypeFullName">类型名称</param>
        public TShapeBase CreateShape(string TypeFullName, bool bAllocID = true)
        {
            TShapeBase tShape = null;
            tShape = CreateInnerShape(TypeFullName, bAllocID);
            return tShape;
        }
        /// <summary>
        /// Looks up TypeFullName in the assembly that contains this code, ignoring case, and calls
        /// a constructor taking (IRoot, bool) with Root and bAllocID; CVolumeBar's constructor has
        /// that signature. Assembly.CreateInstance returns null when no type by that name exists,
        /// so the result can be null. The cast throws when the created object is not a TShapeBase.
        /// </summary>
        protected TShapeBase CreateInnerShape(string TypeFullName, bool bAllocID = true)
        {
            TShapeBase tShape = null;
            try
            {
                Assembly oAssemblyCurrent = GetCurrentAssembly();
                object[] oConstrutArgs = { Root, bAllocID };
                tShape = (TShapeBase)oAssemblyCurrent.CreateInstance(TypeFullName, true, BindingFlags.CreateInstance, null, oConstrutArgs, null, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tShape;
        }
        public bool IsInnerShape(string TypeFullName)
        {
            return true;
        }
    }
    /// <summary>
    /// 图形列表
    /// </summary>
    public class TShapeList : List<TShapeBase>, IReadWrite
    {
        private TContainer m_Container;
        public TShapeList(TContainer oContainer)
        {
            m_Container = oContainer;
        }
        public TContainer Container
        {
            get
            {
                return m_Container;
            }
        }
        /// <summary>
        /// Index of the last shape, or -1 when the list is empty.
        /// </summary>
        public int UBound
        {
            get
            {
                return this.Count - 1;
            }
        }
        /// <summary>
        /// Reads an Int32 count, then for each shape a length-prefixed type name followed by that
        /// shape's own data. The list is cleared first, so a count of 200000 or more returns false
        /// and leaves it empty. A zero or negative count returns true with an empty list.
        /// </summary>
        public bool Read(BinaryReader rd, CReadArgs e)
        {
            string strFullTypeName = "";
            // Container must be set, since its root supplies the shape creator used for every
            // entry.
            IRoot oRoot = Container.Root;
            this.Clear();
            TShapeBase oShape;
            int nCount = rd.ReadInt32();
            if (nCount >= 200000) return false;
            for (int i = 0; i < nCount; i++)
            {
                strFullTypeName = rd.ReadString();
                // Shapes are created with bAllocID false, unlike CreateShape's default of true,
                // then fill themselves from the stream and are appended in stream order.
                oShape = oRoot.ShapeCreator.CreateShape(strFullTypeName, false);
                oShape.Read(rd, e);
                this.Add(oShape);
            }
            return true;
        }
        /// <summary>
        /// Writes the count as Int32, then passes the stream to each shape's own Write in list
        /// order.
        /// </summary>
        public bool Write(BinaryWriter wt, CWriteArgs e)
        {
            int nCount = this.Count;
            wt.Write(nCount);
            foreach (TShapeBase tShape in this)
            {
                tShape.Write(wt, e);
            }
            return true;
        }
    }
    /// <summary>
    /// Y坐标轴转换类
    /// </summary>
    public class YConvert
    {
        /// <summary>
        /// 默认为False,True 表示坐标方向反转
        /// </summary>
        public bool ReverseCoord = false;
        /// <summary>
        /// 通过复制标示
        /// </summary>
        public void CopyFrom(YConvert oSourceConvert)
        {
            // Copies the backing fields directly rather than going through the setters, so the
            // cached lengths are taken over as they are and not recomputed.
            YConvert tSourceConvert = oSourceConvert;
            mvarMaxValue = tSourceConvert.MaxValue;
            mvarMaxY = tSourceConvert.MaxY;
            mvarMinValue = tSourceConvert.MinValue;
            mvarMinY = tSourceConvert.MinY;
            m_YLen = tSourceConvert.m_YLen;
            m_ValueLen = tSourceConvert.m_ValueLen;
            ReverseCoord = tSourceConvert.ReverseCoord;
        }
        /// <summary>
        /// 设置Y
        /// </summary>
        public void SetYs(float fMinY, float fMaxY)
        {
            // Setting MinY first computes a length against the old MaxY, which may be forced to 1,
            // but setting MaxY then recomputes it from both new ends, so the final length does not
            // depend on earlier state.
            MinY = fMinY;
            MaxY = fMaxY;
        }
        /// <summary>
        /// 设置Values
        /// </summary>
        public void SetValues(float fMinValue, float fMaxValue)
        {
            MinValue = fMinValue;
            MaxValue = fMaxValue;
        }
        private float mvarMinValue;
        /// <summary>
        /// Y的值最小值
        /// </summary>
        public float MinValue
        {
            get
            {
                return mvarMinValue;
            }
            set
            {
                mvarMinValue = value;
                // Each setter recomputes the span from both ends and forces it to 1 when it is
                // zero or negative, so the divisions in ValueToY and YToValue never divide by
                // zero.
                m_ValueLen = mvarMaxValue - mvarMinValue;
                if (m_ValueLen <= 0) m_ValueLen = 1;
            }
        }
        private float mvarMaxValue;
        /// <summary>
        /// Y最大值
        /// </summary>
        public float MaxValue
        {
            get
            {
                return mvarMaxValue;
            }
            set
            {
                mvarMaxValue = value;
                m_ValueLen = mvarMaxValue - mvarMinValue;
                if (m_ValueLen <= 0) m_ValueLen = 1;
            }
        }
        private float mvarMinY;
        /// <summary>
        /// 最小Y
        /// </summary>
        public float MinY
        {
            get
            {
                return mvarMinY;
            }
            set
            {
                mvarMinY = value;
                m_YLen = mvarMaxY - mvarMinY;
                if (m_YLen <= 0) m_YLen = 1;
            }
        }
        private float mvarMaxY;
        /// <summary>
        /// 最大Y
        /// </summary>
        public float MaxY
        {
            get
            {
                return mvarMaxY;
            }
            set
            {
                mvarMaxY = value;
                m_YLen = mvarMaxY - mvarMinY;
                if (m_YLen <= 0) m_YLen = 1;
            }
        }
        /// <summary>
        /// 将值转换为Y坐标
        /// </summary>
        public float ValueToY(float dValue)
        {
            // The value is clamped to MinValue..MaxValue before mapping. Example: Y range 10..110
            // and value range -64..36 give both lengths 100; -4 lies 60 above the minimum, so the
            // normal branch returns 110-60=50 (higher values higher on screen) and the reversed
            // branch returns 10+60=70.
            if (dValue < mvarMinValue) dValue = mvarMinValue;
            if (dValue > mvarMaxValue) dValue = mvarMaxValue;
            if (ReverseCoord)
            {
                return (float)(mvarMinY + (dValue - mvarMinValue) * m_YLen / m_ValueLen);
            }
            else
            {
                return (float)(mvarMaxY - (dValue - mvarMinValue) * m_YLen / m_ValueLen);
            }
        }
        /// <summary>
        /// 将值按反向坐标转换为Y坐标
        /// </summary>
        public float ValueToY_ReverseCoord(float dValue)
        {
            // Applies the reversed mapping from ValueToY whatever ReverseCoord is set to.
            if (dValue < mvarMinValue) dValue = mvarMinValue;
            if (dValue > mvarMaxValue) dValue = mvarMaxValue;
            return (float)(mvarMinY + (dValue - mvarMinValue) * m_YLen / m_ValueLen);
        }
        /// <summary>
        /// 将Y坐标点转换为坐标数值
        /// </summary>
        /// <param name="lY">Y坐标</param>
        /// <returns>坐标数值</returns>
        public float YToValue(float lY)
        {
            // Inverse of ValueToY without clamping, rounded to two decimals. With the ranges
            // above, Y=50 gives (110-50)*100/100-64 = -4.
            if (ReverseCoord)
            {
                return (float)(Math.Round((lY - mvarMinY) * m_ValueLen / m_YLen + mvarMinValue, 2));
            }
            else
            {
                return (float)(Math.Round((mvarMaxY - lY) * m_ValueLen / m_YLen + mvarMinValue, 2));
            }
        }
        /// <summary>
        /// Cached spans MaxY-MinY and MaxValue-MinValue, kept at least 1 by the setters.
        /// </summary>
        private float m_YLen;
        private float m_ValueLen;
        /// <summary>
        /// 构造新对象
        /// </summary>
        public YConvert()
        {
        }
        /// <summary>
        /// 构造新对象
        /// </summary>
        public YConvert(YConvert oSourceConvert)
        {
            CopyFrom(oSourceConvert);
        }
    }
}
