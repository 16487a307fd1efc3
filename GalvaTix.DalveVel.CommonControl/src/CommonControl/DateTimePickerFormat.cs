/*
 * Lists four display formats for a date-time picker: long, short, time and custom.
 */
namespace GalvaTix.DalveVel.CommonControl
{
    public enum DateTimePickerFormat
    {
        Long,
        Short,
        Time,
        Custom
    }
}
