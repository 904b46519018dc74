/*
 * Drag variants of an image and a rectangle report Location as their Left/Top corner shifted by a
 * stored Offset, and setting Location subtracts that Offset before assigning Position.
 */
using System;
using System.Drawing;


namespace Node
{
	[Serializable]
	internal class CDragImage : CImage
	{
		
		
		private SizeF myOffset;


		public override PointF Location
		{
			get
			{ 
				return new PointF(this.Left + this.Offset.Width, this.Top + this.Offset.Height);	
		    }
			set
			{
                // With Offset (5,3), setting Location to (20,10) assigns Position (15,7).
                this.Position = new PointF(value.X -this.Offset.Width, value.Y -this.Offset.Height);
			}
		}


		
		/// <summary>
		/// Defaults to zero, making Location equal Left/Top until set.
		/// </summary>
		public SizeF Offset
		{
			get { return myOffset; }
			set {  myOffset = value; }
		}
		

	}
	
	
	[Serializable]
	internal class CDragRectangle : CRectangle
	{
		
		
		private SizeF myOffset;

		
		public override PointF Location
		{
			get
			{ 
				return new PointF(this.Left + this.Offset.Width, this.Top + this.Offset.Height);	
		    }
			set
			{
                
                
                
				// Mirrors the getter's addition of Offset.
				this.Position = new PointF(value.X -this.Offset.Width, value.Y -this.Offset.Height);
                
			}
		}


		
		public SizeF Offset
		{
			get { return myOffset; }
			set {  myOffset = value; }
		}
		
		
		
	}
}
