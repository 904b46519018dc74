/*
 * Delegate signature for grid edit-value notifications, taking the sender and a
 * CGridEditValueChangedArgs.
 */
namespace RENRITIA.JALLAZO.DevGridOp
{
    public delegate void GridEditValueChangedHandler(object sender, CGridEditValueChangedArgs e);
}
