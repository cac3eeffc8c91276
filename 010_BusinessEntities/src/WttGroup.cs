/*
 * Plain settable data for a named group: grid position, sort id and flags for polling, error group
 * and routine.
 */
namespace Business.Entities
{
    public class WttGroup
    {
        public int GridIndex { get; set; }
        public bool IsPolling { get; set; }
        public bool IsErrorGroup { get; set; }
        public bool IsIBNRoutine { get; set; }
        public string Name { get; set; }
        public int sortId { get; set; }
    }
}
