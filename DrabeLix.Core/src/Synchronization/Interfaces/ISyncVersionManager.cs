/*
 * Gets and sets the stored entity versions of two synchronization steps, with one get/set pair for
 * each step.
 */
using DrabeLix.Common.Entities.Synchronization;

namespace DrabeLix.Core.Synchronization.Interfaces
{
    public interface ISyncVersionManager
    {
        EntityVersion GetStep1Version();

        void SetStep1Version(EntityVersion value);

        EntityVersion GetStep2Version();

        void SetStep2Version(EntityVersion value);
    }
}
