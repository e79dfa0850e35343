namespace IS.Foundation
{
    /// <summary>
    /// Names of the controller states; ControllerStatus holds them as plain strings.
    /// </summary>
    public static class ControllerStati
    {
        public const string Initializing = "Initializing";
        public const string Interactive = "Interactive";
        public const string Requesting = "Requesting";
    }
}
