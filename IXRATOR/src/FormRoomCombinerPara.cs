using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the room combiner: the number of rooms (an input and an output each, plus
    /// the four source inputs) and whether its walls and room sources have logic pins. The walls
    /// come from the room layout (DataRoomCombiner.WallCount).
    /// </summary>
    public class FormRoomCombinerPara : FormCountPara
    {
        private readonly CheckEdit checkWallLogic;
        private readonly CheckEdit checkSourceLogic;

        /// <summary>A combiner without rooms (as the palette places it) is confirmed as a new one.</summary>
        public FormRoomCombinerPara(CModule module, bool inserting)
            : base(module, inserting || module.ModuleProto.nOut == 0, "Room Combiner", "Room", new[] { 2, 3, 4, 6, 8, 12, 16 }, 2, 16, module.ModuleProto.nOut > 0 ? module.ModuleProto.nOut : 2)
        {
            DataRoomCombiner data = (DataRoomCombiner)module.CoreData;
            checkWallLogic = AddOption("Wall Logic", data.WallLogic);
            checkSourceLogic = AddOption("Source Logic", data.SourceLogic);
        }

        protected override void ApplyPara()
        {
            DataRoomCombiner data = (DataRoomCombiner)Module.CoreData;
            data.WallLogic = checkWallLogic.Checked;
            data.SourceLogic = checkSourceLogic.Checked;
            // Logic pins, above as inputs and below as outputs: one per wall, five per room.
            int logic = (data.WallLogic ? data.WallCount : 0) + (data.SourceLogic ? 5 * N : 0);
            Module.ChangeInOutTopBottomParaNum(N + 4, N, logic, logic, data.WallCount, true);
        }
    }
}
