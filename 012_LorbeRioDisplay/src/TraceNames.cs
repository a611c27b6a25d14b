
/*
 * Holds the string constant naming this library's trace category.
 */
namespace LorbeRio.Display
{
    public class TraceNames
    {
        public const string LorbeRioExtDisplay = "LorbeRio.Display";

        public TraceNames() { }
    }
}
