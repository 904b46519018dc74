using System;
using Node.Comm;

namespace IXRATOR
{
    class CActiveControlChangedArgs
	{
		protected CDataBase m_CoreData; public void CDocumentChangedArgs(CDataBase oCoreData, TFieldBase oField, System.Windows.Forms.Control oActiveControl, int nActiveChannelID)
		{

			if (oCoreData == null)
			{	throw (new Exception("oCoreData is null."));
			}
			m_CoreData = oCoreData;

			m_Field = oField;
			m_ActiveControl = oActiveControl;
			m_ActiveChannelID = nActiveChannelID;
		}

		public void CDocumentChangedArgs(CDataBase oCoreData, string sFieldName, System.Windows.Forms.Control oActiveControl, int nActiveChannelID)
		{
			if (oCoreData == null)
			{
				throw (new Exception("oCoreData is null."));
			}
			m_CoreData = oCoreData;

			m_Field = null;
			m_FieldName = sFieldName;
			m_ActiveControl = oActiveControl;
			m_ActiveChannelID = nActiveChannelID;
		}

		public bool HasField
		{ get
			{	return (m_Field != null);
			}
		}
		public CDataBase CoreData
		{ get
			{   return m_CoreData;
			}
		}

		public string FieldName
		{ get
			{   return m_FieldName;
			}
		}

		public TFieldBase Field
		{ get
			{   return m_Field;
			}
		}

		public System.Windows.Forms.Control ActiveControl
		{ get
			{	return( m_ActiveControl );
			}
		}

		public int ActiveChannelID
		{ get
			{	return( m_ActiveChannelID );
			}
		}

		protected string m_FieldName = ""; 
		protected TFieldBase m_Field = null;
		protected System.Windows.Forms.Control m_ActiveControl = null;
		protected int m_ActiveChannelID = 0;

	}
}
