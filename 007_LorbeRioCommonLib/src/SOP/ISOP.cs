/*
 * Declares a handler that reports supported command codes, processes DIMSE messages, and opens and
 * closes.
 */
namespace LorbeRio.Common.Lib.SOP
{
    using DIMSE;

    public interface ISOP
    {
        bool SupportsCommand(ushort command);
        void ProcessDicomMessage(Service dimseService, ushort command, DataElement.Sequence msg);

        void Close();
        void Open();
    }
}
