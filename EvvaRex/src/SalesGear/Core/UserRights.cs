namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Rights of the Windows user, from the registry value UserRights ("0" user, "1" specialist,
    /// "2" super user) or the FrontOffice groups. A plain user has no admin rights, so User is
    /// None, the value the context holds when nothing was set.
    /// </summary>
    public enum UserRights
    {
        None = 0,
        User = None,
        SpecialistUser = 1,
        SuperUser = 2
    }
}
