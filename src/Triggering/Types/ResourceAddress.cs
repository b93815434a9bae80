/*
 * Copies a native resource address into an immutable managed object holding the resource ID, type,
 * layer, slot and the nested trigger address.
 */
using System;

namespace ProPresenterCore.ProCore.Interop.Triggering.Types {
    public sealed class ResourceAddress {
        /// <summary>
        /// Reads a native resource address together with the trigger address held inside it.
        /// </summary>
        internal unsafe ResourceAddress(IntPtr native) {
            var address = (ProResourceAddress.__Internal*) native.ToPointer();
            this.ResourceID = *(Guid*) &address->resource;
            this.ResourceType = address->type;
            this.Layer = address->layer;
            this.Slot = *(Guid*) &address->slot;
            // The trigger address is embedded in the native record, so its own address is passed
            // and TriggerAddress reads it in place, including any client object handle.
            this.Trigger = new TriggerAddress(new IntPtr(&address->trigger));
        }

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
