using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the GPIO volume: which free GPIO drives it and its wiring (3-wire, or
    /// 2-wire kept in the prototype's parameter as 1). Built like FormGpioSelectPara.
    /// </summary>
    public class FormGpioVolumePara : FormCountPara
    {
        private readonly CheckEdit checkTwoWire;

        public FormGpioVolumePara(CModule module, bool inserting)
            : base(module, inserting, "GPIO Volume", "GPIO-{0}", module.View.GetAvailableGpioListExclude(module), 1, 8,
                   inserting ? FirstFree(module) : ((DataGpioVolume)module.CoreData).GpioID)
        {
            checkTwoWire = AddOption("2-wire mode", ((DataGpioVolume)module.CoreData).GpioMode);
        }

        private static int FirstFree(CModule module)
        {
            int[] free = module.View.GetAvailableGpioListExclude(module);
            return free.Length > 0 ? free[0] : 1;
        }

        protected override void ApplyPara()
        {
            DataGpioVolume data = (DataGpioVolume)Module.CoreData;
            data.GpioID = N;
            data.GpioMode = checkTwoWire.Checked;
            Module.ChangeParaNum(data.GpioMode ? 1 : 0);
            Module.Node.Label.Text = "GPIO-" + N + " Volume";
        }
    }
}
