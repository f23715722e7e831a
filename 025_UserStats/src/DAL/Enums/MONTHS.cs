/*
 * Months numbered 1 through 12 as DateTime.Month counts them, with NoValid as the zero value that
 * RegisterLogin rejects.
 */
namespace User.Stats.DAL.Enums
{
    public enum MONTHS
    {
        NoValid = 0,
        JANUARY = 1,
        FEBRUARY = 2,
        MARCH = 3,
        APRIL = 4,
        MAY = 5,
        JUNE = 6,
        JULY = 7,
        AUGUST = 8,
        SEPTEMBER = 9,
        OCTOBER = 10,
        NOVEMBER = 11,
        DECEMBER = 12,
    }
}
