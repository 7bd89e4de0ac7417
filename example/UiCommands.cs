namespace Example
{
    /// <summary>The player's input on the UI (click, swipe, drag, type, show), typed one command a line.</summary>
    public static class UiCommands
    {
        /// <summary>Runs one typed command; false when it is not a UI command.</summary>
        public static bool Handle(string[] words)
        {
            return false;
        }
    }
}
