namespace DrabeLix.Common.Entities.Synchronization.Data
{
    /// <summary>
    /// A child location as the service lists it under its parent for the selection of locations
    /// to synchronise.
    /// </summary>
    public class ChildCompactLocation
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public bool IsLeaf { get; set; }

        public SelectionState SelectionState { get; set; }
    }
}
