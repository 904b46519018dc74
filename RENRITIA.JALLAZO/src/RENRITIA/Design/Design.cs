/*
 * Declares an empty rule class and a design class whose members do nothing.
 */
namespace RENRITIA.Design
{
    internal class AecRule
    {
        public AecRule()
        {
        }
    }

    public class Design
    {
        public void AddModule()
        {
        }

        public Design()
        {
        }
    }
}
