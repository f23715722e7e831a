/*
 * Action codes; the only member, QUARINOR_REPORT_ACTION, has the explicit value 1.
 */
namespace User.Stats.DAL.Enums
{
    public enum ACTIONS
    {
        QUARINOR_REPORT_ACTION = 1,
    }
}
