/*
 * Declares the AssemblyType enumeration, whose two values are CLR1 and CLR2.
 */
namespace UpgradeToolBase
{
    public enum AssemblyType
    {
        CLR1,
        CLR2
    }
}
