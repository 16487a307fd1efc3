/*
 * Declares a two-value format mode and four named numeric kinds.
 */
namespace GalvaTix.DalveVel.CommonControl
{
    public enum FormatType
    {
        None,
        Precision
    }

    public enum NumberType
    {
        PInteger,
        Integer,
        PDecimal,
        Decimal
    }
}
