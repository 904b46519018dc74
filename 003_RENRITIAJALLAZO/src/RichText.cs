using RENRITIA.Interfaces;
using DevExpress.XtraRichEdit.Layout;

namespace RENRITIA.JALLAZO
{
}
