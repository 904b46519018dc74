/*
 * Carries one change to a data object: the owning CDataBase, the changed field given either as a
 * TFieldBase or by name, and the values before and after. HasField shows which constructor was
 * used.
 */
using System;
using Node.Comm;
namespace IXRATOR
{
    internal class CDocumentChangedArgs
    {
        protected CDataBase m_CoreData;
        protected object m_NewValue;
        protected object m_OldValue;
        protected string m_FieldName = "";
        protected TFieldBase m_Field = null;

        public CDocumentChangedArgs(CDataBase oCoreData, TFieldBase oField, object vOldValue, object vNewValue)
        {
            // Core data is required by both constructors; a null one throws before any field is
            // stored.
            if (oCoreData == null)
            {
                throw new Exception("oCoreData is null.");
            }
            m_CoreData = oCoreData;
            m_Field = oField;
            m_NewValue = vNewValue;
            m_OldValue = vOldValue;
        }
        public CDocumentChangedArgs(CDataBase oCoreData, string sFieldName, object vOldValue, object vNewValue)
        {
            if (oCoreData == null)
            {
                throw new Exception("oCoreData is null.");
            }
            m_CoreData = oCoreData;
            // Built from a name only, so HasField is false and callers must use FieldName; the
            // other constructor leaves FieldName as an empty string.
            m_Field = null;
            m_FieldName = sFieldName;
            m_NewValue = vNewValue;
            m_OldValue = vOldValue;
        }
        public bool HasField
        {
            get { return m_Field != null; }
        }
        public CDataBase CoreData
        {
            get { return m_CoreData; }
        }
        public string FieldName
        {
            get { return m_FieldName; }
        }
        public TFieldBase Field
        {
            get { return m_Field; }
        }
        public object NewValue
        {
            get { return m_NewValue; }
        }
        public object OldValue
        {
            get { return m_OldValue; }
        }
    }
}
