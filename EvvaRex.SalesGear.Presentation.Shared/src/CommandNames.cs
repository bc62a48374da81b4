namespace EvvaRex.SalesGear.Presentation.Shared
{
    /// <summary>
    /// Ribbon command keys the previews enable; they must match the keys the main view binds its
    /// bar items to.
    /// </summary>
    public static class CommandNames
    {
        public const string CloseTabPresenter = "Commands.CloseTabPresenter";
        public const string Email = "Commands.Email";
        public const string Zoom = "Commands.Zoom";

        public static class Preview
        {
            public const string Print = "Commands.Preview.Print";
            public const string QuickPrint = "Commands.Preview.QuickPrint";
            public const string Save = "Commands.Preview.Save";
            public const string First = "Commands.Preview.First";
            public const string Previous = "Commands.Preview.Previous";
            public const string Next = "Commands.Preview.Next";
            public const string Last = "Commands.Preview.Last";
            public const string Zoom = "Commands.Preview.Zoom";
        }
    }
}
