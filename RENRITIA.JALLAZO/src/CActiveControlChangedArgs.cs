/*
 * Carries the state of an active-control change: the core data object, the field as an object or
 * only by name, the active control and a channel ID. An instance starts with empty defaults and is
 * filled by calling one of the two CDocumentChangedArgs methods, both of which throw when the core
 * data object is null. Read-only properties expose the stored values, and HasField tells readers
 * which of the two forms was used.
 */
using System;

using Node.Comm;

using System.Windows.Forms;

namespace RENRITIA.JALLAZO
{
    class CActiveControlChangedArgs
    {
        protected string m_FieldName = "";
        protected TFieldBase m_Field = null;
        protected Control m_ActiveControl = null;
        protected int m_ActiveChannelID = 0;

        protected CDataBase m_CoreData = null;

        /// <summary>
        /// Fills the object from a field object; FieldName keeps its previous value, which is "" on
        /// a fresh instance.
        /// </summary>
        public void CDocumentChangedArgs(
            CDataBase oCoreData,
            TFieldBase oField,

            Control oActiveControl,
            int nActiveChannelID)
        {
            if (oCoreData == null)
            {
                throw (new Exception("oCoreData is null."));
            }

            m_CoreData = oCoreData;
            m_Field = oField;

            m_ActiveControl = oActiveControl;
            m_ActiveChannelID = nActiveChannelID;
        }

        public void CDocumentChangedArgs(
            CDataBase oCoreData,
            string sFieldName,

            Control oActiveControl,
            int nActiveChannelID)
        {
            if (oCoreData == null)
            {
                throw (new Exception("oCoreData is null."));
            }

            m_CoreData = oCoreData;
            // Clearing the field makes HasField false, so readers use FieldName instead of Field.
            m_Field = null;
            m_FieldName = sFieldName;

            m_ActiveControl = oActiveControl;
            m_ActiveChannelID = nActiveChannelID;
        }


        public bool HasField
        {
            get
            {
                return (m_Field != null);
            }
        }
        public CDataBase CoreData
        {
            get
            {
                return m_CoreData;
            }
        }

        public string FieldName
        {
            get
            {
                return m_FieldName;
            }
        }

        public TFieldBase Field
        {
            get
            {
                return m_Field;
            }
        }

        public Control ActiveControl
        {
            get
            {
                return m_ActiveControl;
            }
        }

        public int ActiveChannelID
        {
            get
            {
                return m_ActiveChannelID;
            }
        }
    }
}
