/*
 * Builds engine address records in local memory and checks that the managed TriggerAddress,
 * TriggerHandle and ResourceAddress wrappers read them back field by field. Each test passes the
 * address of a stack struct as an IntPtr, so the wrapper reads the native layout directly. GUID
 * fields are filled by casting the field's address to Guid*, which writes the Guid's bytes into
 * that storage.
 */
using System;
using System.Runtime.InteropServices;
using ProPresenterCore.ProCore.Interop;
using ProPresenterCore.ProCore.Interop.Triggering.Types;
using Xunit;

namespace ProCore.Interop.Tests
{
    public unsafe class AddressTests
    {
        [Fact]
        public void TriggerAddressReadsEveryFieldAndTheClientObject()
        {
            var cue = Guid.NewGuid();
            var action = Guid.NewGuid();
            var client = new object();
            // The client object travels as a GCHandle turned into an IntPtr in clientData; the
            // handle must stay allocated while the address is read, and the finally block frees it
            // even when an assertion fails.
            var handle = GCHandle.Alloc(client);
            try
            {
                var native = new ProTriggerAddress.__Internal { clientId = 7, clientData = GCHandle.ToIntPtr(handle), handle = 42 };
                *(Guid*) &native.cue = cue;
                *(Guid*) &native.action = action;

                var address = new TriggerAddress(new IntPtr(&native));

                Assert.Equal(cue, address.Cue);
                Assert.Equal(action, address.Action);
                Assert.Equal(7, address.ClientId);
                Assert.Equal(new TriggerHandle(42), address.Handle);
                // Assert.Same checks identity: ClientObject must resolve the handle back to this
                // very instance.
                Assert.Same(client, address.ClientObject);
            }
            finally
            {
                handle.Free();
            }
        }

        [Fact]
        public void TriggerAddressWithoutClientDataHasNoClientObject()
        {
            // clientData stays zero here, and ClientObject is expected to come back null rather
            // than fail.
            var native = new ProTriggerAddress.__Internal { handle = 1 };

            Assert.Null(new TriggerAddress(new IntPtr(&native)).ClientObject);
        }

        [Fact]
        public void HandlesAreEqualByRawValueAndOnlyNullEqualsNull()
        {
            var handle = new TriggerHandle(3);

            Assert.True(handle == new TriggerHandle(3) && handle.Equals((object) new TriggerHandle(3)));
            Assert.True(handle != new TriggerHandle(4));
            // Every clause must be false: == and Equals against null, and a null handle compared
            // to null with !=, so null is handled on both sides of the operators.
            Assert.False(handle == null || handle.Equals(null) || (TriggerHandle) null != null);
            Assert.True(handle != null && (TriggerHandle) null == null);
            // Two handles with the same raw value must give the same hash code.
            Assert.Equal(new TriggerHandle(3).GetHashCode(), handle.GetHashCode());
        }

        [Fact]
        public void ResourceAddressReadsItsFieldsAndItsInlineTrigger()
        {
            var resource = Guid.NewGuid();
            var slot = Guid.NewGuid();
            var cue = Guid.NewGuid();
            // The trigger address sits inside the resource record, not behind a pointer, so its
            // cue and handle are set through native.trigger.
            var native = new ProResourceAddress.__Internal { type = ProResourceType.Timer, layer = ProLayerIndex.Messages };
            *(Guid*) &native.resource = resource;
            *(Guid*) &native.slot = slot;
            *(Guid*) &native.trigger.cue = cue;
            native.trigger.handle = 9;

            var address = new ResourceAddress(new IntPtr(&native));

            Assert.Equal(resource, address.ResourceID);
            Assert.Equal(ProResourceType.Timer, address.ResourceType);
            Assert.Equal(ProLayerIndex.Messages, address.Layer);
            Assert.Equal(slot, address.Slot);
            Assert.Equal(cue, address.Trigger.Cue);
            Assert.Equal(9ul, address.Trigger.Handle.RawValue);
        }
    }
}
