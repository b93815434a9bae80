/*
 * Reads the id and name C strings from a native Resi destination group pointer into read-only
 * properties; the pointer must be valid while the constructor runs.
 */
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Resi.Types
{
    public class DestinationGroup
    {
        public string Id { get; }
        public string Name { get; }

        public unsafe DestinationGroup(ProResiDestinationGroup.__Internal* destinationGroupPtr)
        {
            this.Id = StringMarshalling.StringFromCString(destinationGroupPtr->id);
            this.Name = StringMarshalling.StringFromCString(destinationGroupPtr->name);
        }
    }
}
