/*
 * Lists product kinds numbered from zero, except Unlimited, fixed at 99.
 */
namespace App.Icons {
    internal enum ProductKind
    {
        Unspecified,
        Beam,
        Technician,
        Column,
        Quantity,
        Lock,
        Version,
        Unlimited = 99
    }
}
