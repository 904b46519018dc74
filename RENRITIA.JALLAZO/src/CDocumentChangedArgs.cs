/*
 * Describes a change to a document value: the core data object, the changed field given as a field
 * object or only by name, and the old and new values. Each constructor covers one way of naming
 * the field, and both throw when the core data object is null. HasField tells consumers whether to
 * read Field or FieldName, and all values are read-only after construction.
 */
using System;

using Node.Comm;


namespace RENRITIA.JALLAZO
{
    class CDocumentChangedArgs
    {
        protected string m_FieldName = "";
        protected TFieldBase m_Field = null;
        protected object m_NewValue;
        protected object m_OldValue;
        protected CDataBase m_CoreData = null;

        /// <summary>
        /// FieldName stays "" in this form, so consumers should read Field when HasField is true.
        /// </summary>
        public CDocumentChangedArgs(
            CDataBase oCoreData, 
            TFieldBase oField, 
            object vOldValue, object vNewValue)
        {
            if (oCoreData == null)
            {
                throw (new Exception("oCoreData is null."));
            }

            m_CoreData = oCoreData;
            m_Field = oField;
          
            m_NewValue = vNewValue;
            m_OldValue = vOldValue;
        }

        /// <summary>
        /// Name-only form: Field is left null, so HasField is false.
        /// </summary>
        public CDocumentChangedArgs(
            CDataBase oCoreData, 
            string sFieldName, 
            object vOldValue, object vNewValue)
        {
            if (oCoreData == null)
            {
                throw (new Exception("oCoreData is null."));
            }

            m_CoreData = oCoreData;
            m_Field = null;
            m_FieldName = sFieldName;
            m_NewValue = vNewValue;
            m_OldValue = vOldValue;
        }


        public bool HasField
        {
            get
            {
                return ( m_Field != null);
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

        public object NewValue
        {
            get 
            {
                return m_NewValue;
            }
        }

        public object OldValue
        {
            get 
            {
                return m_OldValue;

            }
        }
    }
}
