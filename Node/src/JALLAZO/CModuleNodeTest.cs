/*
 * Test node built with five left, five right, four top and three bottom ports, whose double-click
 * handler always returns false.
 */
namespace JALLAZO
{
    using Node;
    using System;

    [Serializable]
    public class CModuleNodeTest : BaseNodeTest
    {
        public int Level;

        public CModuleNodeTest() : base("test", 5, 5, 4, 3)
        {
        }

        public override bool OnDoubleClick(CInputEventArgs evt, CView view)
        {
            return false;
        }
    }
}
