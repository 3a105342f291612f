namespace jline.console
{
    public partial class ConsoleReader
    {
        internal partial class k
        {
            /// <summary>
            /// The dispatch table: the index of each operation, by the operation's ordinal. The static
            /// constructor sizes and fills it.
            /// </summary>
            internal static int[] eg;
        }
    }
}
