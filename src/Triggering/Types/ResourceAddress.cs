using System;

namespace ProPresenterCore.ProCore.Interop.Triggering.Types {
    /// <summary>
    /// Identifies a resource by its ID, type, layer, slot and the trigger that produced it.
    /// </summary>
    public sealed class ResourceAddress {
        public Guid ResourceID { get; }


        public ProResourceType ResourceType { get; }

        public ProLayerIndex Layer { 
            get; 
        }
        
        public Guid Slot { 
            get; 
        }

        public TriggerAddress Trigger { 
            get; 
        }
    }
}
