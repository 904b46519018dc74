/*
 * Holds one named, typed module attribute with its current and default values, an enabled flag and
 * optional decimal bounds marked by HasMinMax.
 */
using System;
using System.ComponentModel;

namespace IXRATOR
{
    public class CModuleAttr
    {
        public String Name;
        public String DataType;
        public Object Value;
        public Object DefaultValue;

        public Boolean Enabled;

        public Boolean HasMinMax;
        public decimal MinValue;
        public decimal MaxValue;
       

        /// <summary>
        /// Enabled starts true, and Value is not assigned here, so it stays null after construction
        /// rather than taking the default value.
        /// </summary>
        public CModuleAttr(string name, string dataType, object defaultValue,
            Boolean hasMinMax, decimal minValue, decimal maxValue)
        {
            this.Name = name;
            this.DataType = dataType;
            this.Enabled = true;
            this.DefaultValue = defaultValue;
            this.HasMinMax = hasMinMax;
            this.MinValue = minValue;
            this.MaxValue = maxValue;
        }
    }
}
