/*
 * Three modes valued 1 to 3; since 3 equals 1|2, they are not bit flags.
 */
namespace SelroTro.RemanentRynek.PartialInventory.Enums
{
    public enum Mode
    {
        All = 0x1,
        Diffrences = 0x2,
        UnCountable = 0x3
    }
}
