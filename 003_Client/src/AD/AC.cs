namespace AD
{
    internal static class AC
    {
        /// <summary>
        /// The extension of a project file. App_Startup takes a file as the project only when it
        /// ends in this extension, in any case.
        /// </summary>
        public const string strProjectExt = ".ppf";
    }
}
