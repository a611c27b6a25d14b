/*
 * Contract for objects the view can hit-test, select and drag using screen points; a drag runs
 * StartDrag, then Drag on each move, then DoneDrag.
 */
namespace LorbeRio.Display
{
    public interface ISelectable
    {
        int IsMouseOver(DicomViewGDI view, GraphicTypes.ScreenPointF screenPt);
        int Select(DicomViewGDI view, GraphicTypes.ScreenPointF screenPt);
        void Unselect(DicomViewGDI view);
        int StartDrag(DicomViewGDI view, GraphicTypes.ScreenPointF screenPt);
        void Drag(DicomViewGDI view, GraphicTypes.ScreenPointF screenPt);
        void DoneDrag(DicomViewGDI view, GraphicTypes.ScreenPointF screenPt);
    }
}
