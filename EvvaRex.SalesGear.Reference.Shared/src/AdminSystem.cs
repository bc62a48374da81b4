/*
 * Holds three static flags shared across the process; each starts false until some caller sets it.
 */
namespace EvvaRex.SalesGear.Reference.Shared
{
    public class AdminSystem
    {
        public static bool IsAdminSystem { get; set; }
        public static bool IsSpecialistUser { get; set; }
        public static bool IsSuperUser { get; set; }
    }
}
