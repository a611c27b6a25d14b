/*
 * Declares a single-method contract for reading from a caller-supplied Sequence.
 */
namespace LorbeRio.Common.Lib.Misc
{
    using DataElement;

    public interface IReadable
    {
        void Read(Sequence dCmd);
    }
}
