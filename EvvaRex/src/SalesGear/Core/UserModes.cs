/*
 * Holds the user modes offered at logon in one lazily built, cached list, with a separate cached
 * System mode outside that list. The _1, _2 and _3 properties and GetItem read the list by int Id.
 */
namespace EvvaRex.SalesGear.Core
{
    public class UserModes : ReferenceObjectList<UserMode, int>
    {
        UserModes()
        {
            // Items are added in the order 1, 3, 2, and that order drives enumeration and
            // ItemByIndex: ItemByIndex(1) returns mode 3.
            var userMode = new UserMode(id__1) { Description = "Submit to Branch / Support Person" };
            InnerList.Add(userMode);

            userMode = new UserMode(id__3) { Description = "Submit to EvvaRex H/O" };
            InnerList.Add(userMode);

            userMode = new UserMode(id__2) { Description = "Branch/Support Person - Submit to H/O" };
            InnerList.Add(userMode);
        }

        static UserModes _default;

        public static UserModes Items
        {
            get { return _default ?? (_default = new UserModes()); }
        }

        public const int id__1 = 1;
        public const int id__3 = 3;
        public const int id__2 = 2;

        public static UserMode _1
        {
            get { return Items[id__1]; }
        }

        public static UserMode _3
        {
            get { return Items[id__3]; }
        }

        public static UserMode _2
        {
            get { return Items[id__2]; }
        }

        public const int id_System = 0;

        static UserMode _system;

        /// <summary>
        /// Mode of a session started by another system through the command line; it is not
        /// offered at logon, so it is not in Items.
        /// </summary>
        public static UserMode System
        {
            get { return _system ?? (_system = new UserMode(id_System) { Description = "System" }); }
        }

        /// <summary>
        /// GetItem(id_System) returns null, since the System mode is never added to the list.
        /// </summary>
        public static UserMode GetItem(int key)
        {
            return Items[key];
        }
    }
}
