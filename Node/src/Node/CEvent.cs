/*
 * Event-argument classes and a helper that snapshots a WinForms control's state.
 * CAddingObjectEventArgs carries the object being added, plus public fields that handlers can
 * write to on the shared instance. CCopyFromCollectionArgs and CFileDragDroppedArgs are fixed at
 * construction and read through getters. CControlState records a control's visibility, enablement,
 * location, size and colours when it is constructed, and Restore later writes back whichever of
 * these have changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 1591    // disable warnings about XML code comments

namespace Node {
    [Serializable]
    public class CAddingObjectEventArgs : EventArgs {
        private CObject myObject;
        public CObject CObject {
            get { return myObject; }
            set { myObject = value; }
        }
        /// <summary>
        /// These are public mutable fields, so any handler holding this args instance can change
        /// them for the code that raised the event.
        /// </summary>
        public bool Cancel = false;
        public int PopupErrBoxCount = 0;
        public bool AddingObjectIsInView = false;
        public CAddingObjectEventArgs(CObject obj) {
            myObject = obj;
        }
    }

    [Serializable]
    public class CCopyFromCollectionArgs:EventArgs
    {
        private CView myView;
        /// <summary>
        /// The true initializer has no effect, because the only constructor always overwrites it.
        /// </summary>
        private bool myCopyingOrPasting=true;

        /// <summary>
        /// Both values are set only here, and the properties have getters only, so they cannot
        /// change afterwards.
        /// </summary>
        public CCopyFromCollectionArgs(CView oView,bool bCopyingOrPasting)
        {
            myView				= oView;
            myCopyingOrPasting	= bCopyingOrPasting;
        }	
        public CView View{
            get{ return myView; } 
        }
        public bool CopyingOrPasting{
            get{ return myCopyingOrPasting; } 
        }		
    }

    [Serializable]
    public class CFileDragDroppedArgs:EventArgs
    {
        private string m_FileName;
        public CFileDragDroppedArgs(string sFileName)
        {
            m_FileName = sFileName;
        }	
        public string FileName{
            get{ return m_FileName; } 
        }
    }

    public class CControlState {
        private Control m_Control;
        private bool m_OldVisible;
        private Point m_OldLocation;
        private Size m_OldSize;
        private bool m_OldEnabled;
        private System.Drawing.Color m_OldForeColor;
        private System.Drawing.Color m_OldBackColor;

        /// <summary>
        /// The snapshot is taken now, so construct this before changing the control. Restore acts
        /// on this same control reference.
        /// </summary>
        public CControlState ( Control oControl ) {
            m_Control = oControl;
            m_OldVisible = m_Control.Visible;
            m_OldEnabled = m_Control.Enabled;
            m_OldLocation = m_Control.Location;
            m_OldSize = m_Control.Size;
            m_OldForeColor = m_Control.ForeColor;
            m_OldBackColor = m_Control.BackColor;
        }

        public Control Control { get { return m_Control; } }

        /// <summary>
        /// Each property is assigned only when it differs from the snapshot, so properties that
        /// were not changed do not have their setters run again.
        /// </summary>
        public void Restore () {
            if ( m_Control.Visible != m_OldVisible )
                m_Control.Visible = m_OldVisible;
            if ( m_Control.Location != m_OldLocation )
                m_Control.Location = m_OldLocation;
            if ( m_Control.Size != m_OldSize )
                m_Control.Size = m_OldSize;
            if ( m_Control.Enabled != m_OldEnabled )
                m_Control.Enabled = m_OldEnabled;
            if ( m_Control.ForeColor != m_OldForeColor )
                m_Control.ForeColor = m_OldForeColor;
            if ( m_Control.BackColor != m_OldBackColor )
                m_Control.BackColor = m_OldBackColor;
        }

    }
}
