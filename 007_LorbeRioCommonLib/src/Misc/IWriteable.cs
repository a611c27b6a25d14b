/*
 * Declares a single-method contract for writing into a caller-supplied Sequence.
 */
namespace LorbeRio.Common.Lib.Misc
{
    using DataElement;

    public interface IWriteable
    {
        void Write(Sequence dCmd);
    }
}
