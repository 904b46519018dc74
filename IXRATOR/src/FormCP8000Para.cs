using System.Collections.Generic;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the CP8000 wall panel: the GPIO its select key uses; its volume knob takes
    /// the next free GPIO.
    /// </summary>
    public class FormCP8000Para : FormCountPara
    {
        public FormCP8000Para(CModule module, bool inserting)
            : base(module, inserting, "CP8000", "GPIO-{0}", module.View.GetAvailableGpioListExclude(module), 1, 8,
                   inserting ? FirstFree(module) : ((DataCP8000)module.CoreData).SelectGpioID)
        {
        }

        private static int FirstFree(CModule module)
        {
            int[] free = module.View.GetAvailableGpioListExclude(module);
            return free.Length > 0 ? free[0] : 1;
        }

        protected override void ApplyPara()
        {
            DataCP8000 data = (DataCP8000)Module.CoreData;
            List<int> free = new List<int>(Module.View.GetAvailableGpioListExclude(Module));
            free.Remove(N);
            data.SelectGpioID = N;
            data.VolumeGpioID = free.Count > 0 ? free[0] : N;
        }
    }
}
