using System;
using System.ComponentModel;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// One row of a module in the property grid. The row holds its value; an edit from the grid
    /// stores the new value and hands the row to the module (CModule.NotifyPropertyChanged), which
    /// writes it into the module's data.
    /// </summary>
    public class ModulePropertyDescriptor : PropertyDescriptor
    {
        private readonly string m_Category;
        private readonly string m_Description;
        private readonly Type m_PropertyType;

        public ModulePropertyDescriptor(string name, object value, string category, string description)
            : base(name, null)
        {
            Value = value;
            m_Category = category;
            m_Description = description;
            m_PropertyType = value != null ? value.GetType() : typeof(object);
        }

        public object Value { get; set; }

        public override string Category { get { return m_Category; } }
        public override string Description { get { return m_Description; } }
        public override Type ComponentType { get { return typeof(CModule); } }
        public override Type PropertyType { get { return m_PropertyType; } }
        public override bool IsReadOnly { get { return false; } }

        public override object GetValue(object component)
        {
            return Value;
        }

        public override void SetValue(object component, object value)
        {
            Value = value;
            CModule module = component as CModule;
            if (module != null)
                module.NotifyPropertyChanged(this);
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
