/*
 * Holds the options for one property-modifier call: an integer sub-hint, a part selector and a
 * choice selector. Callers set them through the constructors or the properties.
 */
namespace Node.Draw
{
	public class CPropertyModifierArgs
	{
		private int			mySubHint = 0;
		public int SubHint
		{
			get { return mySubHint;}
			set { mySubHint = value;}
		}

		private CPropertyModifierPart myPart;
		public CPropertyModifierPart Part
		{
			get { return myPart;}
			set { myPart = value;}
		}

		private CPropertyModifierChoice myChoice;
		public CPropertyModifierChoice Choice
		{
			get { return myChoice;}
			set { myChoice = value;}
		}

		/// <summary>
		/// Both Part and Choice default to All, and SubHint stays 0.
		/// </summary>
		public CPropertyModifierArgs()
		{
			myPart = CPropertyModifierPart.All;
			myChoice = CPropertyModifierChoice.All;
		}

		public CPropertyModifierArgs(int subhint, CPropertyModifierChoice choice)
		{
			mySubHint = subhint;
			myPart = CPropertyModifierPart.All;
			myChoice = choice;
		}

		public CPropertyModifierArgs( int subhint, CPropertyModifierPart part, CPropertyModifierChoice choice)
		{
			mySubHint = subhint;
			myPart = part;
			myChoice = choice;
		}


	}
}
