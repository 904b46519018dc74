/*
 * Flattens a grid cell's data and style into plain fields so the cell can be saved and restored.
 * CopyFrom captures a cell, CopyTo writes the fields back onto a cell, and Read and Write move the
 * fields through a binary stream. Colours travel as ARGB integers, border styles and weights as
 * their enum values narrowed to byte, and the pattern and font style as int. Read and Write visit
 * the fields in one fixed order, so any added field must be placed at the same position in both,
 * or every later field in the stream is misread.
 */
using System;
using System.IO;
using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    [Serializable]
    public struct TRoomGridCellObject
    {
        public string m_Text;
        public bool m_Checked;
        public int m_ID;
        public int m_RoomID;
        public string m_RoomName;
        public int m_GroupID;
        public int m_RowIndex;
        public int m_ColumnIndex;

        /// <summary>
        /// Each side has its own group of three: colour as ARGB, then line style and line weight as
        /// enum values taken through a byte cast.
        /// </summary>
        public int BorderColorLeft;
        public int BorderStyleLeft;
        public int BorderWeightLeft;

        public int BorderColorTop;
        public int BorderStyleTop;
        public int BorderWeightTop;

        public int BorderColorRight;
        public int BorderStyleRight;
        public int BorderWeightRight;

        public int BorderColorBottom;
        public int BorderStyleBottom;
        public int BorderWeightBottom;

        /// <summary>
        /// The interior fill: background colour and pattern colour as ARGB, and the pattern as its
        /// enum value.
        /// </summary>
        public int Interior_Color;
        public int Interior_PatternColor;
        public int Interior_Pattern;

        /// <summary>
        /// Font size and style are stored as ints, and the style holds the flag value of
        /// System.Drawing.FontStyle.
        /// </summary>
        public int FontSize;
        public int FontStyle;
        public string FontName;

        /// <summary>
        /// Zeroes every number and sets the strings to empty rather than null. This matters because
        /// BinaryWriter.Write(string) throws on null, so a reset instance can always be written.
        /// </summary>
        public void Reset()
        {
            m_Text = "";
            m_Checked = false;
            m_ID = 0;
            m_RoomID = 0;
            m_RoomName = "";
            m_GroupID = 0;
            m_RowIndex = 0;
            m_ColumnIndex = 0;

            this.BorderColorLeft = 0;
            this.BorderStyleLeft = 0;
            this.BorderWeightLeft = 0;

            this.BorderColorTop = 0;
            this.BorderStyleTop = 0;
            this.BorderWeightTop = 0;

            this.BorderColorRight = 0;
            this.BorderStyleRight = 0;
            this.BorderWeightRight = 0;

            this.BorderColorBottom = 0;
            this.BorderStyleBottom = 0;
            this.BorderWeightBottom = 0;

            this.Interior_Color = 0;
            this.Interior_PatternColor = 0;
            this.Interior_Pattern = 0;

            this.FontSize = 0;
            this.FontStyle = 0;
            this.FontName = "";
        }

        /// <summary>
        /// Reads every value through oCell.Style, so the cell, its style and each of its border,
        /// interior and font objects must be non-null.
        /// </summary>
        public void CopyFrom(IRoomGridCell oCell)
        {
            this.m_Text = oCell.Text;
            this.m_Checked = oCell.Checked;
            this.m_ID = oCell.ID;
            this.m_RoomID = oCell.RoomID;
            this.m_RoomName = oCell.RoomName;
            this.m_GroupID = oCell.GroupID;
            this.m_RowIndex = oCell.RowIndex;
            this.m_ColumnIndex = oCell.ColumnIndex;

            this.BorderColorLeft = oCell.Style.LeftBorder.Color.ToArgb();
            // The enum is cast to byte before widening to int, so only its low 8 bits are kept.
            // CopyTo reverses this with the same byte cast before converting back to the enum.
            this.BorderStyleLeft = (byte)oCell.Style.LeftBorder.Style;
            this.BorderWeightLeft = (byte)oCell.Style.LeftBorder.Weight;

            this.BorderColorTop = oCell.Style.TopBorder.Color.ToArgb();
            this.BorderStyleTop = (byte)oCell.Style.TopBorder.Style;
            this.BorderWeightTop = (byte)oCell.Style.TopBorder.Weight;

            this.BorderColorRight = oCell.Style.RightBorder.Color.ToArgb();
            this.BorderStyleRight = (byte)oCell.Style.RightBorder.Style;
            this.BorderWeightRight = (byte)oCell.Style.RightBorder.Weight;

            this.BorderColorBottom = oCell.Style.BottomBorder.Color.ToArgb();
            this.BorderStyleBottom = (byte)oCell.Style.BottomBorder.Style;
            this.BorderWeightBottom = (byte)oCell.Style.BottomBorder.Weight;

            // Both interior colours go through ToArgb, so a named colour is stored only by its
            // ARGB value.
            this.Interior_Color = oCell.Style.Interior.Color.ToArgb();
            this.Interior_PatternColor = oCell.Style.Interior.PatternColor.ToArgb();
            this.Interior_Pattern = (int)oCell.Style.Interior.Pattern;

            this.FontSize = oCell.Style.Font.FontSize;
            this.FontStyle = (int)oCell.Style.Font.FontStyle;
            this.FontName = oCell.Style.Font.FontName;
        }

        /// <summary>
        /// Restores every captured field, including RowIndex and ColumnIndex, so the target cell
        /// takes the saved position as well as the content and style.
        /// </summary>
        public void CopyTo(IRoomGridCell oCell)
        {
            oCell.Text = this.m_Text;
            oCell.Checked = this.m_Checked;
            oCell.ID = this.m_ID;
            oCell.RoomID = this.m_RoomID;
            oCell.RoomName = this.m_RoomName;
            oCell.GroupID = this.m_GroupID;
            oCell.RowIndex = this.m_RowIndex;
            oCell.ColumnIndex = this.m_ColumnIndex;

            // Color.FromArgb rebuilds the colour from the stored integer. The ARGB value survives,
            // but the result is not a named colour.
            oCell.Style.LeftBorder.SetValues(System.Drawing.Color.FromArgb(this.BorderColorLeft),
                (RENRITIA.DrawLib.lbnGraphic.LineStyle)(byte)this.BorderStyleLeft,
                (RENRITIA.DrawLib.lbnGraphic.LineWeight)(byte)this.BorderWeightLeft);

            oCell.Style.TopBorder.SetValues(System.Drawing.Color.FromArgb(this.BorderColorTop),
                (RENRITIA.DrawLib.lbnGraphic.LineStyle)(byte)this.BorderStyleTop,
                (RENRITIA.DrawLib.lbnGraphic.LineWeight)(byte)this.BorderWeightTop);

            oCell.Style.RightBorder.SetValues(System.Drawing.Color.FromArgb(this.BorderColorRight),
                (RENRITIA.DrawLib.lbnGraphic.LineStyle)(byte)this.BorderStyleRight,
                (RENRITIA.DrawLib.lbnGraphic.LineWeight)(byte)this.BorderWeightRight);

            oCell.Style.BottomBorder.SetValues(System.Drawing.Color.FromArgb(this.BorderColorBottom),
                (RENRITIA.DrawLib.lbnGraphic.LineStyle)(byte)this.BorderStyleBottom,
                (RENRITIA.DrawLib.lbnGraphic.LineWeight)(byte)this.BorderWeightBottom);

            // SetValues takes the pattern before the pattern colour, which is a different order
            // from the fields.
            oCell.Style.Interior.SetValues(System.Drawing.Color.FromArgb(this.Interior_Color),
                (RENRITIA.DrawLib.lbnGraphic.PatternStyle)this.Interior_Pattern,
                System.Drawing.Color.FromArgb(this.Interior_PatternColor));

            // FontSize is narrowed to short for SetFont; values outside the short range wrap.
            oCell.Style.Font.SetFont(this.FontName, (short)this.FontSize,
                (System.Drawing.FontStyle)this.FontStyle);


            // Alignment is not stored in the struct. Every restored cell is centred both ways,
            // replacing whatever alignment it had.
            oCell.Style.Alignment.Horizontal = RENRITIA.DrawLib.lbnGraphic.HorizontalAlignment.Center;
            oCell.Style.Alignment.Vertical = RENRITIA.DrawLib.lbnGraphic.VerticalAlignment.Center;

        }

        /// <summary>
        /// Field order matches Write exactly: text, checked flag and ids, then borders left, top,
        /// right, bottom, then interior and font. Strings use BinaryReader's length-prefixed
        /// format, and a stream that ends early throws EndOfStreamException.
        /// </summary>
        public void Read(BinaryReader rd)
        {
            this.m_Text = rd.ReadString();
            this.m_Checked = rd.ReadBoolean();
            this.m_ID = rd.ReadInt32();
            this.m_RoomID = rd.ReadInt32();
            this.m_RoomName = rd.ReadString();
            this.m_GroupID = rd.ReadInt32();
            this.m_RowIndex = rd.ReadInt32();
            this.m_ColumnIndex = rd.ReadInt32();

            this.BorderColorLeft = rd.ReadInt32();
            // Style and weight are read back as full ints, so the byte narrowing happens only in
            // CopyFrom and CopyTo, not here.
            this.BorderStyleLeft = rd.ReadInt32();
            this.BorderWeightLeft = rd.ReadInt32();

            this.BorderColorTop = rd.ReadInt32();
            this.BorderStyleTop = rd.ReadInt32();
            this.BorderWeightTop = rd.ReadInt32();

            this.BorderColorRight = rd.ReadInt32();
            this.BorderStyleRight = rd.ReadInt32();
            this.BorderWeightRight = rd.ReadInt32();

            this.BorderColorBottom = rd.ReadInt32();
            this.BorderStyleBottom = rd.ReadInt32();
            this.BorderWeightBottom = rd.ReadInt32();

            this.Interior_Color = rd.ReadInt32();
            this.Interior_PatternColor = rd.ReadInt32();
            this.Interior_Pattern = rd.ReadInt32();

            this.FontSize = rd.ReadInt32();
            this.FontStyle = rd.ReadInt32();
            this.FontName = rd.ReadString();
        }

        /// <summary>
        /// Each record is 22 four-byte ints (88 bytes), one one-byte bool and three length-prefixed
        /// strings. The strings must be non-null or BinaryWriter throws.
        /// </summary>
        public void Write(BinaryWriter wt)
        {
            wt.Write(this.m_Text);
            wt.Write(this.m_Checked);
            wt.Write(this.m_ID);
            wt.Write(this.m_RoomID);
            wt.Write(this.m_RoomName);
            wt.Write(this.m_GroupID);
            wt.Write(this.m_RowIndex);
            wt.Write(this.m_ColumnIndex);

            wt.Write(this.BorderColorLeft);
            wt.Write(this.BorderStyleLeft);
            wt.Write(this.BorderWeightLeft);

            wt.Write(this.BorderColorTop);
            wt.Write(this.BorderStyleTop);
            wt.Write(this.BorderWeightTop);

            wt.Write(this.BorderColorRight);
            wt.Write(this.BorderStyleRight);
            wt.Write(this.BorderWeightRight);

            wt.Write(this.BorderColorBottom);
            wt.Write(this.BorderStyleBottom);
            wt.Write(this.BorderWeightBottom);

            wt.Write(this.Interior_Color);
            wt.Write(this.Interior_PatternColor);
            wt.Write(this.Interior_Pattern);

            wt.Write(this.FontSize);
            wt.Write(this.FontStyle);
            wt.Write(this.FontName);
        }
    }
}
