// Stands in for SRL.ResourceShape.SrlElementState of the SRL library. Written from this tree's
// only caller, Core.GUI's SrlElementStateToLabelConverter, which labels these four states.
namespace SRL.ResourceShape
{
    public enum SrlElementState
    {
        New,
        Updated,
        Deleted,
        Loaded
    }
}
